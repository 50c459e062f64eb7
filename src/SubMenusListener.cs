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
}
