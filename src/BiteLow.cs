/*
 * On entering its animator state, turns off walking, running and swimming on the Player1 component
 * of the animated object, so no movement flag stays set during the bite; the object must have a
 * Player1 component.
 */
using UnityEngine;

public class BiteLow : UnityEngine.StateMachineBehaviour {

	override public void OnStateEnter(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex) {
		animator.gameObject.GetComponent<Player1>().isWalking = false;
		animator.gameObject.GetComponent<Player1>().isRunning = false;
		animator.gameObject.GetComponent<Player1>().isSwimming = false;
	}
	
	override public void OnStateExit(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex) {
	}
}
