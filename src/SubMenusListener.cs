using UnityEngine;

/// <summary>
/// Serves the LevelSkip pop-up: btn_Yes pays to skip to the next level, btn_No goes back.
/// </summary>
public class SubMenusListener
{
	public void myOnClick(GameObject sender)
	{
		if (sender.name.Equals("btn_Yes"))
		{
			SkipLevel();
		}
		else if (sender.name.Equals("btn_No"))
		{
			GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.Instance.GetPreviousGameState());
		}
	}

	private void SkipLevel()
	{
		GameManager.Instance.SubtractCoins(Constants.COINS_TO_SKIP_LEVEL);
		if (UserPrefs.currentLevel + 1 >= Constants.levelsPerEpisode)
		{
			SkipToNextEpisode();
			return;
		}
		UserPrefs.currentLevel++;
		if (UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode - 1] <= UserPrefs.currentLevel)
		{
			UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode - 1] = UserPrefs.currentLevel + 1;
			UserPrefs.Save();
		}
		GameManager.Instance.SetMissionType();
		Resources.UnloadUnusedAssets();
		GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
		MenuManager.Instance.StartCoroutine(MenuManager.Instance.LoadScene(0f));
	}

	// Past the last level, the skip unlocks and opens the next episode as LevelFailListener.NextLevel
	// does (at index 1 once LevelOfNextEp has counted on), or goes back to the menu.
	private void SkipToNextEpisode()
	{
		if (UserPrefs.currentEpisode < UserPrefs.unlockLevelsArrays.Length)
		{
			UserPrefs.episodeUnlockArray[UserPrefs.currentEpisode] = true;
			UserPrefs.currentEpisode++;
			UserPrefs.currentLevel = 1;
			UserPrefs.Save();
			if (MenuManager.Instance.isVehicleMenuPresent)
			{
				GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.VEHICLESELECTIONMENU);
				Application.LoadLevel(Constants.SCENE_MENU);
				return;
			}
			Resources.UnloadUnusedAssets();
			GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
			MenuManager.Instance.StartCoroutine(MenuManager.Instance.LoadScene(0f));
			return;
		}
		GameManager.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
		Application.LoadLevel(Constants.SCENE_MENU);
	}
}
