/*
 * Swaps pop-up menus in response to GameManager state changes. SwitchMenu first destroys the
 * pop-up of the previous state, found by tag, and then instantiates the prefab for the new state
 * from Resources/uGUIMenus. Level-complete and level-fail screens are also paired with an
 * end-of-level ad, and opening the store is logged. Each prefab must carry the tag that
 * DestoryPreviousMenu searches for, or it stays on screen.
 */
using UnityEngine;

public class SubMenuManager : SingeltonBase<SubMenuManager> {

	public Transform VrCamera;

	// Use this for initialization
	void Start () {
	
	}

	public void SwitchMenu(GameManager.GameState currentGameState)
	{
		// Clearing the previous pop-up before creating the new one keeps only one overlay open at
		// a time.
		DestoryPreviousMenu(SingeltonBase<GameManager>.Instance.GetPreviousGameState());

		switch(currentGameState)
		{
		// Level complete and fail open their result screen beside the level-end ad.
		case GameManager.GameState.LEVELCOMPLETE:
			Instantiate(Resources.Load("uGUIMenus/LevelComplete"));
			SingeltonBase<AdsManager>.Instance.ShowLevelEndOrCategoryAd();
			
			break;
		case GameManager.GameState.LEVELFAIL:
			Instantiate(Resources.Load("uGUIMenus/LevelFail"));
			SingeltonBase<AdsManager>.Instance.ShowLevelEndOrCategoryAdOnFail();
			break;
		case GameManager.GameState.CRASHED:
			Instantiate(Resources.Load("uGUIMenus/LevelCrash"));
			break;
		case GameManager.GameState.LEVELSKIP:
			Instantiate(Resources.Load("uGUIMenus/LevelSkip"));
			break;
		case GameManager.GameState.OUTOFCOINS:
			Instantiate(Resources.Load("uGUIMenus/LevelOutOfCoins"));
			break;
		case GameManager.GameState.RATEUS:
			// The rate-us prompt appears only while the saved isRatesUS flag is false.
			if(!UserPrefs.isRatesUS)
			{
				Instantiate(Resources.Load("uGUIMenus/RateUsConfirmation"));
			}
			break;
		case GameManager.GameState.LEVELSETTINGS:
			Instantiate(Resources.Load("uGUIMenus/LevelSettings"));
			break;
		case GameManager.GameState.PAUSEMENU:
			Instantiate(Resources.Load("uGUIMenus/PauseMenu"));
			break;
		case GameManager.GameState.THANKYOU:
			
			Instantiate(Resources.Load("uGUIMenus/LevelThankyou"));
			break;
		case GameManager.GameState.EPISODEUNLOCK:
			
			Instantiate(Resources.Load("uGUIMenus/LevelUnlockEpisode"));
			break;
		case GameManager.GameState.STORE:
			 // Coming from THANKYOU, no store menu is created, but the store-open event is still
			 // logged.
			 if(SingeltonBase<GameManager>.Instance.GetPreviousGameState() != GameManager.GameState.THANKYOU)
			 {
			 	Instantiate(Resources.Load("uGUIMenus/StoreMenu"));
			 }
			SingeltonBase<GAManager>.Instance.LogDesignEvent("Store:Open");
			break;
		// GAMEPLAY and BUYMOREHINTS only close the previous pop-up and open nothing new.
		case GameManager.GameState.GAMEPLAY:
			break;
		case GameManager.GameState.UNLOCKALLLEVELS:
			Instantiate(Resources.Load("uGUIMenus/UnlockAllLevels"));
			break;
		case GameManager.GameState.LOCKEDLEVELUNLOCK:
			Instantiate(Resources.Load("uGUIMenus/LockedLevelSkip"));
			break;
		case GameManager.GameState.PAUSED:
			Instantiate(Resources.Load("uGUIMenus/ParkingAchieved"));
			break;
		case GameManager.GameState.TUTORIAL:
			// If an attack instruction already exists, no second copy is created. The state
			// switches straight to gameplay through GameManager, which comes back into this
			// manager.
			if (GameObject.FindWithTag ("AttackInstruction") == null)
			{
				Instantiate (Resources.Load ("uGUIMenus/AttackInstruction"));
				
			}
			else {
				SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
			}
			break;
		case GameManager.GameState.ATTACKINSTRUCTIONS:
			Instantiate(Resources.Load("uGUIMenus/AttackInstruction"));
			break;
		case GameManager.GameState.BUYMOREHINTS:
			break;

		
		}
	}


	public void DestoryPreviousMenu(GameManager.GameState previousGameState)
	{
		switch(previousGameState)
		{
		// LEVELCOMPLETE, RATEUS and any unlisted previous state, such as LEVELFAIL or TUTORIAL,
		// leave their pop-up in place.
		case GameManager.GameState.LEVELCOMPLETE:
			break;
		case GameManager.GameState.CRASHED:
			GameObject crashObj = GameObject.FindWithTag("LevelCrash");
			if(crashObj != null)
			Destroy (crashObj);
			break;
		case GameManager.GameState.LEVELSKIP:

			GameObject levelSkipObj = GameObject.FindWithTag("LevelSkip");
			if(levelSkipObj != null)
			Destroy (levelSkipObj);
			break;
		case GameManager.GameState.OUTOFCOINS:

			GameObject outOfCoinsObj = GameObject.FindWithTag("LevelOutOfCoins");
			if(outOfCoinsObj != null)
			Destroy (outOfCoinsObj);
			break;
		case GameManager.GameState.RATEUS:
			break;
		case GameManager.GameState.LEVELSETTINGS:
			GameObject settingPop = GameObject.FindWithTag("LevelSettings");
			if(settingPop != null)
			Destroy (settingPop);
			break;
		case GameManager.GameState.PAUSEMENU:
			// The pause menu pop-up is looked up by the tag LevelExit.
			GameObject pauseMenu = GameObject.FindWithTag("LevelExit");
			if(pauseMenu != null)
			Destroy (pauseMenu);
			break;
		case GameManager.GameState.THANKYOU:
			GameObject thankyoupopup = GameObject.FindWithTag("LevelThankyou");
			if(thankyoupopup != null)
			Destroy (thankyoupopup);
			break;
		case GameManager.GameState.EPISODEUNLOCK:
			GameObject unlockPopUp = GameObject.FindWithTag("LevelUnlockEpisode");
			if(unlockPopUp != null)
			Destroy (unlockPopUp);
			break;
		case GameManager.GameState.STORE:
			GameObject storemenu = GameObject.FindWithTag("StoreMenu");
			if(storemenu != null)
			Destroy (storemenu);
			break;
		case GameManager.GameState.UNLOCKALLLEVELS:
			GameObject unlockAllLevels = GameObject.FindWithTag("UnlockAllLevels");
			Destroy(unlockAllLevels);
			break;
		case GameManager.GameState.LOCKEDLEVELUNLOCK:
			GameObject lockLevelPopUp = GameObject.FindWithTag("LockedLevelSkip");
			Destroy(lockLevelPopUp);
			break;
		
		}
	}

	public void EnableBackground()
	{
		
	}

	}
