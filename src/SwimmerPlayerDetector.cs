/*
 * Makes a swimmer on land run from the player. A Player-tagged collider, other than the player's
 * CharacterController, entering this trigger switches the Animator to Run, requests the scream
 * sound and sets the agent speed to 3.5. Leaving restores walking at 1.2. Both do nothing while
 * the parent StartSwimming is not OnLand.
 */
using System;
using UnityEngine;

public class SwimmerPlayerDetector : MonoBehaviour
{
	private void Start()
	{
		this._playerCharacterController = GameObject.FindWithTag("Player").GetComponent<CharacterController>();
		this.anim = base.GetComponentInParent<Animator>();
	}

	private void OnTriggerEnter(Collider Collide)
	{
		if (!Collide.CompareTag("Player"))
		{
			return;
		}
		// This check comes before the OnLand test, so the CharacterController is set to ignore
		// this collider even while the swimmer is in water.
		if (Collide.Equals(this._playerCharacterController))
		{
			Physics.IgnoreCollision(Collide, base.GetComponent<Collider>());
			return;
		}
		if (!base.GetComponentInParent<StartSwimming>().OnLand)
		{
			return;
		}
		this.anim.SetBool("Walk", false);
		this.anim.SetBool("Run", true);
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.SCREAMSOUND);
		base.GetComponentInParent<NavMeshAgent>().speed = 3.5f;
	}

	private void OnTriggerExit(Collider Collide)
	{
		if (Collide.CompareTag("Player") && base.GetComponentInParent<StartSwimming>().OnLand)
		{
			this.anim.SetBool("Run", false);
			this.anim.SetBool("Walk", true);
			// 1.2 is above the 1.1 walking speed StartSwimming sets on landing, so the swimmer
			// walks a little faster after the player has left.
			base.GetComponentInParent<NavMeshAgent>().speed = 1.2f;
		}
	}

	private Animator anim;

	private CharacterController _playerCharacterController;
}
