using UnityEngine;

public class RandomGrab : UnityEngine.StateMachineBehaviour {

    // OnStateExit is called when a transition ends and the state machine finishes evaluating this state
    override public void OnStateExit(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex) {
    }
	
	override public void OnStateEnter(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex) {

        // Only objects with an NPCDestroyController are affected; others are ignored. The flag is
        // left for that controller to act on.
        if (animator.gameObject.GetComponent<NPCDestroyController>())
        {
            animator.gameObject.GetComponent<NPCDestroyController>().ParentNull = true;
        }
		}
}
