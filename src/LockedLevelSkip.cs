/*
 * Button handlers for the locked-level dialog. Cancel goes back to level selection. Yes unlocks
 * one more level in the current episode for a coin cost, or swaps this dialog for an out-of-coins
 * popup when coins are short. The video button records an unlock reward and requests a rewarded
 * video.
 */
using UnityEngine;

public class LockedLevelSkip : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	public void OnBtnCancel()
	{
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LEVELSELECTIONMENU);
	}

	public void onBtnYes()
	{
		if(UserPrefs.totalCoins < Constants.COINS_TO_SKIP_LEVEL)
		{
			Object outOfCoins = Resources.Load("uGUIMenus/LevelOutOfCoins");
			Instantiate(outOfCoins);
			Destroy(gameObject);
		}
		else
		{
			// Episodes are 1-based while the array is 0-based, so episode 1 adds one to element 0.
			UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode-1]+=1;
			SingeltonBase<GameManager>.Instance.SubtractCoins(Constants.COINS_TO_SKIP_LEVEL);
			// Saved after both the unlock and the coin deduction, so the two are stored together.
			UserPrefs.Save() ; 
			Destroy(GameObject.FindGameObjectWithTag("LevelSelectionMenu"));
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.LEVELSELECTIONMENU);
			SingeltonBase<MenuManager>.Instance.StartMenu();

		}
	}
	


	public void OnWatchVideoButtonClick()
	{
		// The reward type is written to shared state before the video is requested.
		CentralVariables.videoAdRewardType = CentralVariables.VideoAdReward.LEVEL_UNLOCK ; 
		SingeltonBase<AdsManager>.Instance.ShowRewardedVideo() ; 
		Destroy(gameObject);
	}
}
