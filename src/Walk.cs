/*
 * On entering the walk state, clears the Run, Swim, GetHit, BiteLow and BiteHigh bools and leaves
 * Walk itself unchanged.
 */
using UnityEngine;

public class Walk : UnityEngine.StateMachineBehaviour {

	override public void OnStateEnter(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex) {
			animator.SetBool("Run",false);
			animator.SetBool("Swim",false);
			animator.SetBool("GetHit",false);
			animator.SetBool("BiteLow",false);
			animator.SetBool("BiteHigh",false);
	}
}
