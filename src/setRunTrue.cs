/*
 * On entering its state, clears the BiteLow, BiteHigh, Walk, Swim and GetHit bools; Run itself is
 * left unchanged.
 */
using UnityEngine;

public class setRunTrue : UnityEngine.StateMachineBehaviour {

	override public void OnStateEnter(UnityEngine.Animator animator, UnityEngine.AnimatorStateInfo stateInfo, int layerIndex) {
		animator.SetBool("BiteLow",false);
		animator.SetBool("BiteHigh",false);
		animator.SetBool("Walk",false);
		animator.SetBool("Swim",false);
		animator.SetBool("GetHit",false);
	}
}
