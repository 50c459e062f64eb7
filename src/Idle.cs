/*
 * On entering its animator state, clears the GetHit, BiteLow and BiteHigh bools, so each of them
 * needs a fresh request.
 */
using UnityEngine;

public class Idle : UnityEngine.StateMachineBehaviour {

	override public void OnStateEnter(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex) {
			animator.SetBool("GetHit",false);
			animator.SetBool("BiteLow",false);
			animator.SetBool("BiteHigh",false);
	}
}
