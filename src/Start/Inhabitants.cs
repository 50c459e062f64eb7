/*
 * Fills in the level that GamePlayScene.Build has laid out. It takes the managers from the Manager
 * object, dresses the NPCs already placed in the four areas, and adds hunters, swimmers, the jet
 * ski, beach people, the beach game, the VR parts and props into the groups NPCManager holds. It
 * must run after GamePlayScene has set the running points, the per-level crocodile positions, the
 * leaderboard and the HUD, because placements here are offset from those and Vr looks the HUD up
 * by type, name and tag. Most bodies come from InhabitantViews; the behaviour components and child
 * points are added here.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The people, animals, rivals and props of the islands, placed in the groups that the
/// gameplay scene holds for them (NPCManager, CompetitionSystem, PlayerSpawnManager).
/// </summary>
public static class Inhabitants
{
	/// <summary>
	/// These four rivals are made once and shared by all levels; the per-level groups below hold
	/// only points for them.
	/// </summary>
	static readonly string[] Rivals = { "Rex", "Jaws", "Snapper", "Brutus" };

	public static void Build(GameObject manager)
	{
		NPCManager npcs = manager.GetComponent<NPCManager>();
		Refrences refs = manager.GetComponent<Refrences>();
		// KillMax runs first and reads the crocodile spawn positions and the leaderboard that
		// GamePlayScene assigned.
		KillMax(manager.GetComponent<CompetitionSystem>(), manager.GetComponent<PlayerSpawnManager>());
		QuestModeManager quest = manager.GetComponent<QuestModeManager>();
		quest.humans = new[] { InhabitantViews.Person("Tourist"), InhabitantViews.Person("ShoutingMan") };
		quest.animals = new[] { InhabitantViews.Animal("Sheep"), InhabitantViews.Animal("Deer") };
		// Passing true to GetComponentsInChildren includes NPCs in the inactive areas. Every NPC
		// that Area made carries an NPCDestroyController, so all 17 + 17 + 14 + 14 = 62 are
		// dressed.
		foreach (GameObject area in new[] { npcs.HumansArea1, npcs.HumansArea2, npcs.AnimalsArea1, npcs.AnimalsArea2 })
		{
			foreach (NPCDestroyController npc in area.GetComponentsInChildren<NPCDestroyController>(true))
			{
				InhabitantViews.Dress(npc.gameObject, true);
			}
		}
		Hunters(npcs.Hunters.transform, refs);
		Swimmers(npcs.Swimmers.transform, refs);
		JetSki(npcs.Jetski.transform, refs);
		// The beach is 12 units in front of the first running points. With those at (0,0,30) it is
		// (0,0,18), so the three sunbathers stand at x 0, 5 and 10, and the beach game stands 6
		// units further on at z 12.
		Vector3 beach = refs.RunningPointsParent.position + new Vector3(0f, 0f, -12f);
		string[] sunbathers = { "Sunbather", "ShoutingMan", "Surfer" };
		for (int i = 0; i < sunbathers.Length; i++)
		{
			InhabitantViews.Wanderer(sunbathers[i], npcs.BeachPeople.transform, Tags.enemy, beach + new Vector3(i * 5f, 0f, 0f), false, "Sit", "Walk", "Run", "Death");
		}
		BeachGame(npcs.BeachGamePeople.transform, beach + new Vector3(0f, 0f, -6f));
		Vr(npcs.VRData, manager.GetComponent<PlayerSpawnManager>());
		Props();
	}

	/// <summary>
	/// The rivals under CompetitorHead and after them their spawn groups "L 1" to "L 24" (a point
	/// a rival, found once CompetitionSystem shows CompetitorHead), the HUD's score rows and the
	/// result screens set for Kill Max or not.
	/// </summary>
	static void KillMax(CompetitionSystem competition, PlayerSpawnManager spawn)
	{
		foreach (string name in Rivals)
		{
			GameObject rival = Parts.Node(name, competition.CompetitorHead.transform, Tags.Competitor);
			rival.SetActive(false);
			rival.AddComponent<BoxCollider>();
			rival.AddComponent<Rigidbody>().isKinematic = true;
			rival.AddComponent<NavMeshAgent>();
			Animator anim = rival.AddComponent<Animator>();
			anim.AddState("Idle", new Idle());
			foreach (string state in new[] { "Walk", "Run", "Swim", "Bite", "Death" })
			{
				// Only Bite carries a behaviour, BiteFalse; the other four states get an empty
				// behaviour array, and Idle is added first with its own behaviour.
				anim.AddState(state, state == "Bite" ? new StateMachineBehaviour[] { new BiteFalse() } : new StateMachineBehaviour[0]);
			}
			Competitor competitor = rival.AddComponent<Competitor>();
			competitor.RunSpeed = 6f;
			competitor.jaw = Parts.Node(name + "Jaw", rival.transform);
			competitor.jaw.transform.localPosition = new Vector3(0f, 0.5f, 1.5f);
			// Each rival gets two child triggers: the bite trigger reports to NPCDetectionManager
			// as a competitor, and the sight trigger carries ChangeTarget.
			InhabitantViews.Trigger(name + "Bite", rival.transform).AddComponent<NPCDetectionManager>().isCompetitor = true;
			InhabitantViews.Trigger(name + "Sight", rival.transform).AddComponent<ChangeTarget>();
			MenuViews.Skin(rival.transform);
		}
		competition.CompetitorInEachLevel = new int[Constants.NUMBER_OF_LEVELS];
		for (int level = 0; level < Constants.NUMBER_OF_LEVELS; level++)
		{
			// The number of rivals per level grows by one every eight levels. Levels 0 to 7 (L 1
			// to L 8) get 2, levels 8 to 15 get 3, and levels 16 to 23 get 4. The stored count
			// also sets how many points the level's group holds.
			int count = competition.CompetitorInEachLevel[level] = 2 + level / 8;
			// Level groups are added under CompetitorHead after the four rivals, so the rivals
			// come first among its children. Each group sits 8 units forward of that level's
			// crocodile spawn, and its points are spaced 4 units apart along x.
			Transform group = Parts.Node("L " + (level + 1), competition.CompetitorHead.transform).transform;
			group.position = spawn.CrocodilePositionPerLevel[level].position + new Vector3(0f, 0f, 8f);
			for (int i = 0; i < count; i++)
			{
				Parts.Node("Point " + (i + 1), group).transform.localPosition = new Vector3(i * 4f, 0f, 0f);
			}
		}
		Transform board = competition.LeaderBoard.transform;
		// Starting from the current child count tops the board up to four rows without duplicating
		// any. On an empty board, Row1 to Row4 are made, each hidden and holding Position, Name
		// and Kills texts.
		for (int i = board.childCount; i < 4; i++)
		{
			GameObject row = Parts.Ui("Row" + (i + 1), board);
			foreach (string text in new[] { "Position", "Name", "Kills" })
			{
				Parts.Text(text, row.transform);
			}
			row.SetActive(false);
		}
		// Both result screens get the same flag, which is true only in MaxKill mode. It is set on
		// the prefabs loaded from Resources at the moment the level is built.
		bool maxKill = Variables._gameMode == GameManager.GameMode.MaxKill;
		Resources.Load<GameObject>("uGUIMenus/LevelComplete").GetComponent<LevelCompleteListener>().isQuestMode = maxKill;
		Resources.Load<GameObject>("uGUIMenus/LevelFail").GetComponent<LevelFailListener>().isQuestMode = maxKill;
	}

	static void Hunters(Transform group, Refrences refs)
	{
		// The three effects are created once and shared by both hunters.
		GameObject flash = InhabitantViews.Effect("MuzzleFlash");
		GameObject shell = InhabitantViews.Effect("Shell");
		GameObject hit = InhabitantViews.Effect("HitEffect");
		for (int i = 0; i < 2; i++)
		{
			// Hunter i stands 20 units in front of running-point group i, at (0,0,10) and
			// (60,0,10), and its path index matches that group.
			Vector3 at = (i == 0 ? refs.RunningPointsParent : refs.RunningPointsParent1).position + new Vector3(0f, 0f, -20f);
			GameObject hunter = InhabitantViews.Body("Hunter" + (i + 1), group, Tags.enemy, at, "Stand", "Swim", "Walk", "Fire", "Death");
			HunterAI ai = hunter.AddComponent<HunterAI>();
			ai.path = i;
			ai.shootTransform = Parts.Node("ShootPoint", hunter.transform).transform;
			ai.shootTransform.localPosition = new Vector3(0f, 1.4f, 0.8f);
			ai.shellTransform = Parts.Node("ShellPoint", hunter.transform).transform;
			ai.shellTransform.localPosition = new Vector3(0.2f, 1.3f, 0.3f);
			ai.MuzzleFlash = flash;
			ai.shell = shell;
			ai.EffectOnPlayer = hit;
			ai.waterEffect = Parts.Node("WaterEffect", hunter.transform);
			ai.waterEffect.AddComponent<ParticleSystem>();
			InhabitantViews.Trigger(hunter.name + "Detector", hunter.transform).AddComponent<HunterPlayerDetector>();
		}
	}

	/// <summary>
	/// The two swimmers and the jet ski rider are all built here, so each carries StartSwimming and
	/// a water-effect particle child.
	/// </summary>
	static GameObject Swimmer(string name, Transform parent, Vector3 at, int path)
	{
		GameObject swimmer = InhabitantViews.Body(name, parent, Tags.enemy, at, "Swim", "Walk", "Run", "Death");
		StartSwimming swim = swimmer.AddComponent<StartSwimming>();
		swim.path = path;
		swim.waterEffect = Parts.Node("WaterEffect", swimmer.transform);
		swim.waterEffect.AddComponent<ParticleSystem>();
		return swimmer;
	}

	static void Swimmers(Transform group, Refrences refs)
	{
		for (int i = 0; i < 2; i++)
		{
			// Swimmers stand 6 units to the side of and 25 units in front of their running points,
			// at (6,0,5) and (66,0,5).
			Vector3 at = (i == 0 ? refs.RunningPointsParent : refs.RunningPointsParent1).position + new Vector3(6f, 0f, -25f);
			GameObject swimmer = Swimmer("male_swimmer_" + (i + 1), group, at, i);
			InhabitantViews.Trigger(swimmer.name + "Detector", swimmer.transform).AddComponent<SwimmerPlayerDetector>();
			InhabitantViews.Trigger(swimmer.name + "Path", swimmer.transform).AddComponent<SwimChangePathTriggerCollider>();
		}
	}

	/// <summary>
	/// The jet ski on its route, with the rider shown on it and the one thrown into the water.
	/// </summary>
	static void JetSki(Transform group, Refrences refs)
	{
		GameObject ski = Parts.Node("Jet_Ski", group);
		// The ski starts on the first jet-ski move point, which Points placed at the group origin
		// (-60, 0, 0).
		ski.transform.position = refs.JetSkiMovePointsParent.GetChild(0).position;
		ski.AddComponent<BoxCollider>();
		ski.AddComponent<Rigidbody>().isKinematic = true;
		ski.AddComponent<NavMeshAgent>().speed = 6f;
		Jet_Ski_Move move = ski.AddComponent<Jet_Ski_Move>();
		move.WaterEffect = Parts.Node("SkiWaterEffect", ski.transform);
		move.WaterEffect.AddComponent<ParticleSystem>();
		move.CharacterChildSimple = Parts.Node("jets_ski_for_bull", ski.transform);
		move.CharacterChildSimple.AddComponent<SkinnedMeshRenderer>();
		// The rider is built by Swimmer one unit above the ski but starts hidden, with
		// StartSwimming and its BoxCollider disabled. Its Animator is handed to JetSkyCharacter,
		// and the rider itself to Jet_Ski_Move as CharacterAI.
		GameObject rider = Swimmer("jets_ski_for_bull_AI", ski.transform, ski.transform.position + Vector3.up, 0);
		rider.SetActive(false);
		rider.GetComponent<StartSwimming>().enabled = false;
		rider.GetComponent<BoxCollider>().enabled = false;
		rider.AddComponent<JetSkyCharacter>().Anim = rider.GetComponent<Animator>();
		rider.AddComponent<Jet_Ski_Swimmer_Collider_Change>();
		move.CharacterAI = rider;
		ski.AddComponent<PerformanceOptimization>();
	}

	/// <summary>
	/// Two players throwing the ball between the points in front of them.
	/// </summary>
	static void BeachGame(Transform group, Vector3 at)
	{
		// Both players' handlers share this one ball.
		GameObject ball = Parts.Node("BeachBall", group, Tags.Beach_Ball);
		ball.AddComponent<BoxCollider>().isTrigger = true;
		BeachBall beachBall = ball.AddComponent<BeachBall>();
		Transform[] points = new Transform[2];
		for (int i = 0; i < 2; i++)
		{
			GameObject player = InhabitantViews.Wanderer("BallPlayer" + (i + 1), group, Tags.enemy, at + new Vector3(i * 12f, 0f, 0f), false, "Idle", "CatchThrow", "Walk", "Run", "Death");
			BeachBallGameHandler handler = player.AddComponent<BeachBallGameHandler>();
			handler.BeachBallInHand = Parts.Node("BallInHand" + (i + 1), player.transform);
			handler.BeachBallInHand.transform.localPosition = new Vector3(0f, 1.8f, 0.3f);
			handler.BeachBallToPlayWith = ball;
			// Each player's point is 1.5 units above that player. With the group at (0,0,12), the
			// players stand at x 0 and 12, and the ball starts at the first point.
			points[i] = Parts.Node("BallPoint" + (i + 1), group).transform;
			points[i].position = player.transform.position + new Vector3(0f, 1.5f, 0f);
		}
		ball.transform.position = points[0].position;
		beachBall.point1 = points[0];
		beachBall.point2 = points[1];
	}

	/// <summary>
	/// VR: the gaze timer with the VR data, and the HUD and energy hint placed in the world.
	/// </summary>
	static void Vr(GameObject data, PlayerSpawnManager spawn)
	{
		// Keeps the VRModeData node from GamePlayScene as element 0 and adds the VRData group
		// after it. Because index 0 is read here, GamePlayScene must have filled the array first.
		spawn.VRModeData = new[] { spawn.VRModeData[0], data };
		GameObject timer = Parts.Image("GazeTimer", data.transform).gameObject;
		// The gaze timer starts empty.
		timer.GetComponent<Image>().fillAmount = 0f;
		timer.AddComponent<EventTrigger>();
		timer.AddComponent<TimerFillVR>();
		// The HUD is found by its EventHandler and its children by the names GamePlayScene gave
		// them, while the feed canvas is found by its tag. Each of these must exist before this
		// runs.
		EventHandler hud = Object.FindObjectOfType<EventHandler>();
		VRModeSetting setting = hud.gameObject.AddComponent<VRModeSetting>();
		setting.map = hud.transform.Find("MiniMap").gameObject;
		setting.pauseBtn = hud.transform.Find("btn_pause").gameObject;
		hud.gameObject.AddComponent<GvrBasePointerRaycaster>();
		GameObject feed = GameObject.FindWithTag("FeedPlayer");
		feed.AddComponent<VRModeSetting>();
		feed.AddComponent<GvrBasePointerRaycaster>();
	}

	/// <summary>
	/// Birds, the boat, a rock, a ship on the horizon and the range that wakes NPCs.
	/// </summary>
	static void Props()
	{
		GameObject birds = Parts.Node("Birds");
		birds.transform.position = new Vector3(-20f, 0f, 20f);
		birds.AddComponent<BoxCollider>().isTrigger = true;
		EagleAI eagle = birds.AddComponent<EagleAI>();
		// Three eagles, each with Perch and Fly states.
		eagle.birdsAnimators = new Animator[3];
		for (int i = 0; i < 3; i++)
		{
			eagle.birdsAnimators[i] = Parts.Node("Eagle" + (i + 1), birds.transform).AddComponent<Animator>();
			eagle.birdsAnimators[i].AddState("Perch");
			eagle.birdsAnimators[i].AddState("Fly");
		}
		GameObject boat = Obstacle("Boat", new Vector3(-40f, 0f, 10f));
		boat.AddComponent<PlayerTriggersWithBoat>();
		boat.AddComponent<IdleTransformation>();
		Obstacle("Rock", new Vector3(-10f, 0f, 15f)).AddComponent<HitSound>();
		Parts.Node("Ship").AddComponent<TranslateObject>().speed = new Vector3(0f, 0f, 1.5f);
		GameObject range = Parts.Node("NPCRange");
		range.AddComponent<BoxCollider>().isTrigger = true;
		range.AddComponent<NPCDisableEnableInSpecificRange>();
	}

	/// <summary>
	/// The root carries the collider and the NavMeshObstacle. The renderer and
	/// NavmeshObstacleRendererScript sit on a child named after the obstacle plus "Mesh".
	/// </summary>
	static GameObject Obstacle(string name, Vector3 at)
	{
		GameObject go = Parts.Node(name);
		go.transform.position = at;
		go.AddComponent<BoxCollider>();
		go.AddComponent<NavMeshObstacle>();
		GameObject mesh = Parts.Node(name + "Mesh", go.transform);
		mesh.AddComponent<Renderer>();
		mesh.AddComponent<NavmeshObstacleRendererScript>();
		return go;
	}
}
