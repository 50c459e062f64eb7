/*
 * Clears the Run animator bool when its state is entered.
 */
using UnityEngine;

public class WalkForNPC : UnityEngine.StateMachineBehaviour {

	override public void OnStateEnter(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex) {
			animator.SetBool("Run",false);
	}
}
