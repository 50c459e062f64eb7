/*
 * Drives a swimmer NPC whose NavMeshAgent starts disabled. It swims once it touches water and
 * walks once it touches land. The first Water contact enables the agent and sends it to a random
 * waypoint. The first Land contact switches it to walking, and OnLand then makes LateUpdate pick a
 * new waypoint whenever the NPC comes within 2 units of the current one. Waypoints come from the
 * human point set chosen by path, and each new pick differs from the last.
 */
using System;
using UnityEngine;

public class StartSwimming : MonoBehaviour
{
	private void Awake()
	{
		this.Data = UnityEngine.Object.FindObjectOfType<Refrences>();
		this.anim = base.GetComponent<Animator>();
		this.agent = base.GetComponent<NavMeshAgent>();
		// The agent stays off until the swimmer reaches water. GenrateRandomPath checks
		// isActiveAndEnabled, so calls made before then only change the index.
		this.agent.Stop();
		this.agent.enabled = false;
		this.waterEffect.SetActive(false);
		// path 0 and 1 pick a waypoint set; any other value leaves wayPoints unset.
		if (this.path == 0)
		{
			this.wayPoints = this.Data.RunningPoints;
		}
		else if (this.path == 1)
		{
			this.wayPoints = this.Data.RunningPoints1;
		}
		// Seeds lastRandomNumber; RandomNumber itself starts at 0.
		this.lastRandomNumber = this.ReturnRandomNumber(0, this.wayPoints.Length);
	}

	private void LateUpdate()
	{
		if (this.OnLand && Vector3.Distance(base.transform.position, this.wayPoints[this.RandomNumber].transform.position) < 2f)
		{
			this.GenrateRandomPath();
		}
	}

	private void OnCollisionEnter(Collision collide)
	{
		if (collide.gameObject.CompareTag("Water"))
		{
			this.anim.SetBool("Swim", true);
			this.agent.speed = 2.5f;
			this.agent.baseOffset = -0.3f;
			// Speed and offset are set on every water contact, but the agent is enabled and routed
			// only on the first one.
			if (!this.isOnWater)
			{
				this.agent.enabled = true;
				this.agent.Resume();
				this.GenrateRandomPath();
				this.isOnWater = true;
				this.waterEffect.SetActive(true);
			}
		}
		if (collide.gameObject.CompareTag("Land"))
		{
			if (!this.isOnLand)
			{
				this.GenrateRandomPath();
				this.isOnLand = true;
				this.anim.SetBool("Swim", false);
				this.anim.SetBool("Walk", true);
				this.agent.speed = 1.1f;
				this.agent.baseOffset = -0.1f;
				this.waterEffect.SetActive(false);
			}
			// OnLand is set on every land contact and never cleared in this class.
			this.OnLand = true;
		}
	}

	public void GenrateRandomPath()
	{
		this.lastRandomNumber = this.RandomNumber;
		// Needs at least two waypoints, since it redraws until the index differs from the previous
		// target. For example, with 5 points and a last target of 3, every draw of 3 is repeated
		// until 0, 1, 2 or 4 comes up.
		do
		{
			this.RandomNumber = this.ReturnRandomNumber(0, this.wayPoints.Length);
		}
		while (this.RandomNumber == this.lastRandomNumber);
		if (this.agent.isActiveAndEnabled)
		{
			this.agent.SetDestination(this.wayPoints[this.RandomNumber].transform.position);
		}
	}

	/// <summary>
	/// Heads back to the target before the current one; SwimChangePathTriggerCollider calls this
	/// when the player comes near.
	/// </summary>
	public void AssignLastPath()
	{
		if (this.agent.isActiveAndEnabled)
		{
			this.agent.SetDestination(this.wayPoints[this.lastRandomNumber].transform.position);
		}
	}

	private int ReturnRandomNumber(int min, int max)
	{
		return UnityEngine.Random.Range(min, max);
	}

	public GameObject waterEffect;

	public bool OnLand;

	public int path;

	public bool isOnWater;

	public bool isOnLand;

	private Animator anim;

	private Refrences Data;

	private int RandomNumber;

	private NavMeshAgent agent;

	private GameObject[] wayPoints;

	private int lastRandomNumber;
}
