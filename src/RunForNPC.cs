/*
 * Clears the Walk animator bool when its state is entered.
 */
using UnityEngine;

public class RunForNPC : UnityEngine.StateMachineBehaviour {

	override public void OnStateEnter(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex) {
			animator.SetBool("Walk",false);
	}
}
