/*
 * Runs the level-fail dialog. On Start it logs a fail event numbered by the one-based level and
 * mutes music; in quest mode it also fills a leaderboard from the CompetitionSystem on the Manager
 * object. Each button unmutes music, resumes the PauseResume component and restores time before
 * acting: Home goes to the menu, Retry reloads through MenuManager.LoadScene, and Close removes a
 * LevelComplete panel. Skip runs ShowSkipMenu, which either moves on through NextLevel and
 * LevelOfNextEp or opens the skip or out-of-coins screen. Progress lives in the static UserPrefs,
 * and UserPrefs.Save persists changes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelFailListener : MonoBehaviour
{
	private GameObject manager;
	public bool isQuestMode;
	public GameObject LeaderBoardPanel;
	private CompetitionSystem ComSystem;

	void Start ()
	{
		// ComSystem is fetched only in MaxKill mode and stays null otherwise, yet ShowQuestStats
		// dereferences it whenever isQuestMode and LeaderBoardPanel are set.
		if (Variables._gameMode.Equals (GameManager.GameMode.MaxKill))
			ComSystem = GameObject.FindWithTag ("Manager").GetComponent<CompetitionSystem> ();
		
		manager = GameObject.Find ("Manager");

		if (Variables._gameMode.Equals (GameManager.GameMode.MaxKill)) {
			// Levels are zero-based in UserPrefs, so level index 2 is logged as LevelFail3.
			SingeltonBase<GAManager>.Instance.LogDesignEvent ("Gameplay:QuestMode:LevelFail" + (UserPrefs.currentLevel + 1));
		} else {
			SingeltonBase<GAManager>.Instance.LogDesignEvent ("Gameplay:CareerMode:LevelFail" + (UserPrefs.currentLevel + 1));
		}

		if (UserPrefs.isSound) {
			SingeltonBase<SoundManager>.Instance.muteMusicExceptEffectSource ();
		}
		ShowQuestStats ();
	}

	public void onHomeBtnClick ()
	{
		if (UserPrefs.isSound) {
			SingeltonBase<SoundManager>.Instance.UnMuteMusic ();
		}
		SingeltonBase<AdsManager>.Instance.ShowAdOnLevelEnd ();
		manager.GetComponent<PauseResume> ().resumeGame ();
		Time.timeScale = 1.0f;
		Destroy (GameObject.FindWithTag ("LevelFail"));
		Resources.UnloadUnusedAssets ();
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
		Application.LoadLevel ("MenuScene");
	}

	public void onRetryBtnClick ()
	{
		if (UserPrefs.isSound) {
			SingeltonBase<SoundManager>.Instance.UnMuteMusic ();
		}
		manager.GetComponent<PauseResume> ().resumeGame ();
		SingeltonBase<AdsManager>.Instance.ShowAdOnLevelEnd ();
		Time.timeScale = 1.0f;
		Destroy (GameObject.FindWithTag ("LevelFail"));
		// Unlike Home, Retry also destroys the HUD object before the scene is reloaded.
		Destroy (GameObject.FindWithTag ("Hud"));
		Resources.UnloadUnusedAssets ();
		SingeltonBase<GameManager>.Instance.SetMissionType ();
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LOADING);
		StartCoroutine (SingeltonBase<MenuManager>.Instance.LoadScene (1f));

	}

	public void onSkipBtnClick ()
	{
		if (UserPrefs.isSound) {
			SingeltonBase<SoundManager>.Instance.UnMuteMusic ();
		}
		manager.GetComponent<PauseResume> ().resumeGame ();
		Time.timeScale = 1.0f;
		// Time is running again before ShowSkipMenu, which may load a scene or switch state
		// directly.
		ShowSkipMenu ();
	}

	public void onCloseBtnClick ()
	{
		if (UserPrefs.isSound) {
			SingeltonBase<SoundManager>.Instance.UnMuteMusic ();
		}
		Time.timeScale = 1.0f;
		Destroy (GameObject.FindWithTag ("LevelComplete"));
		Resources.UnloadUnusedAssets ();
	}

	/// <summary>
	/// At the last level, the skip either opens the skip panel for a still-locked next episode or
	/// returns to the menu. An already unlocked next level opens for free. Otherwise the skip or
	/// out-of-coins panel opens, depending on coins.
	/// </summary>
	private void ShowSkipMenu ()
	{
		// Reaching levelsPerEpisode means the failed level is the episode's last one; for example,
		// with 10 levels per episode, level index 9 gives 10 and takes this branch.
		if (UserPrefs.currentLevel + 1 >= Constants.levelsPerEpisode) {
			// currentEpisode is treated as one-based: unlockLevelsArrays[currentEpisode - 1] is
			// the current episode's unlock count, and episodeUnlockArray[currentEpisode] is the
			// next episode's flag. The length check keeps that index inside unlockLevelsArrays.
			if (UserPrefs.currentEpisode < UserPrefs.unlockLevelsArrays.Length && !UserPrefs.episodeUnlockArray [UserPrefs.currentEpisode]) {
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LEVELSKIP);
			} else {
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
				Application.LoadLevel ("MenuScene");
			}
		} else if (UserPrefs.currentLevel + 1 < UserPrefs.unlockLevelsArrays [UserPrefs.currentEpisode - 1]) {
			NextLevel ();

		} else {
			// Only this branch destroys the fail dialog itself. Coins are only compared here, not
			// spent, with COINS_TO_SKIP_LEVEL as the threshold that picks between the two screens.
			Destroy (GameObject.FindGameObjectWithTag ("LevelFail"));
			Resources.UnloadUnusedAssets ();
			if (UserPrefs.totalCoins >= Constants.COINS_TO_SKIP_LEVEL) {
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LEVELSKIP);
			} else {
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.OUTOFCOINS);
			}
		}
	}

	/// <summary>
	/// Past an episode's last level, it unlocks and enters the next episode, or returns to the menu
	/// on the final episode. Otherwise it raises the level, sets the mission type and loads
	/// gameplay.
	/// </summary>
	private void NextLevel ()
	{
		if (UserPrefs.currentLevel + 1 >= Constants.levelsPerEpisode) {
			if (UserPrefs.currentEpisode < UserPrefs.unlockLevelsArrays.Length) {
				UserPrefs.episodeUnlockArray [UserPrefs.currentEpisode] = true;
				UserPrefs.currentEpisode++;
				UserPrefs.currentLevel = 0;
				// This saves currentLevel as 0; LevelOfNextEp then raises it to 1 without saving
				// again.
				UserPrefs.Save ();
				LevelOfNextEp ();
			} else {
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
				Application.LoadLevel ("MenuScene");
			}
		} else {
			UserPrefs.currentLevel++;
			SingeltonBase<GameManager>.Instance.SetMissionType ();
			Resources.UnloadUnusedAssets ();
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
			StartCoroutine (SingeltonBase<MenuManager>.Instance.LoadScene (0f));
		}
	}



	/// <summary>
	/// Sends the player to the vehicle selection menu when MenuManager reports one; otherwise it
	/// loads gameplay directly.
	/// </summary>
	private void LevelOfNextEp ()
	{
		UserPrefs.currentLevel ++;
		if (SingeltonBase<MenuManager>.Instance.isVehicleMenuPresent) {
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.VEHICLESELECTIONMENU);
			Application.LoadLevel ("MenuScene");
		} else {
			Resources.UnloadUnusedAssets ();
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
			StartCoroutine (SingeltonBase<MenuManager>.Instance.LoadScene (0f));
		}
	}

	/// <summary>
	/// Once currentLevel has passed the episode's last index, marks the next episode unlocked, sets
	/// the current episode's unlock count to 6 and the next episode's to 1, then saves. On the
	/// final episode nothing changes.
	/// </summary>
	private void UnlockNextEpisode ()
	{
		if (UserPrefs.currentLevel >= Constants.levelsPerEpisode) {
			Debug.Log ("Next Episode Unlocked");
			if (UserPrefs.currentEpisode < UserPrefs.unlockLevelsArrays.Length) {
				UserPrefs.episodeUnlockArray [UserPrefs.currentEpisode] = true;
				UserPrefs.unlockLevelsArrays [UserPrefs.currentEpisode - 1] = 6;
				UserPrefs.unlockLevelsArrays [UserPrefs.currentEpisode] = 1;
				UserPrefs.Save ();
			}
		}
	}

	/// <summary>
	/// Shows the row at child 0, then children 1 up to at most 3 depending on the level's
	/// competitor count; for example, 5 competitors enable children 1, 2 and 3, while 2 enable only
	/// 1 and 2.
	/// </summary>
	private void ShowQuestStats ()
	{
		if (isQuestMode && LeaderBoardPanel) {
			LeaderBoardPanel.transform.GetChild (0).gameObject.SetActive (true);
			for (int i = 1; i < (ComSystem.CompetitorInEachLevel [UserPrefs.currentLevel]+1); i++) {
				if (i <= 3)
					LeaderBoardPanel.transform.GetChild (i).gameObject.SetActive (true);
			}
			UpdateScoreCard ();
		}
	}


	/// <summary>
	/// Fills one row per competitor, in AllCompetitors order, with position, name and score out of
	/// requiredScore. A competitor who reached requiredScore has its row moved to the first sibling
	/// slot.
	/// </summary>
	private void UpdateScoreCard ()
	{
		int k = 0;
		foreach (CompetitionSystem.PlayerSystem p in ComSystem.AllCompetitors) {
			// The position written here is overwritten by UpdateStats with a "#" prefix.
			LeaderBoardPanel.transform.GetChild (k).FindChild ("Position").GetComponent<Text> ().text = (LeaderBoardPanel.transform.GetChild (k).GetSiblingIndex () + 1).ToString ();
			LeaderBoardPanel.transform.GetChild (k).FindChild ("Name").GetComponent<Text> ().text = p.Player.name;
			LeaderBoardPanel.transform.GetChild (k).FindChild ("Kills").GetComponent<Text> ().text = p.Score + "/" + ComSystem.requiredScore;

			if (p.Score >= ComSystem.requiredScore) {
				LeaderBoardPanel.transform.GetChild (k).SetSiblingIndex (0);
			}
			k++;
			// Called inside the loop, so numbering and colours are recomputed after every row is
			// written.
			UpdateStats ();
		}
	}

	/// <summary>
	/// Renumbers every row from its sibling index, so the first child becomes "#1". It colours the
	/// top row's three texts green and all others white.
	/// </summary>
	private void UpdateStats ()
	{
		for (int i = 0; i < LeaderBoardPanel.transform.childCount; i ++) {
			LeaderBoardPanel.transform.GetChild (i).FindChild ("Position").GetComponent<Text> ().text = "#" + (LeaderBoardPanel.transform.GetChild (i).GetSiblingIndex () + 1).ToString ();
			if (LeaderBoardPanel.transform.GetChild (i).GetSiblingIndex () == 0) {
				LeaderBoardPanel.transform.GetChild (i).FindChild ("Position").GetComponent<Text> ().color = Color.green;
				LeaderBoardPanel.transform.GetChild (i).FindChild ("Name").GetComponent<Text> ().color = Color.green;
				LeaderBoardPanel.transform.GetChild (i).FindChild ("Kills").GetComponent<Text> ().color = Color.green;
			} else {
				LeaderBoardPanel.transform.GetChild (i).FindChild ("Position").GetComponent<Text> ().color = Color.white;
				LeaderBoardPanel.transform.GetChild (i).FindChild ("Name").GetComponent<Text> ().color = Color.white;
				LeaderBoardPanel.transform.GetChild (i).FindChild ("Kills").GetComponent<Text> ().color = Color.white;
			}
		}
	}

}
