/*
 * Plays levels and modes started from the menus through Harness, then checks animator states,
 * agents, HUD text and log lines. The Start helper seeds progress, presses the given buttons and
 * runs 1.5 seconds so the level is loaded. Career, Massacre and KillMax are the three seeded paths
 * used most. Triggers, collisions and animation events are raised by sending named messages to
 * named objects instead of by physics, so each test decides exactly when a contact happens.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// The other modes and the islands' inhabitants, played from the menus, and the rules they rest
/// on.
/// </summary>
public class ModeTests
{
	static void Start(Action progress, params string[] buttons)
	{
		Harness.Start(progress);
		foreach (string button in buttons)
		{
			Harness.Click(button);
		}
		// One and a half seconds covers the half-second loading seen in the menu tests and lets
		// the level start.
		Engine.Run(1.5f);
	}

	static void Career()
	{
		// Career level 1 on fresh progress.
		Start(null, "btn_PlayMM", "btn_Play", "btn_Level1");
	}

	static void Massacre()
	{
		// A Career level left 3 to eat before: the run still counts from 0.
		Start(() => { UserPrefs.unlockLevelsArrays[0] = 6; Variables.currentMissionCount = 3; }, "Massacre Mode", "btn_Play");
	}

	static void KillMax()
	{
		// Eight levels unlock Kill Max, whose level 1 lies in episode 2, as the menu tests show.
		Start(() => UserPrefs.unlockLevelsArrays[0] = 8, "Kill Max", "btn_Play", "btn_Level1");
	}

	static void Send(string line)
	{
		// The line gives the target object, the message name and, if any, the name of the object
		// passed as the argument, for example "Rex OnTriggerEnter Water".
		Program.Command("send " + line);
	}

	static T Get<T>(string name)
	{
		return Program.Find(name).GetComponent<T>();
	}

	static bool In(string name, string state)
	{
		// Compares layer 0's current animator state by name.
		return Get<Animator>(name).GetCurrentAnimatorStateInfo(0).IsName(state);
	}

	static string Cell(GameObject board, int row, string cell)
	{
		// Rows are children of the board in rank order, and each row holds named cells such as
		// Position, Name and Kills.
		return board.transform.GetChild(row).Find(cell).GetComponent<Text>().text;
	}

	[Fact]
	public void MassacreCountsKillsUpAndEndsWithKillPoints()
	{
		Massacre();
		// Four bites 3.3 seconds apart give a prey count of 4.
		for (int i = 1; i <= 4; i++)
		{
			Send("BiteTrigger OnTriggerStay Human" + i);
			Engine.Run(3.3f);
		}
		Assert.Equal("4", Get<Text>("PreyCount").text);
		// The run ends on its own within the next 45 seconds. Kill points are 150 per kill, so 4 ×
		// 150 = 600, which is also stored for the leaderboard.
		Engine.Run(45f);
		Assert.Equal("Mega\n Kill Points=600", Get<Text>("KillText").text);
		Assert.Equal(600, UserPrefs.leaderboardKills);
		// Four kills earn two stars, not three, and the Massacre result has no Next button and no
		// title.
		Assert.NotNull(Program.Find("Star2"));
		Assert.Null(Program.Find("Star3"));
		Assert.Null(Program.Find("btn_Next"));
		Assert.Null(Program.Find("Title"));
		Assert.True(Harness.Logged("design event: Gameplay:MassacreMode:LevelComplete"));
	}

	[Fact]
	public void KillMaxRivalsChaseFreePreyAndThePlayerWins()
	{
		KillMax();
		CompetitionSystem competition = Object.FindObjectOfType<CompetitionSystem>();
		// Jaws starts at the second child of L 1, and Snapper is absent, so three competitors
		// race: the player, Rex and Jaws.
		Assert.Equal(GameObject.Find("L 1").transform.GetChild(1).position, Program.Find("Jaws").transform.position);
		Assert.Null(Program.Find("Snapper"));
		Assert.Equal(new[] { "PlayerCrocodile(Clone)", "Rex", "Jaws" }, competition.AllCompetitors.ConvertAll(c => c.Player.name).ToArray());
		// At the start the player ranks #1, each goal is one kill shown as 0/1, and the fourth
		// board row is hidden.
		Assert.Equal("#1", Cell(competition.LeaderBoard, 0, "Position"));
		Assert.Equal("0/1", Cell(competition.LeaderBoard, 2, "Kills"));
		Assert.False(competition.LeaderBoard.transform.GetChild(3).gameObject.activeSelf);

		Engine.Run(5f);
		// After five seconds Rex has claimed a prey and marked it occupied, and Jaws does not
		// chase the same one.
		Competitor rex = Get<Competitor>("Rex");
		Transform prey = rex.Target;
		Assert.True(prey.GetComponent<WanderingAI>().isOccupied);
		Assert.NotSame(prey, Get<Competitor>("Jaws").Target);
		// Water sets Rex's agent offset to -0.69 and switches to swimming; land sets it to -0.08.
		Send("Rex OnTriggerEnter Water");
		Engine.Frame();
		Assert.Equal(-0.69f, Get<NavMeshAgent>("Rex").baseOffset);
		Assert.True(In("Rex", "Swim"));
		Send("Rex OnTriggerEnter Land");
		Engine.Frame();
		Assert.Equal(-0.08f, Get<NavMeshAgent>("Rex").baseOffset);
		// Human9 keeps its agent running off screen, unlike Human2 in the Career test.
		Send("Human9Mesh OnBecameInvisible");
		Assert.False(Get<NavMeshAgent>("Human9").isStopped);
		// Rex's sight trigger switches its target to the human that entered.
		Send("RexSight OnTriggerEnter Human9");
		Assert.Equal("Human9", rex.Target.name);

		// The player's bite on Human9 shows 1/1, turns the player's name green and spawns one
		// replacement wanderer.
		Send("BiteTrigger OnTriggerStay Human9");
		Engine.Run(0.5f);
		Assert.Equal("1/1", Cell(competition.LeaderBoard, 0, "Kills"));
		Assert.Equal(Color.green, competition.LeaderBoard.transform.GetChild(0).Find("Name").GetComponent<Text>().color);
		Assert.Single(Object.FindObjectsOfType<WanderingAI>(), ai => ai.name.EndsWith("(Clone)"));
		Engine.Run(5f);
		// The complete panel lists the player first and Jaws third at 0/1, and Rex's animator is
		// stopped.
		GameObject panel = Program.Find("LevelComplete(Clone)").transform.Find("LeaderBoardPanel").gameObject;
		Assert.Equal("PlayerCrocodile(Clone)", Cell(panel, 0, "Name"));
		Assert.Equal("0/1", Cell(panel, 2, "Kills"));
		Assert.False(Get<Animator>("Rex").enabled);
		Assert.True(Harness.Logged("design event: Gameplay:QuestMode:LevelComplete1"));
	}

	[Fact]
	public void ARivalClaimsOnlyFreePreyAndWinsKillMax()
	{
		KillMax();
		// Only Human5 is left unclaimed, so exactly one rival can target it, and the other stays
		// without a target.
		foreach (WanderingAI ai in Object.FindObjectsOfType<WanderingAI>())
		{
			ai.isOccupied = ai.name != "Human5";
		}
		Engine.Run(5f);
		Competitor rex = Get<Competitor>("Rex");
		Competitor jaws = Get<Competitor>("Jaws");
		Competitor claimer = rex.Target != null ? rex : jaws;
		Assert.Equal("Human5", claimer.Target.name);
		Assert.Null((claimer == rex ? jaws : rex).Target);

		// Each rival's bite trigger is named after the rival plus "Bite".
		Send(claimer.name + "Bite OnTriggerStay Human5");
		Engine.Run(5.5f);
		// A rival reaching its goal first fails the level for the player and tops the fail panel's
		// board.
		Assert.Null(Program.Find("LevelComplete(Clone)"));
		GameObject panel = Program.Find("LevelFail(Clone)").transform.Find("LeaderBoardPanel").gameObject;
		Assert.Equal(claimer.name, Cell(panel, 0, "Name"));
		Assert.Equal("1/1", Cell(panel, 0, "Kills"));
		Assert.True(Harness.Logged("design event: Gameplay:QuestMode:LevelFail1"));
	}

	[Fact]
	public void VrPlacesCanvasesInTheWorldAndTheBackButtonLeaves()
	{
		Start(() => UserPrefs.isVRModeAvailable = true, "VRMode", "btn_Play");
		// In VR the main camera rides EmptyBody, and the HUD is a world-space canvas under the
		// camera's first child, with no graphic raycaster.
		Transform body = Program.Find("EmptyBody").transform;
		Assert.Same(body, Camera.main.transform.parent);
		Transform hud = GameObject.FindWithTag(Tags.hud).transform;
		Assert.Same(Camera.main.transform.GetChild(0), hud.parent);
		Assert.Equal(RenderMode.WorldSpace, hud.GetComponent<Canvas>().renderMode);
		Assert.Null(hud.GetComponent<GraphicRaycaster>());
		// The minimap and pause button are removed, and the feed display and the objective popup
		// are parented to the body.
		Assert.Null(Program.Find("MiniMap"));
		Assert.Null(Program.Find("btn_pause"));
		Assert.Same(body, Program.Find("FeedPlayer").transform.parent);
		Engine.Run(3f);
		Assert.Same(body, Program.Find("MissionObjectivePopUp(Clone)").transform.parent);

		// Gazing at the timer fills it; after a second the timer is gone and loading starts.
		Send("GazeTimer OnPointerEnter");
		Assert.True(Get<Image>("GazeTimer").fillAmount > 0f);
		Engine.Run(1f);
		Assert.Null(Program.Find("GazeTimer"));
		Assert.True(Harness.Logged("design event: Gameplay:Loading"));
		// Escape leaves the VR level for the menu scene.
		Program.Command("key Escape");
		Engine.Frame();
		Assert.Equal("MenuScene", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void VrMassacreEndsWithVrKillPointsAndThreeStarsBesideTheCrocodile()
	{
		Start(() => UserPrefs.isVRModeAvailable = true, "VRMode", "btn_Play");
		// Seven kills are set before completing: 7 × 150 = 1050 points, with three stars.
		Variables.currentMissionCount = 7;
		Object.FindObjectOfType<GameOverManager>().LevelComplete();
		Engine.Run(5f);
		Assert.Equal("Completed\nVR Mode\n Kill Points=1050", Get<Text>("KillText").text);
		Assert.NotNull(Program.Find("Star3"));
		Transform croc = GameObject.FindWithTag(Tags.player).transform;
		// The result panel is placed 2 units behind and 2.5 above the crocodile; a crocodile at
		// the origin facing +z puts it at (0, 2.5, -2).
		Assert.Equal(croc.position - croc.forward * 2f + croc.up * 2.5f, Program.Find("LevelComplete(Clone)").transform.position);
		Assert.True(Harness.Logged("design event: Gameplay:VRMode:LevelComplete"));
	}

	[Fact]
	public void HuntersFireAtTheCrocodileWhileItIsNear()
	{
		Career();
		HunterAI hunter = Get<HunterAI>("Hunter1");
		Animator anim = hunter.GetComponent<Animator>();
		// The detector reacts to the bite trigger, not to the crocodile's own collider.
		Send("Hunter1Detector OnTriggerEnter PlayerCrocodile(Clone)");
		Assert.False(hunter.AttackPlayer);
		Send("Hunter1Detector OnTriggerEnter BiteTrigger");
		Assert.True(hunter.AttackPlayer && anim.GetBool("Fire"));
		Assert.True(In("Hunter1", "Fire"));

		float energy = Get<Image>("HealthBar").fillAmount;
		// Each fire event takes 0.05 off the health bar's fill, compared to three decimals. It
		// also plays the shot and spawns muzzle flash, shell and hit effects.
		Engine.Send(hunter.gameObject, "FireAnimationEvent");
		Assert.Equal(energy - 0.05f, Get<Image>("HealthBar").fillAmount, 3);
		Assert.True(Harness.Logged("sound: shotGunFire"));
		foreach (string effect in new[] { "MuzzleFlash(Clone)", "Shell(Clone)", "HitEffect(Clone)" })
		{
			Assert.NotNull(Program.Find(effect));
		}
		// Leaving the detector stops both the attack and the fire flag.
		Send("Hunter1Detector OnTriggerExit BiteTrigger");
		Assert.False(hunter.AttackPlayer || anim.GetBool("Fire"));
	}

	[Fact]
	public void AHunterSwimsToLandAndFiresOnlyTwoSecondsAfterLanding()
	{
		Career();
		HunterAI hunter = Get<HunterAI>("Hunter2");
		NavMeshAgent agent = hunter.GetComponent<NavMeshAgent>();
		// A hunter in water swims on its agent with its water effect on, and it does not fire even
		// after five seconds of moving.
		Send("Hunter2Detector OnTriggerEnter BiteTrigger");
		Send("Hunter2 OnCollisionEnter Water");
		Assert.False(hunter.AttackPlayer);
		Assert.True(agent.enabled && In("Hunter2", "Swim") && hunter.waterEffect.activeSelf);
		Vector3 from = hunter.transform.position;
		Engine.Run(5f);
		Assert.NotEqual(from, hunter.transform.position);
		Assert.False(hunter.AttackPlayer);

		// On land it walks and its detector is destroyed. It fires only once two seconds have
		// passed, not at 1.8 but by 2.1, with its agent stopped.
		Send("Hunter2 OnCollisionEnter Land");
		Assert.True(In("Hunter2", "Walk"));
		Assert.Null(Program.Find("Hunter2Detector"));
		Engine.Run(1.8f);
		Assert.False(hunter.AttackPlayer);
		Engine.Run(0.3f);
		Assert.True(hunter.AttackPlayer && In("Hunter2", "Fire") && agent.isStopped);
	}

	[Fact]
	public void SwimmersLandRunAndTurnBackAndTheJetSkiThrowsItsRider()
	{
		Career();
		NavMeshAgent agent = Get<NavMeshAgent>("male_swimmer_1");
		Send("male_swimmer_1Detector OnTriggerEnter BiteTrigger");
		// Before landing, the swimmer does not run from the crocodile.
		Assert.False(Get<Animator>("male_swimmer_1").GetBool("Run"));
		Send("male_swimmer_1 OnCollisionEnter Water");
		Assert.True(agent.enabled && In("male_swimmer_1", "Swim"));
		Send("male_swimmer_1 OnCollisionEnter Land");
		Assert.True(In("male_swimmer_1", "Walk"));
		// On land the detector makes it run at speed 3.5 and scream.
		Send("male_swimmer_1Detector OnTriggerEnter BiteTrigger");
		Assert.True(In("male_swimmer_1", "Run"));
		Assert.Equal(3.5f, agent.speed);
		Assert.True(Harness.Logged("sound: screamSound"));
		Vector3 ahead = agent.destination;
		// The path trigger turns it toward a new destination, and leaving the detector drops its
		// speed to 1.2.
		Send("male_swimmer_1Path OnTriggerEnter BiteTrigger");
		Assert.NotEqual(ahead, agent.destination);
		Send("male_swimmer_1Detector OnTriggerExit BiteTrigger");
		Assert.Equal(1.2f, agent.speed);

		Jet_Ski_Move ski = Get<Jet_Ski_Move>("Jet_Ski");
		HashSet<int> route = new HashSet<int>();
		// Over 240 frames the jet ski's RandomNumber takes 4 distinct values.
		for (int i = 0; i < 240; i++)
		{
			Engine.Frame();
			route.Add(ski.RandomNumber);
		}
		Assert.Equal(4, route.Count);
		// Leaving the NPC range turns off the jet ski's movement script.
		Send("NPCRange OnTriggerExit Jet_Ski");
		Assert.False(ski.enabled);
		// A crocodile hit throws the rider: the rider is detached, the ski model is removed, and
		// the rider's swimming script, collider and physics are turned on, so it swims once in
		// water.
		Send("Jet_Ski OnCollisionEnter PlayerCrocodile(Clone)");
		GameObject rider = Program.Find("jets_ski_for_bull_AI");
		Assert.Null(rider.transform.parent);
		Assert.Null(Program.Find("jets_ski_for_bull"));
		Assert.True(rider.GetComponent<StartSwimming>().enabled && rider.GetComponent<BoxCollider>().enabled);
		Assert.False(rider.GetComponent<Rigidbody>().isKinematic);
		Send("jets_ski_for_bull_AI OnCollisionEnter Water");
		Assert.True(rider.GetComponent<NavMeshAgent>().enabled && In("jets_ski_for_bull_AI", "Swim"));
		// Three seconds later the ski's own agent is off.
		Engine.Run(3f);
		Assert.False(ski.GetComponent<NavMeshAgent>().enabled);
	}

	[Fact]
	public void PeopleWanderAndRunScreamingFromTheCrocodile()
	{
		Massacre();
		Transform human = Program.Find("Human1").transform;
		Vector3 from = human.position;
		// Human1 wanders, then on detecting the crocodile runs at speed 5 and screams.
		Engine.Run(1f);
		Assert.NotEqual(from, human.position);
		Engine.Send(human.Find("PlayerDetection").gameObject, "OnTriggerEnter", Get<Collider>("BiteTrigger"));
		Engine.Frame();
		Assert.True(In("Human1", "Run"));
		Assert.Equal(5f, Get<NavMeshAgent>("Human1").speed);
		Assert.True(Harness.Logged("sound: maleScreamSound"));

		Transform sunbather = Program.Find("Sunbather").transform;
		from = sunbather.position;
		// The sunbather stays put until it detects the crocodile, then moves, and it walks again
		// once the crocodile leaves.
		Engine.Run(1f);
		Assert.Equal(from, sunbather.position);
		Send("SunbatherDetection OnTriggerEnter BiteTrigger");
		Engine.Run(1f);
		Assert.True(Get<WanderingAI>("Sunbather").isMove);
		Assert.NotEqual(from, sunbather.position);
		Send("SunbatherDetection OnTriggerExit BiteTrigger");
		Assert.True(In("Sunbather", "Walk"));
	}

	[Fact]
	public void TheBeachBallFliesBetweenTwoPlayers()
	{
		Career();
		BeachBall ball = Get<BeachBall>("BeachBall");
		Engine.Run(1f);
		// After a second the ball sits at point2; player 2 catches it, hiding the ball and showing
		// it in hand.
		Assert.Equal(ball.point2.position, ball.transform.position);
		Send("BallPlayer2 OnTriggerEnter BeachBall");
		Assert.False(ball.gameObject.activeSelf);
		Assert.NotNull(Program.Find("BallInHand2"));
		Assert.True(In("BallPlayer2", "CatchThrow"));
		// The animation event clears the in-hand ball and untags the ball; a second later it is
		// tagged again and sits at point1.
		Send("BallPlayer2 DisableBeachBallInHand");
		Assert.Null(Program.Find("BallInHand2"));
		Assert.Equal("Untagged", ball.tag);
		Engine.Run(1f);
		Assert.Equal(Tags.Beach_Ball, ball.tag);
		Assert.Equal(ball.point1.position, ball.transform.position);
		Send("BallPlayer1 OnTriggerEnter BeachBall");
		Assert.NotNull(Program.Find("BallInHand1"));
		// A ball player starts moving when it detects the crocodile.
		Send("BallPlayer1Detection OnTriggerEnter BiteTrigger");
		Assert.True(Get<WanderingAI>("BallPlayer1").isMove);
	}

	[Fact]
	public void BirdsFlyOffBoatsBreakAndRocksSound()
	{
		Career();
		// After start-up the boat sits below y 0 and the ship has moved to positive z.
		Assert.True(Program.Find("Boat").transform.position.y < 0f);
		Assert.True(Program.Find("Ship").transform.position.z > 0f);
		Transform birds = Program.Find("Birds").transform;
		// The birds react once: a second entry logs no second sound.
		Send("Birds OnTriggerEnter PlayerCrocodile(Clone)");
		Assert.True(Harness.Logged("sound: birdsFlewSound"));
		Assert.True(In("Eagle2", "Fly"));
		Send("Birds OnTriggerEnter PlayerCrocodile(Clone)");
		Assert.Single(Engine.Log.FindAll(line => line == "sound: birdsFlewSound"));
		Vector3 from = birds.position;
		// They climb, and they are gone about five seconds after taking off.
		Engine.Run(1f);
		Assert.True(birds.position.y > from.y);
		Engine.Run(4.1f);
		Assert.Null(Program.Find("Birds"));

		// Rocks sound on contact, and a boat hit replaces the boat with physics-driven wood pieces
		// that are gone within two seconds.
		Send("Rock OnCollisionEnter PlayerCrocodile(Clone)");
		Assert.True(Harness.Logged("sound: hitSound"));
		Send("Boat OnCollisionEnter PlayerCrocodile(Clone)");
		Assert.Null(Program.Find("Boat"));
		Assert.False(Get<Rigidbody>("wood_animation_for_boat_ 1(Clone)").isKinematic);
		Engine.Run(2f);
		Assert.Null(Program.Find("wood_animation_for_boat_ 1(Clone)"));
	}

	[Fact]
	public void NpcsPauseOffScreenAndOutOfRange()
	{
		Career();
		Animator anim = Get<Animator>("Human2");
		NavMeshAgent agent = anim.GetComponent<NavMeshAgent>();
		// Off screen a human's animator stops and its agent halts; back on screen both resume.
		Send("Human2Mesh OnBecameInvisible");
		Assert.False(anim.enabled);
		Assert.True(agent.isStopped);
		Send("Human2Mesh OnBecameVisible");
		Assert.True(anim.enabled && !agent.isStopped);

		// Leaving the NPC range turns off its animator, NPCDestroyController and HumanBehaviour
		// and makes its body kinematic. Re-entering restores the animator, the behaviour and the
		// physics.
		Send("NPCRange OnTriggerExit Human2");
		Assert.False(anim.enabled || anim.GetComponent<NPCDestroyController>().enabled || anim.GetComponent<HumanBehaviour>().enabled);
		Assert.True(anim.GetComponent<Rigidbody>().isKinematic);
		Send("NPCRange OnTriggerEnter Human2");
		Assert.True(anim.enabled && anim.GetComponent<HumanBehaviour>().enabled);
		Assert.False(anim.GetComponent<Rigidbody>().isKinematic);

		// A rock's NavMeshObstacle follows its mesh's visibility.
		Send("RockMesh OnBecameInvisible");
		Assert.False(Get<NavMeshObstacle>("Rock").enabled);
		Send("RockMesh OnBecameVisible");
		Assert.True(Get<NavMeshObstacle>("Rock").enabled);
	}
}
