/*
 * Keeps an NPC wandering by sending its NavMeshAgent to random nav-mesh points within wanderRadius
 * of where it stands. This happens once when the component is enabled, and again whenever the NPC
 * comes within 2 units of its target, until NPCDestroyController marks it grabbed. isMove gates
 * all of this, and PlayerDetection can switch it on.
 */
using System;
using UnityEngine;

public class WanderingAI : MonoBehaviour
{
	private void Start()
	{
		this.isOccupied = false;
		this.npcDestroyController = base.GetComponent<NPCDestroyController>();
	}

	private void OnEnable()
	{
		// The agent is fetched here rather than in Start because OnEnable runs before Start.
		this.agent = base.GetComponent<NavMeshAgent>();
		if (!this.isMove)
		{
			return;
		}
		this.agent.SetDestination(this.RandomNavSphere(base.transform.position, this.wanderRadius, -1));
	}

	private void Update()
	{
		if (!this.isMove)
		{
			return;
		}
		// npcDestroyController comes from Start, so the same object must carry an
		// NPCDestroyController.
		if (!this.npcDestroyController.isGrabbed && this.agent.remainingDistance < 2f)
		{
			this.agent.SetDestination(this.RandomNavSphere(base.transform.position, this.wanderRadius, -1));
		}
	}

	/// <summary>
	/// Picks a point uniformly inside a sphere of radius dist around origin, then snaps it to the
	/// nearest nav-mesh point within dist; a layermask of -1 allows all areas. For example, with
	/// origin (10,0,10) and dist 50, the raw point could be (40,-20,30) before snapping.
	/// </summary>
	public Vector3 RandomNavSphere(Vector3 origin, float dist, int layermask)
	{
		Vector3 randomPoint = UnityEngine.Random.insideUnitSphere;
		randomPoint *= dist;
		randomPoint += origin;
		NavMeshHit result;
		NavMesh.SamplePosition(randomPoint, out result, dist, layermask);
		return result.position;
	}

	public float wanderRadius = 50f;

	public bool isMove = true;

	private NavMeshAgent agent;

	private float timer;

	private NPCDestroyController npcDestroyController;

	[ShowOnly]
	public bool isOccupied;
}
