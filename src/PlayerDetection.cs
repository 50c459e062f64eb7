/*
 * Switches a wandering NPC between walking and running as the player enters or leaves this
 * trigger. It sets the agent's speed to RunSpeed or WalkSpeed and flips the Animator's Walk and
 * Run flags. On Awake the NPC starts walking if its WanderingAI is moving.
 */
using System;
using UnityEngine;

public class PlayerDetection : MonoBehaviour
{
	private void Awake()
	{
		this.anim = base.transform.GetComponentInParent<Animator>();
		this.agent = base.transform.GetComponentInParent<NavMeshAgent>();
		if (base.GetComponentInParent<WanderingAI>())
		{
			this._wanderingAI = base.GetComponentInParent<WanderingAI>();
		}
		// _wanderingAI must be found on this object or an ancestor, since it is read here without
		// a check.
		if (this._wanderingAI.isMove)
		{
			this.agent.speed = this.WalkSpeed;
			this.anim.SetBool("Walk", true);
		}
		// Unity sends trigger messages only when one of the two colliders has a Rigidbody; making
		// it kinematic keeps physics from moving it.
		if (!base.GetComponent<Rigidbody>())
		{
			base.gameObject.AddComponent<Rigidbody>();
			base.GetComponent<Rigidbody>().isKinematic = true;
		}
	}

	private void Start()
	{
		// The player's CharacterController is kept so its collider can be told apart from the
		// player's other colliders.
		this._playerCharacterController = GameObject.FindWithTag("Player").GetComponent<CharacterController>();
	}

	private void OnTriggerEnter(Collider Collide)
	{
		if (!Collide.CompareTag("Player"))
		{
			return;
		}
		// The player's CharacterController is set to ignore this collider and causes no flight;
		// only the player's other Player-tagged colliders do.
		if (Collide.Equals(this._playerCharacterController))
		{
			Physics.IgnoreCollision(Collide, base.GetComponent<Collider>());
			return;
		}
		// An NPC under a BeachBallGameHandler that was standing still starts wandering when the
		// player comes near.
		if (base.gameObject.GetComponentInParent<BeachBallGameHandler>() && !this._wanderingAI.isMove)
		{
			this._wanderingAI.isMove = true;
		}
		// Only an NPC whose direct parent is tagged Enemy screams.
		if (base.transform.parent.CompareTag("Enemy"))
		{
			SingeltonBase<SoundManager>.Instance.playHumanSound(Constants.maleScreamSound);
		}
		this.anim.SetBool("Run", true);
		this.anim.SetBool("Walk", false);
		this.agent.speed = this.RunSpeed;
	}

	private void OnTriggerExit(Collider Collide)
	{
		if (Collide.CompareTag("Player"))
		{
			this.anim.SetBool("Walk", true);
			this.anim.SetBool("Run", false);
			this.agent.speed = this.WalkSpeed;
		}
	}

	private Animator anim;

	private NavMeshAgent agent;

	public float RunSpeed;

	public float WalkSpeed;

	private CharacterController _playerCharacterController;

	private WanderingAI _wanderingAI;
}
