/*
 * Animator state behaviour that clears the Bite parameter when its state is entered, so a new bite
 * has to be requested by setting it again.
 */
using UnityEngine;

public class BiteFalse : UnityEngine.StateMachineBehaviour {

	override public void OnStateEnter(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex) {
		animator.SetBool("Bite",false);
	}
	
	override public void OnStateExit(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex) {
	}
}
