/*
 * Caches the object's Animator, Rigidbody, NavMeshAgent and every MonoBehaviour on it and its
 * children. With these, EnableEveryThing can freeze or resume the object in one call by making
 * physics kinematic, stopping or resuming the agent, and toggling the scripts. AssignPath gives a
 * swimmer or jet ski a new random route unless the object has HumanBehaviour.
 */
using UnityEngine;

public class PerformanceOptimization : MonoBehaviour
{
	private void Awake()
	{
		if (base.GetComponent<Animator>())
		{
			this.anim = base.GetComponent<Animator>();
		}
		if (base.GetComponent<Rigidbody>())
		{
			this.body = base.GetComponent<Rigidbody>();
		}
		if (base.GetComponent<NavMeshAgent>())
		{
			this.agent = base.GetComponent<NavMeshAgent>();
		}
		// The scripts are gathered once in Awake, so scripts added later are not toggled.
		this.mono = base.GetComponentsInChildren<MonoBehaviour>();
	}

	private void Start()
	{
	}

	private void OnTriggerEnter(Collider col)
	{
	}

	private void OnTriggerExit(Collider col)
	{
	}

	private void EnableEveryThing(bool value)
	{
		// body is set only when a Rigidbody exists, so the object needs one for this call.
		this.body.isKinematic = !value;
		if (this.agent && this.agent.isActiveAndEnabled)
		{
			if (value)
			{
				this.agent.Resume();
			}
			else
			{
				this.agent.Stop(true);
			}
		}
		this.EnableScripts(value);
	}

	private void EnableScripts(bool value)
	{
		for (int i = 0; i < this.mono.Length; i++)
		{
			// This component is skipped so it never disables itself, and the truth test passes
			// over destroyed entries.
			if (this.mono[i].GetType() != typeof(PerformanceOptimization) && this.mono[i])
			{
				this.mono[i].enabled = value;
			}
		}
	}

	private void AssignPath()
	{
		// StartSwimming is tried before Jet_Ski_Move, so at most one of them gets a new route.
		if (base.GetComponent<HumanBehaviour>())
		{
			return;
		}
		if (base.GetComponent<StartSwimming>())
		{
			base.GetComponent<StartSwimming>().GenrateRandomPath();
			return;
		}
		if (base.GetComponent<Jet_Ski_Move>())
		{
			base.GetComponent<Jet_Ski_Move>().GenrateRandomPath();
		}
	}

	private Animator anim;

	private Rigidbody body;

	private MonoBehaviour[] mono;

	private Animation animate;

	private NavMeshAgent agent;
}
