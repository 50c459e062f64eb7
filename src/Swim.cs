/*
 * On entering the swim state, clears the Run, Walk, GetHit, BiteLow and BiteHigh bools so none
 * stays set from before; Swim itself is left as it is.
 */
using UnityEngine;

public class Swim : UnityEngine.StateMachineBehaviour {

	override public void OnStateEnter(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex) {
			animator.SetBool("Run",false);
			animator.SetBool("Walk",false);
			animator.SetBool("GetHit",false);
			animator.SetBool("BiteLow",false);
			animator.SetBool("BiteHigh",false);
	}
}
