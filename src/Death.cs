/*
 * Clears the Death animator bool when its state is entered, so it must be set again to fire again.
 */
using UnityEngine;

public class Death : UnityEngine.StateMachineBehaviour {

	override public void OnStateEnter(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex) {
			animator.SetBool("Death",false);
	}
}
