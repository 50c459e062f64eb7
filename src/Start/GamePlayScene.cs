/*
 * Builds the gameplay level in code and wires its parts to each other. A Manager object carries
 * the game's managers, and its Refrences, PlayerSpawnManager, NPCManager and CompetitionSystem are
 * filled with point groups, NPC areas and empty holder groups made here. The HUD and feed
 * canvases, the joystick, the camera and the world colliders come next. Inhabitants.Build runs
 * last because it fills those groups and reads the points, leaderboard and HUD that Build has just
 * assigned. Points and Area lay children out on a grid five wide, and Group makes holders that
 * start inactive.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level: the Manager and its groups, the HUD, the joystick, the camera, water and land, the
/// areas of people and animals; the inhabitants of the groups come from Inhabitants.Build.
/// </summary>
public static class GamePlayScene
{
	// The area of each level: 1 and 2 for humans, 3 and 4 for animals (GameManager.SetMissionType).
	const string Areas = "121212343142314212134212";

	public static void Build()
	{
		// Every manager component sits on this one object, and Inhabitants.Build later fetches
		// them from it with GetComponent.
		GameObject manager = Parts.Node("Manager", null, Tags.manager);
		manager.AddComponent<GameOverManager>();
		manager.AddComponent<StarsLogic>();
		PauseResume pause = manager.AddComponent<PauseResume>();
		CompetitionSystem competition = manager.AddComponent<CompetitionSystem>();
		manager.AddComponent<QuestModeManager>();
		Refrences references = manager.AddComponent<Refrences>();
		NPCManager npcs = manager.AddComponent<NPCManager>();
		PlayerSpawnManager spawn = manager.AddComponent<PlayerSpawnManager>();
		manager.AddComponent<MissionObjective>();

		// The human running points sit at the centres of the two human areas, (0,0,30) and
		// (60,0,30), and the animal ones at the centres of the animal areas. Inhabitants places
		// the hunters, the swimmers and the beach relative to the two human groups.
		references.RunningPointsParent = Points("RunningPoints", new Vector3(0f, 0f, 30f), 5);
		references.RunningPointsParent1 = Points("RunningPoints1", new Vector3(60f, 0f, 30f), 5);
		references.AnimalRunningPointsParent = Points("AnimalRunningPoints", new Vector3(0f, 0f, -60f), 5);
		references.AnimalRunningPointsParent1 = Points("AnimalRunningPoints1", new Vector3(60f, 0f, -60f), 5);
		references.JetSkiMovePointsParent = Points("JetSkiMovePoints", new Vector3(-60f, 0f, 0f), 4);
		// Each digit character becomes its number by subtracting '0', so '1' gives 1 and '4' gives
		// 4, giving one area per level in string order.
		references.AreaIndexforQuestMode = Array.ConvertAll(Areas.ToCharArray(), c => c - '0');
		spawn.CrocodilePositionPerLevel = new Transform[Constants.NUMBER_OF_LEVELS];
		// One spawn point per level, laid out by Points in rows of five. Child i becomes level i's
		// crocodile position, which Inhabitants.KillMax offsets 8 units forward to place the
		// rivals.
		Transform spawns = Points("CrocodileSpawnPoints", new Vector3(-30f, 0f, -10f), Constants.NUMBER_OF_LEVELS);
		for (int i = 0; i < Constants.NUMBER_OF_LEVELS; i++)
		{
			spawn.CrocodilePositionPerLevel[i] = spawns.GetChild(i);
		}
		// These start as single-element arrays. Inhabitants.Vr later replaces VRModeData with this
		// node plus the VRData group.
		spawn.VRModeData = new[] { Parts.Node("VRModeData") };
		spawn.SimpleModeData = new[] { Parts.Node("SimpleModeData") };

		// Each area is centred on its running-point group. Humans are tagged Enemy and animals
		// Animal, and all four areas start inactive through Group.
		npcs.HumansArea1 = Area("HumansArea1", Tags.enemy, "Human", 17, new Vector3(0f, 0f, 30f));
		npcs.HumansArea2 = Area("HumansArea2", Tags.enemy, "Human", 17, new Vector3(60f, 0f, 30f));
		npcs.AnimalsArea1 = Area("AnimalsArea1", "Animal", "Deer", 14, new Vector3(0f, 0f, -60f));
		npcs.AnimalsArea2 = Area("AnimalsArea2", "Animal", "Deer", 14, new Vector3(60f, 0f, -60f));
		npcs.Hunters = Group("Hunters");
		npcs.Jetski = Group("Jetski");
		npcs.Swimmers = Group("Swimmers");
		npcs.VRData = Group("VRData");
		npcs.BeachPeople = Group("BeachPeople");
		npcs.BeachGamePeople = Group("BeachGamePeople");
		npcs.Storyline = Engine.Prefab(GameViews.Storyline);
		// The list starts empty; the rivals themselves are only placed under CompetitorHead.
		competition.AllCompetitors = new List<CompetitionSystem.PlayerSystem>();
		competition.CompetitorHead = Group("CompetitorHead");

		// The HUD's child names matter, because Inhabitants.Vr finds "MiniMap" and "btn_pause" by
		// name and finds the HUD itself by its EventHandler.
		GameObject hud = GameViews.Canvas("Hud", Tags.hud);
		hud.AddComponent<CanvasGroup>();
		EventHandler events = hud.AddComponent<EventHandler>();
		events.healthBar = Parts.Image("HealthBar", hud.transform);
		events.preyCountText = Parts.Text("PreyCount", hud.transform);
		// The pause and run buttons call EventHandler methods by name through persistent onClick
		// listeners. The camera button gets no listener because its target is null.
		pause.btn_pause = HudButton("btn_pause", hud, events, "OnPauseButtonClick");
		// PauseResume and EventHandler share this one run button object.
		pause.btn_run = events.runButton = HudButton("btn_run", hud, events, "OnRunButtonClick");
		pause.btn_Camera = HudButton("btn_Camera", hud, null, null);
		events.sizeButton = Parts.Button("btn_Size", hud.transform, null, null).gameObject;
		events.tutorialBackgroundImage = Parts.Image("TutorialBackground", hud.transform).gameObject;
		events.joystickTutorialPopup = Parts.Text("JoystickTutorial", hud.transform, "Move the joystick to walk and swim").gameObject;
		events.runButtonTutorialPopup = Parts.Text("RunTutorial", hud.transform, "Tap Run to run").gameObject;
		events.sizeButtonTutorialPopup = Parts.Text("SizeTutorial", hud.transform, "Tap Size to change the view").gameObject;
		GameObject map = Parts.Image("MiniMap", hud.transform).gameObject;
		map.AddComponent<InnerMap>();
		((RectTransform)map.transform).sizeDelta = new Vector2(200f, 160f);
		Parts.Image("MapArrow", map.transform).gameObject.AddComponent<MapArrow>();
		Parts.Ui("Markers", map.transform).AddComponent<MarkerGroup>();
		competition.LeaderBoard = Parts.Ui("LeaderBoard", hud.transform);

		// Inhabitants.Vr finds this canvas by its FeedPlayer tag.
		GameObject feed = GameViews.Canvas("FeedPlayer", "FeedPlayer");
		feed.AddComponent<CanvasGroup>();
		events.feedPlayer = feed.AddComponent<FeedPlayerController>();
		Parts.Text("FeedText", feed.transform, "Eat to refill your energy");

		Parts.Ui("Joystick", null, Tags.joystick).AddComponent<EasyMobileJoystick>();
		GameObject camera = Parts.Node("Main Camera", null, Tags.mainCamera);
		camera.AddComponent<Camera>();
		camera.AddComponent<SmoothFollow>();
		camera.AddComponent<OcclusionController>();
		Parts.Node("HudAnchor", camera.transform);

		Parts.Node("Water1", null, Tags.Water1).AddComponent<MeshCollider>();
		Parts.Node("Water", null, Tags.Water).AddComponent<BoxCollider>();
		Parts.Node("Land", null, Tags.Land).AddComponent<BoxCollider>();
		GameObject follower = Parts.Node("GroundSeaDetector");
		follower.AddComponent<BoxCollider>().isTrigger = true;
		follower.AddComponent<PlayerGroundSeaController>();
		Parts.Node("NPCPositionOnGrabAnimation");
		Parts.Node("Directional Light").AddComponent<Light>().gameObject.AddComponent<QualitySettingsUnity>();
		Parts.Node("Optimization").AddComponent<DeviceBasedOptimzation>().ObjectsToDisableOnLowEndDevices = new[] { Parts.Node("Clouds") };
		GameObject tutorial = Parts.Node("TutorialTrigger");
		tutorial.AddComponent<BoxCollider>().isTrigger = true;
		tutorial.AddComponent<TutorialTrigger>();
		Parts.Node("ScreenShot").AddComponent<ScreenShot>();
		GameObject sign = Parts.Node("IslandSign");
		sign.AddComponent<Renderer>().sharedMaterial = Parts.Material("SignText");
		sign.AddComponent<fadeOutText>();

		Inhabitants.Build(manager);
	}

	/// <summary>
	/// Places count children on a grid five wide with 6-unit spacing: child i sits at x = (i % 5) *
	/// 6 and z = (i / 5) * 6. Point 1 is therefore at the parent, Point 5 at x 24, and a sixth
	/// point would start the next row at z 6.
	/// </summary>
	static Transform Points(string name, Vector3 at, int count)
	{
		Transform parent = Parts.Node(name).transform;
		parent.position = at;
		for (int i = 0; i < count; i++)
		{
			Parts.Node("Point " + (i + 1), parent).transform.localPosition = new Vector3(i % 5 * 6f, 0f, i / 5 * 6f);
		}
		return parent;
	}

	/// <summary>
	/// Holders start inactive, so nothing under them runs until the group is activated.
	/// </summary>
	static GameObject Group(string name)
	{
		GameObject group = Parts.Node(name);
		group.SetActive(false);
		return group;
	}

	/// <summary>
	/// Every HUD button made here gets a CanvasGroup, unlike the size button, which is made with
	/// Parts.Button directly.
	/// </summary>
	static GameObject HudButton(string name, GameObject hud, EventHandler events, string method)
	{
		GameObject button = Parts.Button(name, hud.transform, events, method).gameObject;
		button.AddComponent<CanvasGroup>();
		return button;
	}

	/// <summary>
	/// People (tag Enemy) or animals (tag Animal) wandering around a point; NPCManager wakes the
	/// area of the level.
	/// </summary>
	static GameObject Area(string name, string tag, string npc, int count, Vector3 at)
	{
		// Counting from 1 shifts the grid by one cell at 4-unit spacing. NPC 1 sits at x 4, NPC 5
		// starts the second row at (0, 4), and NPC 17 ends at (8, 12), all relative to the area
		// centre.
		GameObject area = Group(name);
		area.transform.position = at;
		for (int i = 1; i <= count; i++)
		{
			GameObject go = Parts.Node(npc + i, area.transform, tag);
			go.transform.localPosition = new Vector3(i % 5 * 4f, 0f, i / 5 * 4f);
			go.AddComponent<NavMeshAgent>();
			go.AddComponent<Rigidbody>();
			go.AddComponent<BoxCollider>();
			Animator anim = go.AddComponent<Animator>();
			// GrabFactor starts at 0, the Death state runs RandomGrab, and Walk and Run carry the
			// NPC movement behaviours.
			anim.SetFloat("GrabFactor", 0f);
			anim.AddState("Walk", new WalkForNPC());
			anim.AddState("Run", new RunForNPC());
			anim.AddState("Death", new RandomGrab());
			go.AddComponent<WanderingAI>().wanderRadius = 20f;
			go.AddComponent<NPCDestroyController>();
			GameObject detection = Parts.Node("PlayerDetection", go.transform);
			detection.AddComponent<BoxCollider>().isTrigger = true;
			PlayerDetection detect = detection.AddComponent<PlayerDetection>();
			detect.WalkSpeed = 1.5f;
			detect.RunSpeed = 5f;
		}
		return area;
	}
}
