/*
 * Boots the game for a test from a known state. It deletes the saved-progress file, names that
 * file in PLAYERPREFS_PATH, and resets the engine and the static game globals. It then lets the
 * caller seed progress and boots. Afterwards, tests press buttons by name and search the engine
 * log. All of this state is static and shared, so the assembly attribute turns off parallel test
 * runs.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as the start does (Splash, then MenuScene) on fresh saved progress, and taps
/// its buttons by name.
/// </summary>
public static class Harness
{
	public static void Start(Action progress = null)
	{
		string prefs = Path.Combine(Path.GetTempPath(), "game-tests-playerprefs.txt");
		File.Delete(prefs);
		Environment.SetEnvironmentVariable("PLAYERPREFS_PATH", prefs);
		Engine.Reset();
		UserPrefs.Load();
		UserPrefs.currentLevel = 0;
		UserPrefs.currentEpisode = 1;
		Variables._gameMode = GameManager.GameMode.CAREER;
		Variables.currentMissionCount = 0;
		Constants.currentLevelType = Constants.LevelType.HUMAN_KILLING;
		Variables.unlockEveryThing = false;
		Variables.isPaused = false;
		Variables.rateCount = 0;
		Variables.isRatesUS = false;
		Variables.neverRateUs = false;
		Variables.currentButtonClick = Variables.ButtonClick.NONE;
		// The seed runs after UserPrefs.Load so it overrides the loaded values, and it is saved so
		// the file holds it before Program.Boot.
		if (progress != null)
		{
			progress();
			UserPrefs.Save();
		}
		Program.Boot();
	}

	public static void Click(string name)
	{
		Assert.True(Program.Click(name), "no button named " + name);
		// One frame lets the click's effects apply before the caller asserts.
		Engine.Frame();
	}

	public static bool Logged(string text)
	{
		return Engine.Log.Exists(line => line.Contains(text));
	}
}
