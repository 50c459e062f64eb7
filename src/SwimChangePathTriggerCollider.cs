/*
 * When a Player-tagged collider other than the player's CharacterController enters this trigger
 * while the parent swimmer is on land, the swimmer is sent back toward its previous waypoint.
 */
using System;
using UnityEngine;

public class SwimChangePathTriggerCollider : MonoBehaviour
{
	private void Start()
	{
		this._playerCharacterController = GameObject.FindWithTag("Player").GetComponent<CharacterController>();
		this.obj = base.GetComponentInParent<StartSwimming>();
	}

	private void OnTriggerEnter(Collider Collide)
	{
		if (!Collide.CompareTag("Player"))
		{
			return;
		}
		// Because the OnLand test comes first, the CharacterController is not set to ignore this
		// collider while the swimmer is off land, so the check repeats on later entries.
		if (!this.obj.OnLand)
		{
			return;
		}
		if (Collide.Equals(this._playerCharacterController))
		{
			Physics.IgnoreCollision(Collide, base.GetComponent<Collider>());
			return;
		}
		this.obj.AssignLastPath();
	}

	[ShowOnly]
	public StartSwimming obj;

	private CharacterController _playerCharacterController;
}
