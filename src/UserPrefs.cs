/*
 * Keeps saved progress in static fields and moves it to and from PlayerPrefs through one routine,
 * Sync, whose direction is set by a flag. Save writes every synced value and then flushes
 * PlayerPrefs, while Load reads every value back. Keys are fixed names, with the index appended
 * for array elements.
 */
using UnityEngine;

/// <summary>
/// The saved progress, one PlayerPrefs key per value or array element. currentLevel and
/// currentEpisode are the session's choice and are not saved.
/// </summary>
public static class UserPrefs
{
	public static int playerID;
	public static int totalCoins;
	/// <summary>
	/// Only element 0 starts unlocked, matching the default Sync uses when its key is missing.
	/// </summary>
	public static bool[] playerUnlockArray = { true, false, false, false, false, false, false };
	public static int currentLevel;
	public static int currentEpisode = 1;
	/// <summary>
	/// Sync loops over this array's length and uses the same index into episodeUnlockArray, so the
	/// two arrays must have the same length.
	/// </summary>
	public static int[] unlockLevelsArrays = { 1, 1 };
	public static bool[] episodeUnlockArray = { true, false };
	/// <summary>
	/// One row per level and two columns, stored under keys such as "stars3_1" for element [3,1].
	/// </summary>
	public static int[,] LevelsStars = new int[Constants.NUMBER_OF_LEVELS, 2];
	public static bool isSound = true;
	public static bool isRatesUS;
	public static bool isIgnoreAds;
	public static bool isMegaKillModeAvailable;
	public static bool isVRModeAvailable;
	public static int leaderboardKills;
	/// <summary>
	/// Sync never reads or writes this field.
	/// </summary>
	public static bool isAmazonBuild;

	public static void Save()
	{
		Sync(true);
		PlayerPrefs.Save();
	}

	public static void Load()
	{
		Sync(false);
	}

	// Writes each value when saving; otherwise reads it back, with its first value where the key is missing.
	private static void Sync(bool save)
	{
		playerID = Int("playerID", playerID, 0, save);
		totalCoins = Int("totalCoins", totalCoins, 0, save);
		for (int i = 0; i < playerUnlockArray.Length; i++)
		{
			playerUnlockArray[i] = Bool("playerUnlock" + i, playerUnlockArray[i], i == 0, save);
		}
		for (int i = 0; i < unlockLevelsArrays.Length; i++)
		{
			unlockLevelsArrays[i] = Int("unlockLevels" + i, unlockLevelsArrays[i], 1, save);
			episodeUnlockArray[i] = Bool("episodeUnlock" + i, episodeUnlockArray[i], i == 0, save);
		}
		for (int i = 0; i < LevelsStars.GetLength(0); i++)
		{
			for (int j = 0; j < LevelsStars.GetLength(1); j++)
			{
				LevelsStars[i, j] = Int("stars" + i + "_" + j, LevelsStars[i, j], 0, save);
			}
		}
		isSound = Bool("isSound", isSound, true, save);
		isRatesUS = Bool("isRatesUS", isRatesUS, false, save);
		isIgnoreAds = Bool("isIgnoreAds", isIgnoreAds, false, save);
		isMegaKillModeAvailable = Bool("isMegaKillModeAvailable", isMegaKillModeAvailable, false, save);
		isVRModeAvailable = Bool("isVRModeAvailable", isVRModeAvailable, false, save);
		leaderboardKills = Int("leaderboardKills", leaderboardKills, 0, save);
	}

	/// <summary>
	/// When saving it returns the value it was given, so Sync's assignments leave the fields
	/// unchanged. When loading it ignores the field's current value.
	/// </summary>
	private static int Int(string key, int value, int first, bool save)
	{
		if (save)
		{
			PlayerPrefs.SetInt(key, value);
			return value;
		}
		return PlayerPrefs.GetInt(key, first);
	}

	private static bool Bool(string key, bool value, bool first, bool save)
	{
		// Bools are stored as 1 or 0, and on load only a stored 1 reads as true.
		return Int(key, value ? 1 : 0, first ? 1 : 0, save) == 1;
	}
}
