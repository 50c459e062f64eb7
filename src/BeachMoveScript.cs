public class BeachMoveScript : UnityEngine.StateMachineBehaviour {

	// OnStateExit is called when a transition ends and the state machine finishes evaluating this state
	override public void OnStateExit(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex) {
		// Leaving this state always lets WanderingAI move again. The animator object must carry
		// WanderingAI.
		if(!animator.GetComponent<WanderingAI>().isMove)
		{
			animator.GetComponent<WanderingAI>().isMove = true;
		}
	}
}
