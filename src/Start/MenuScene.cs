/*
 * Builds the main menu's backdrop: a scene switcher, a camera, and one crocodile with a
 * Competitor, a bite trigger and a skin. Its MainMenuAssignTarget is given two human NPCs and
 * three spawn-and-movement points.
 */
using UnityEngine;

public static class MenuScene
{
	public static void Build()
	{
		Parts.Node("SwitchScene").AddComponent<SwitchScene>();
		GameObject camera = Parts.Node("Main Camera", null, "MainCamera");
		camera.AddComponent<Camera>();
		camera.transform.position = new Vector3(0f, 10f, -20f);

		GameObject rival = Parts.Node("Crocodile", null, Tags.Competitor);
		rival.AddComponent<NavMeshAgent>();
		rival.AddComponent<Animator>();
		Competitor competitor = rival.AddComponent<Competitor>();
		competitor.RunSpeed = 6f;
		competitor.jaw = Parts.Node("Jaw", rival.transform);
		GameObject bite = Parts.Node("BiteTrigger", rival.transform);
		bite.AddComponent<BoxCollider>().isTrigger = true;
		bite.AddComponent<NPCDetectionManager>().isCompetitor = true;
		MenuViews.Skin(rival.transform);
		MainMenuAssignTarget target = rival.AddComponent<MainMenuAssignTarget>();
		// Each Human builds its NPC inside the lambda passed to Engine.Prefab, so allNPC holds
		// what Prefab returns for it.
		target.allNPC = new[] { Human("ShoutingMan"), Human("BeachWoman") };
		target.spawningPointsAndMovementPoints = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			target.spawningPointsAndMovementPoints[i] = Parts.Node("SpawnPoint" + (i + 1));
			// The points run diagonally: i = 0, 1 and 2 give (-20,0,25), (0,0,15) and (20,0,5).
			target.spawningPointsAndMovementPoints[i].transform.position = new Vector3(20f * (i - 1), 0f, 25f - 10f * i);
		}
	}

	static GameObject Human(string name)
	{
		return Engine.Prefab(() =>
		{
			GameObject human = Parts.Node(name, null, Tags.enemy);
			human.AddComponent<CapsuleCollider>();
			human.AddComponent<Rigidbody>();
			human.AddComponent<Animator>();
			human.AddComponent<NavMeshAgent>();
			human.AddComponent<NPCDestroyController>();
			human.AddComponent<WanderingAI>().wanderRadius = 10f;
			return human;
		});
	}
}
