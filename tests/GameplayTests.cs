/*
 * Each test calls Play, which passes a setup callback to Harness.Start and clicks from the main
 * menu into one Career level. It then advances the clock with Engine.Run or Engine.Frame and finds
 * scene objects by name or tag. Bite and Contact avoid physics by sending the trigger and
 * controller-hit messages straight to the objects. Count and Harness.Logged read the engine log,
 * where sounds, design events and URLs appear as text lines. Levels are zero-based in UserPrefs
 * and Play, but one-based in button names and design events.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// A Career level played from the menus: its start, moving, eating, energy, the result, pause and
/// rate-us screens, the screenshot key and the helpers the scene uses.
/// </summary>
public class GameplayTests
{
	/// <summary>
	/// The setup first unlocks exactly up to the requested level, then runs progress, so a progress
	/// callback can override that unlock count (as the unlock test does with 3). Level 0 is reached
	/// through btn_Level1. The half second of play lets the level spawn the object tagged as the
	/// player, which is returned.
	/// </summary>
	static GameObject Play(int level, Action progress = null)
	{
		Harness.Start(() =>
		{
			UserPrefs.unlockLevelsArrays[0] = level + 1;
			progress?.Invoke();
		});
		Harness.Click("btn_PlayMM");
		Harness.Click("btn_Play");
		Harness.Click("btn_Level" + (level + 1));
		Engine.Run(0.5f);
		return GameObject.FindWithTag(Tags.player);
	}

	/// <summary>
	/// 3.3 s covers the eating sequence, since the biting test sees the prey gone 3.0 s after the
	/// trigger message.
	/// </summary>
	static void Bite(string prey)
	{
		Engine.Send(Program.Find("BiteTrigger"), "OnTriggerStay", Program.Find(prey).GetComponent<Collider>());
		Engine.Run(3.3f);
	}

	/// <summary>
	/// Uses the collider of the first object carrying the tag. One frame lets the crocodile react
	/// to the surface it touched.
	/// </summary>
	static void Contact(GameObject croc, string tag)
	{
		Engine.Send(croc, "OnControllerColliderHit", new ControllerColliderHit(GameObject.FindWithTag(tag).GetComponent<Collider>()));
		Engine.Frame();
	}

	/// <summary>
	/// Counts exact matches only, so it can check that a sound was played once rather than at least
	/// once.
	/// </summary>
	static int Count(string line)
	{
		return Engine.Log.FindAll(l => l == line).Count;
	}

	/// <summary>
	/// Sets the second skin as unlocked and chosen, so the renderer's material is expected to be
	/// CrocodileSkin2.
	/// </summary>
	[Fact]
	public void LevelStartPlacesTheCrocodileAndShowsStorylineAndMission()
	{
		GameObject croc = Play(0, () =>
		{
			UserPrefs.playerUnlockArray[2] = true;
			UserPrefs.playerID = 2;
		});
		Transform spawn = Object.FindObjectOfType<PlayerSpawnManager>().CrocodilePositionPerLevel[0];
		// Only x and z are compared with the spawn point; y is left to the level.
		Assert.Equal(spawn.position.x, croc.transform.position.x);
		Assert.Equal(spawn.position.z, croc.transform.position.z);
		Assert.Equal("CrocodileSkin2", croc.GetComponentInChildren<SkinnedMeshRenderer>().sharedMaterial.name);
		Assert.Same(croc.transform.Find("EmptyBody"), Camera.main.GetComponent<SmoothFollow>().target);
		NPCManager npcs = Object.FindObjectOfType<NPCManager>();
		Assert.True(npcs.HumansArea1.activeSelf && npcs.Hunters.activeSelf && npcs.Jetski.activeSelf);
		Assert.False(npcs.HumansArea2.activeSelf || npcs.AnimalsArea1.activeSelf || npcs.BeachPeople.activeSelf);
		Assert.Equal("1", Program.Find("PreyCount").GetComponent<Text>().text);
		Assert.Null(Program.Find("btn_run"));
		Assert.NotNull(Program.Find("JoystickTutorial"));
		Assert.Equal(70f, Camera.main.layerCullDistances[8]);
		// The stub's memory size comes from the host, so both expectations are written as
		// equalities that hold on either side of the 1400 and 1500 thresholds.
		Assert.Equal(SystemInfo.systemMemorySize < 1400, Object.FindObjectOfType<Light>().shadows == LightShadows.None);
		Assert.Equal(SystemInfo.systemMemorySize >= 1500, Program.Find("Clouds") != null);

		// The timeline is cumulative. The story text shows after 1 s, the mission text 2 s after
		// skipping, and the mission popup has faded below half 6 s later.
		Engine.Run(1f);
		Assert.Equal("Huma", Program.Find("StoryText").GetComponent<Text>().text);
		Harness.Click("btn_Skip");
		Assert.Null(Program.Find("Storyline(Clone)"));
		Engine.Run(2f);
		Assert.Equal("Kill and eat 1 Human", Program.Find("MissionText").GetComponent<Text>().text);
		Engine.Run(6f);
		Assert.True(Program.Find("MissionObjectivePopUp(Clone)").GetComponent<CanvasGroup>().alpha < 0.5f);
	}

	[Fact]
	public void JoystickWalksSwimsAndRunsTheCrocodile()
	{
		// Level index 3 is used because level 0 has no run button, as the previous test asserts.
		GameObject croc = Play(3);
		Player1 player = croc.GetComponent<Player1>();
		Vector3 start = croc.transform.position;
		Contact(croc, Tags.Land);
		Program.Command("stick 0 1");
		Engine.Run(1f);
		Assert.True(player.isWalking);
		// One second of full forward stick on land is expected to move the crocodile between 2.5
		// and 3.5 units.
		Assert.InRange(Vector3.Distance(start, croc.transform.position), 2.5f, 3.5f);
		Assert.True(croc.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Walk"));
		Engine.Send(croc, "FootPrintsFront");
		Assert.True(croc.transform.Find("FootPrints frontLeft").GetComponent<ParticleSystem>().isPlaying);

		// A Water contact plus one more frame switches to swimming and turns on both water
		// effects. A Water1 contact is what logs the swim sound.
		Contact(croc, Tags.Water);
		Engine.Frame();
		Assert.True(player.isSwimming);
		Assert.True(croc.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Swim"));
		Assert.True(croc.transform.Find("Water Fountain Mod").gameObject.activeSelf);
		Assert.True(croc.transform.Find("WaterSplashForIdle").gameObject.activeSelf);
		Contact(croc, Tags.Water1);
		Assert.True(Harness.Logged("sound: swimSound"));

		// Run is pressed first and then a Land contact is sent. Running leaves the water effects
		// off, and the run sound starts only on the following frame.
		Harness.Click("btn_run");
		Contact(croc, Tags.Land);
		Assert.True(player.isRunning);
		Assert.False(croc.transform.Find("Water Fountain Mod").gameObject.activeSelf);
		Engine.Frame();
		Assert.True(SoundManager.Instance.runSoundSource.isPlaying);
		Assert.Same(SoundManager.Instance.runSound, SoundManager.Instance.runSoundSource.clip);
	}

	[Fact]
	public void BitingAPreyEatsItCountsDownAndRefillsEnergy()
	{
		GameObject croc = Play(1);
		EventHandler hud = Object.FindObjectOfType<EventHandler>();
		// Four seconds of play drain energy, so the later full bar proves the refill came from
		// eating.
		Engine.Run(4f);
		Assert.True(hud.healthBar.fillAmount < 1f);
		GameObject human = Program.Find("Human1");
		Engine.Send(Program.Find("BiteTrigger"), "OnTriggerStay", human.GetComponent<Collider>());
		Assert.True(Harness.Logged("sound: screamSound") && Harness.Logged("sound: grabEatSound"));
		Assert.NotNull(human.transform.Find("BloodSplat(Clone)"));
		Engine.Run(0.4f);
		// This level starts with a prey count of 3 (see the next-level test), so 2 means one prey
		// was counted 0.4 s after the bite.
		Assert.Equal("2", hud.preyCountText.text);
		Assert.Equal(1f, hud.healthBar.fillAmount);
		// Either state is accepted, the grab animation not yet running or the human already held
		// in the jaw.
		Assert.True(human.GetComponent<Animator>().GetFloat("GrabFactor") == 0f || human.transform.parent == croc.GetComponent<Player1>().jaw);
		Engine.Run(2.6f);
		// After 3.0 s in all the eaten human has been destroyed. The level does not complete,
		// because prey remain.
		Assert.True(human == null);
		Assert.Null(Program.Find("LevelComplete(Clone)"));
	}

	[Fact]
	public void EnergyDrainsToTheHeartbeatAndFailsTheCareerLevelAtZero()
	{
		Play(0);
		// At 33.5 s of play the low-energy warning is on but the level has not failed. By 45.5 s
		// it has failed.
		Engine.Run(33f);
		Assert.True(SoundManager.Instance.healthSoundSource.isPlaying);
		Assert.True(Object.FindObjectOfType<FeedPlayerController>().GetComponent<CanvasGroup>().alpha > 0f);
		Assert.Null(Program.Find("LevelFail(Clone)"));
		Engine.Run(12f);
		Assert.NotNull(Program.Find("LevelFail(Clone)"));
		// The heartbeat is logged exactly once, and the warning loop stops once the level fails.
		Assert.Equal(1, Count("sound: heartBeatSound"));
		Assert.False(SoundManager.Instance.healthSoundSource.isPlaying);
		Assert.True(Harness.Logged("design event: Gameplay:CareerMode:LevelFail1"));
		Assert.Null(GameObject.FindWithTag(Tags.hud));
	}

	[Fact]
	public void EatingTheLastPreyCompletesTheLevelWithStarsCoinsAndNext()
	{
		Play(0);
		Engine.Run(1f);
		Bite("Human1");
		Engine.Run(2f);
		Assert.NotNull(Program.Find("LevelComplete(Clone)"));
		Assert.Null(GameObject.FindWithTag(Tags.hud));
		// Stars are stored per episode and level, here episode 0, level 0. Completing in about 4.8
		// s of play earns three stars, 50 coins and unlocks level 2.
		Assert.Equal(3, UserPrefs.LevelsStars[0, 0]);
		Assert.NotNull(Program.Find("Star3"));
		Assert.Equal(50, UserPrefs.totalCoins);
		Assert.Equal(2, UserPrefs.unlockLevelsArrays[0]);
		Engine.Run(3f);
		// The three star sounds are logged only after the result screen has run 3 more seconds.
		Assert.Equal(3, Count("sound: starSound"));

		Harness.Click("btn_Next");
		Engine.Run(1f);
		Assert.Equal(1, UserPrefs.currentLevel);
		Assert.True(Harness.Logged("design event: Gameplay:CareerMode:LevelStart2"));
		// Next loads level index 1, reported as LevelStart2, whose prey count is 3.
		Assert.Equal("3", Program.Find("PreyCount").GetComponent<Text>().text);
	}

	[Fact]
	public void SlowCompletionEarnsOneStar()
	{
		Play(0);
		// The bite lands about 35.5 s into the level, and the kill follows 3.3 s later, which
		// yields only one star.
		Engine.Run(35f);
		Bite("Human1");
		Engine.Run(2f);
		Assert.Equal(1, UserPrefs.LevelsStars[0, 0]);
		Assert.NotNull(Program.Find("Star1"));
		Assert.Null(Program.Find("Star2"));
	}

	[Fact]
	public void OnlyTheNewestLevelUnlocksTheNextAndTheLastHidesNext()
	{
		// Level 0 is completed while three levels are already unlocked, and the unlock count stays
		// at 3 rather than changing.
		Play(0, () => UserPrefs.unlockLevelsArrays[0] = 3);
		Engine.Run(1f);
		Bite("Human1");
		Engine.Run(2f);
		Assert.NotNull(Program.Find("LevelComplete(Clone)"));
		Assert.Equal(3, UserPrefs.unlockLevelsArrays[0]);

		// For index 23, eating every prey the constants list for it unlocks up to 24, and the Next
		// button is both disabled and hidden.
		Play(23);
		for (int i = 1; i <= Constants.totalFoodPerLevel[0, 23]; i++)
		{
			Bite("Human" + i);
		}
		Engine.Run(2f);
		Button next = Program.Find("btn_Next").GetComponent<Button>();
		Assert.False(next.interactable || next.GetComponent<Image>().enabled);
		Assert.Equal(24, UserPrefs.unlockLevelsArrays[0]);
	}

	[Fact]
	public void FailedLevelSkipsFreeToAnUnlockedNextLevel()
	{
		// With level 2 already unlocked, skipping after the 45 s failure moves to it and leaves
		// coins at 0.
		Play(0, () => UserPrefs.unlockLevelsArrays[0] = 2);
		Engine.Run(45f);
		Harness.Click("btn_Skip");
		Engine.Run(1f);
		Assert.Equal(1, UserPrefs.currentLevel);
		Assert.True(Harness.Logged("design event: Gameplay:CareerMode:LevelStart2"));
		Assert.Equal(0, UserPrefs.totalCoins);
	}

	[Fact]
	public void SkippingToALockedLevelPaysFiftyCoinsOrAsksForCoins()
	{
		// After this loop the scene left open is the 120-coin run. With 20 coins the out-of-coins
		// popup replaces the skip offer.
		foreach (int coins in new[] { 20, 120 })
		{
			Play(0, () => UserPrefs.totalCoins = coins);
			Engine.Run(45f);
			Harness.Click("btn_Skip");
			Assert.Equal(coins < 50, Program.Find("LevelOutOfCoins(Clone)") != null);
		}
		Assert.NotNull(Program.Find("LevelSkip(Clone)"));
		// Accepting the offer takes 50 of the 120 coins and unlocks and starts level 2.
		Harness.Click("btn_Yes");
		Engine.Run(1f);
		Assert.Equal(70, UserPrefs.totalCoins);
		Assert.Equal(2, UserPrefs.unlockLevelsArrays[0]);
		Assert.True(Harness.Logged("design event: Gameplay:CareerMode:LevelStart2"));

		// Skipping the last level of the first episode with 100 coins still charges 50. It unlocks
		// up to 24, unlocks episode index 1 and logs no exception.
		Play(23, () => UserPrefs.totalCoins = 100);
		Engine.Run(45f);
		Harness.Click("btn_Skip");
		Harness.Click("btn_Yes");
		Engine.Run(1f);
		Assert.False(Harness.Logged("exception"));
		Assert.Null(Program.Find("LevelSkip(Clone)"));
		Assert.Equal(50, UserPrefs.totalCoins);
		Assert.Equal(24, UserPrefs.unlockLevelsArrays[0]);
		Assert.True(UserPrefs.episodeUnlockArray[1]);
	}

	[Fact]
	public void PauseMenuFreezesTheHudAndResumesOrLeaves()
	{
		Play(3);
		// Pausing stops time, removes the joystick, blocks the run button, hides the HUD and mutes
		// the music source. Resume undoes each of these.
		Harness.Click("btn_pause");
		Assert.NotNull(Program.Find("PauseMenu(Clone)"));
		Assert.Equal(0f, Time.timeScale);
		Assert.Null(GameObject.FindWithTag(Tags.joystick));
		Assert.False(Program.Find("btn_run").GetComponent<CanvasGroup>().interactable);
		Assert.Equal(0f, GameObject.FindWithTag(Tags.hud).GetComponent<CanvasGroup>().alpha);
		Assert.True(SoundManager.Instance.GetComponent<AudioSource>().mute);

		Harness.Click("btn_Resume");
		Assert.Null(Program.Find("PauseMenu(Clone)"));
		Assert.Equal(1f, Time.timeScale);
		Assert.NotNull(GameObject.FindWithTag(Tags.joystick));
		Assert.True(Program.Find("btn_pause").GetComponent<CanvasGroup>().interactable);
		Assert.False(SoundManager.Instance.GetComponent<AudioSource>().mute);

		Harness.Click("btn_pause");
		// Home loads the menu scene after half a second.
		Harness.Click("btn_Home");
		Engine.Run(0.5f);
		Assert.Equal(Constants.SCENE_MENU, SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void RateUsAsksOnTheThirdCompletedLevelAndAStarOpensTheStore()
	{
		// Starting the rate count at 1, the completion of level 0 does not ask. The completion of
		// the next level does, and its popup takes the place of the result screen.
		Play(0, () => Variables.rateCount = 1);
		Engine.Run(1f);
		Bite("Human1");
		Engine.Run(2f);
		Assert.Null(Program.Find("RateUsConfirmation(Clone)"));
		Harness.Click("btn_Next");
		Engine.Run(1f);
		foreach (string human in new[] { "Human1", "Human2", "Human3" })
		{
			Bite(human);
		}
		Engine.Run(2f);
		Assert.NotNull(Program.Find("RateUsConfirmation(Clone)"));
		Assert.Null(Program.Find("LevelComplete(Clone)"));

		// Yes leads to the star picker. Choosing the fourth star turns its toggle on, and 0.6 s
		// later the store link is opened, the answer saved and the result screen shown.
		Harness.Click("btn_Yes");
		Harness.Click("Star4");
		Assert.True(GameObject.FindWithTag("StarsPanel").transform.Find("Image4").GetComponent<Toggle>().isOn);
		Engine.Run(0.6f);
		Assert.True(Harness.Logged("url: " + Constants.ANDROID_RATEUS_LINK));
		Assert.True(UserPrefs.isRatesUS);
		Assert.NotNull(Program.Find("LevelComplete(Clone)"));
		Assert.Null(GameObject.FindWithTag("RateUs"));
	}

	[Fact]
	public void RateUsNoOrNeverSavesTheAnswerAndShowsTheResult()
	{
		foreach (string answer in new[] { "btn_No", "btn_Never" })
		{
			// A count of 2 makes the first completion ask. Never is reached only after Yes, from
			// the second screen.
			Play(0, () => Variables.rateCount = 2);
			Engine.Run(1f);
			Bite("Human1");
			Engine.Run(2f);
			if (answer == "btn_Never")
			{
				Harness.Click("btn_Yes");
			}
			Harness.Click(answer);
			Assert.NotNull(Program.Find("LevelComplete(Clone)"));
			Assert.Null(Program.Find("RateUsConfirmation(Clone)"));
			Assert.Equal(GameManager.GameState.LEVELCOMPLETE, GameManager.Instance.GetCurrentGameState());
			// The in-memory flag is cleared and then reloaded, so the assertion proves the answer
			// and the unlock were saved, not just set.
			UserPrefs.isRatesUS = false;
			UserPrefs.Load();
			Assert.True(UserPrefs.isRatesUS);
			Assert.Equal(2, UserPrefs.unlockLevelsArrays[0]);
		}
	}

	[Fact]
	public void KeyKWritesAScreenshot()
	{
		// DATA_PATH points at a per-process temporary folder with a Desktop subfolder. The
		// screenshot is written there as testscreen-0.png.
		string dir = Path.Combine(Path.GetTempPath(), "shots" + Environment.ProcessId);
		Directory.CreateDirectory(dir + "/Desktop");
		Environment.SetEnvironmentVariable("DATA_PATH", dir);
		try
		{
			Play(0);
			Engine.PressKey(KeyCode.K);
			Engine.Run(0.2f);
			byte[] png = File.ReadAllBytes(dir + "/Desktop/testscreen-0.png");
			// Only the first four bytes are compared, the same ones EncodeToPNG always writes
			// first.
			Assert.Equal(new byte[] { 137, 80, 78, 71 }, png[0..4]);
		}
		finally
		{
			// The variable is cleared and the folder deleted even when an assertion fails, so
			// later tests write nowhere near it.
			Environment.SetEnvironmentVariable("DATA_PATH", null);
			Directory.Delete(dir, true);
		}
	}

	[Fact]
	public void MinimapFadesAndUtilitiesOfTheScene()
	{
		Play(0);
		Assert.Equal(80f, Object.FindObjectOfType<InnerMap>().getMapRadius());
		MapArrow arrow = Object.FindObjectOfType<MapArrow>();
		arrow.rotate(Quaternion.Euler(0f, 0f, 45f));
		Assert.Equal(45f, arrow.transform.eulerAngles.z, 2);
		MarkerGroup markers = Object.FindObjectOfType<MarkerGroup>();
		Assert.Same(markers.transform, markers.MarkerGroupRect);
		// Going from 350 to 10 degrees yields 20, not -340, so the helper takes the short way
		// round. Mapping 2.5 from 0..10 onto 0..100 gives 25.
		Assert.Equal(20f, UtilityFunctions.eulerAnglesBetween(Quaternion.Euler(0f, 350f, 0f), Quaternion.Euler(0f, 10f, 0f)).y, 2);
		Assert.Equal(25f, UtilityFunctions.scale(0f, 10f, 0f, 100f, 2.5f));

		FeedPlayerController feed = Object.FindObjectOfType<FeedPlayerController>();
		// The feed prompt stays hidden until startFade is set. Half a second later its alpha is
		// between 0.3 and 0.5.
		Assert.Equal(0f, feed.GetComponent<CanvasGroup>().alpha);
		feed.startFade = true;
		Engine.Run(0.5f);
		Assert.InRange(feed.GetComponent<CanvasGroup>().alpha, 0.3f, 0.5f);
		GameObject sign = Program.Find("IslandSign");
		Engine.Send(sign, "FadeOut");
		Engine.Frame();
		// One frame of FadeOut lowers the sign's alpha from 1 to 0.99, read through a per-renderer
		// material copy.
		Assert.Equal(0.99f, sign.GetComponent<Renderer>().material.color.a, 3);

		Bite("Human1");
		Engine.Run(2f);
		Harness.Click("btn_Close");
		// Close does not remove the result screen at once; it is gone 1.5 s later.
		Assert.NotNull(Program.Find("LevelComplete(Clone)"));
		Engine.Run(1.5f);
		Assert.Null(Program.Find("LevelComplete(Clone)"));
	}
}
