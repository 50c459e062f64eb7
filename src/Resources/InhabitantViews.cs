using UnityEngine;

/// <summary>
/// The views and prefabs of the islands' inhabitants: the boat's debris, the hunters' effects and
/// the people and animals, which the scene places and QuestModeManager spawns.
/// </summary>
public static class InhabitantViews
{
	public static void Register()
	{
		Engine.RegisterView("Props/wood_animation_for_boat_ 1", () =>
		{
			GameObject debris = Parts.Node("wood_animation_for_boat_ 1");
			debris.AddComponent<Rigidbody>().isKinematic = true;
			for (int i = 1; i <= 3; i++)
			{
				Parts.Node("Plank" + i, debris.transform).AddComponent<Renderer>();
			}
			return debris;
		});
	}

	public static GameObject Effect(string name)
	{
		return Engine.Prefab(() => Parts.Node(name).AddComponent<ParticleSystem>().gameObject);
	}

	/// <summary>
	/// A person or animal: what NPCDetectionManager grabs and the range and visibility scripts
	/// switch, with an animator entering the given states (the first is where it starts).
	/// </summary>
	public static GameObject Body(string name, Transform parent, string tag, Vector3 at, params string[] states)
	{
		GameObject go = Parts.Node(name, parent, tag);
		go.transform.position = at;
		go.AddComponent<BoxCollider>();
		go.AddComponent<Rigidbody>().isKinematic = true;
		go.AddComponent<NavMeshAgent>();
		Animator anim = go.AddComponent<Animator>();
		foreach (string state in states)
		{
			anim.AddState(state, Behaviours(state));
		}
		go.AddComponent<NPCDestroyController>();
		Dress(go, false);
		return go;
	}

	/// <summary>
	/// A body wandering with WanderingAI (standing until something moves it when moving is false),
	/// which runs from the crocodile.
	/// </summary>
	public static GameObject Wanderer(string name, Transform parent, string tag, Vector3 at, bool moving, params string[] states)
	{
		GameObject go = Body(name, parent, tag, at, states);
		WanderingAI ai = go.AddComponent<WanderingAI>();
		ai.wanderRadius = 15f;
		ai.isMove = moving;
		PlayerDetection detection = Trigger(name + "Detection", go.transform).AddComponent<PlayerDetection>();
		detection.WalkSpeed = 1.5f;
		detection.RunSpeed = 5f;
		Mark(go);
		return go;
	}

	public static GameObject Person(string name)
	{
		return Engine.Prefab(() => Wanderer(name, null, Tags.enemy, Vector3.zero, true, "Walk", "Run", "Death"));
	}

	public static GameObject Animal(string name)
	{
		return Engine.Prefab(() => Wanderer(name, null, "Animal", Vector3.zero, true, "Walk", "Run", "Death"));
	}

	/// <summary>
	/// What every NPC carries for off-screen pausing: its renderer and PerformanceOptimization.
	/// </summary>
	public static void Dress(GameObject npc, bool mark)
	{
		GameObject mesh = Parts.Node(npc.name + "Mesh", npc.transform);
		mesh.AddComponent<SkinnedMeshRenderer>();
		mesh.AddComponent<RendererScript>();
		mesh.AddComponent<NavmeshAgentRendererScript>();
		npc.AddComponent<PerformanceOptimization>();
		if (mark)
		{
			Mark(npc);
		}
	}

	/// <summary>
	/// The marker of a wandering human or animal, with its front collider.
	/// </summary>
	static void Mark(GameObject npc)
	{
		GameObject front = Trigger(npc.name + "Front", npc.transform);
		front.transform.localPosition = new Vector3(0f, 0.5f, 1f);
		if (npc.CompareTag("Animal"))
		{
			npc.AddComponent<AnimalBehaviour>();
			front.AddComponent<AnimalBehaviourFrontCollider>();
		}
		else
		{
			npc.AddComponent<HumanBehaviour>();
			front.AddComponent<HumanBehaviourChangePathFrontColliderTrigger>();
		}
	}

	public static GameObject Trigger(string name, Transform parent)
	{
		GameObject go = Parts.Node(name, parent);
		go.AddComponent<BoxCollider>().isTrigger = true;
		go.AddComponent<Rigidbody>().isKinematic = true;
		return go;
	}

	static StateMachineBehaviour[] Behaviours(string state)
	{
		switch (state)
		{
		case "Walk":
			return new StateMachineBehaviour[] { new WalkForNPC() };
		case "Run":
			return new StateMachineBehaviour[] { new RunForNPC() };
		case "Death":
			return new StateMachineBehaviour[] { new RandomGrab() };
		case "Sit":
			return new StateMachineBehaviour[] { new BeachMoveScript() };
		case "Idle":
			return new StateMachineBehaviour[] { new IdleBeachGameNPC() };
		case "Bite":
			return new StateMachineBehaviour[] { new BiteFalse() };
		}
		return new StateMachineBehaviour[0];
	}
}
