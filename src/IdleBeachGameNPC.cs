/*
 * Clears the CatchThrow animator bool whenever its state is entered, ending that request.
 */
using UnityEngine;

public class IdleBeachGameNPC : UnityEngine.StateMachineBehaviour {

	override public void OnStateEnter(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex) {
			
		animator.SetBool("CatchThrow",false);
	}
}
