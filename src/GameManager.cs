/*
 * Holds the game's current and previous screen state and the last sound cue, survives scene loads,
 * and routes state changes to the menu and sound singletons. ChangeState stores the new state,
 * asks SubMenuManager to switch menus, then does per-state bookkeeping such as logging the start
 * of gameplay. The sound overload stores the cue before SoundManager plays it. Purchases go
 * through Store with PurchaseProductResult as the callback, which logs the outcome, saves unlocks
 * through UserPrefs and notifies MenuManager. SetMissionType turns the current mode and level into
 * a level type and mission target in the shared Constants and Variables statics.
 */
using UnityEngine;

public class GameManager : SingeltonBase<GameManager>
{
	/// <summary>
	/// Print writes to the Unity console only while this is ON.
	/// </summary>
	public GameDebug gameLog;

	/// <summary>
	/// Set only by SetGameState, so it always holds the state that the latest game-state change
	/// replaced.
	/// </summary>
	private GameState previousGameState;

	private GameState currentGameState;

	private SoundState currentSoundState;

	private int RateUsCount;

	public bool isVREnabled;

	/// <summary>
	/// Starts true and is cleared by the first transition to MAINMENU.
	/// </summary>
	private bool gameLaunch = true;

	public event StateHandler OnStateChange;

	/// <summary>
	/// Keeps this object alive across scene loads and loads saved preferences before isSound is
	/// read, so music is muted at startup when sound was saved as off.
	/// </summary>
	private void Start()
	{
		DontDestroyOnLoad(this.gameObject);
		Variables.currentDeviceMemorySize = SystemInfo.systemMemorySize;
		UserPrefs.Load();
		GAManager.Instance.LogDesignEvent("GameLaunch:Splash");
		if (!UserPrefs.isSound)
		{
			SoundManager.Instance.MuteMusic();
		}
	}

	public GameState GetCurrentGameState()
	{
		return currentGameState;
	}

	public GameState GetPreviousGameState()
	{
		return previousGameState;
	}

	public SoundState GetSoundState()
	{
		return currentSoundState;
	}

	/// <summary>
	/// Moves the current state into previous before storing the new one, so calling twice with the
	/// same state makes both values equal.
	/// </summary>
	private void SetGameState(GameState state)
	{
		previousGameState = currentGameState;
		currentGameState = state;
	}

	private void SetSoundState(SoundState state)
	{
		currentSoundState = state;
	}

	private void InstRateUs()
	{
		Object.Instantiate(Resources.Load("uGUIMenus/RateUsConfirmation"));
	}

	/// <summary>
	/// The state is stored before SwitchMenu runs, so menu code that calls GetCurrentGameState or
	/// GetPreviousGameState during the switch already sees the new pair.
	/// </summary>
	public void ChangeState(GameState state)
	{
		SetGameState(state);
		SubMenuManager.Instance.SwitchMenu(state);
		switch (currentGameState)
		{
		case GameState.LEVELCOMPLETE:
			break;
		case GameState.CRASHED:
			break;
		case GameState.PAUSED:
			break;
		case GameState.MAINMENU:
			// Clears the flag on the first entry to the main menu, or on any entry from player
			// selection, the pause menu or gameplay; every other path leaves it unchanged.
			if (SingeltonBase<GameManager>.Instance.GetPreviousGameState() == GameState.PLAYERSELECTIONMENU || SingeltonBase<GameManager>.Instance.GetPreviousGameState() == GameState.PAUSEMENU || gameLaunch || SingeltonBase<GameManager>.Instance.GetPreviousGameState() == GameState.GAMEPLAY)
			{
				gameLaunch = false;
			}
			break;
		case GameState.GAMEPLAY:
			RateUsCount++;
			GAManager.Instance.LogDesignEvent("PlayArea:Start");
			break;
		case GameState.INTRO:
			break;
		}
	}

	/// <summary>
	/// Stores the cue before PlaySound runs, so SoundManager can read it through GetSoundState.
	/// </summary>
	public void ChangeState(SoundState soundState)
	{
		SetSoundState(soundState);
		SoundManager.Instance.PlaySound();
	}

	/// <summary>
	/// Sound is set first and game state second, so the cue is already in place when the menu
	/// switch happens.
	/// </summary>
	public void ChangeState(SoundState soundState, GameState gameState)
	{
		ChangeState(soundState);
		ChangeState(gameState);
	}

	/// <summary>
	/// The outcome comes back through PurchaseProductResult, which is passed to Store as the
	/// callback.
	/// </summary>
	public void PurchasePackage(string package)
	{
		GAManager.Instance.LogDesignEvent("Store:IAP:Try:" + GetPackagePrice(package));
		Store.Purchase(package, PurchaseProductResult);
	}

	public void Restore()
	{
	}

	/// <summary>
	/// Both coin methods save at once, and neither applies a bound, so SubtractCoins can take the
	/// total below zero.
	/// </summary>
	public void AddCoins(int coins)
	{
		UserPrefs.totalCoins += coins;
		UserPrefs.Save();
	}

	public void SubtractCoins(int coins)
	{
		UserPrefs.totalCoins -= coins;
		UserPrefs.Save();
	}

	/// <summary>
	/// Only a successful result changes anything. Ads are turned off for every purchased package,
	/// and the unlock-all package also marks every player slot unlocked and saves. A failure is
	/// only logged, and MenuManager is told about success only.
	/// </summary>
	public void PurchaseProductResult(string package, bool result, string purchaseData, string signature)
	{
		LogGAEvent(package, result, purchaseData, signature);
		if (result)
		{
			GAManager.Instance.LogDesignEvent("Shop:IAP:Success");
			UserPrefs.isIgnoreAds = true;
			SoundManager.Instance.PlaySound();
			if (package == "com.brilaro.wild.crocodile.sim.unlockall")
			{
				for (int i = 0; i < UserPrefs.playerUnlockArray.Length; i++)
				{
					UserPrefs.playerUnlockArray[i] = true;
				}
				UserPrefs.Save();
			}
			MenuManager.Instance.PurchaseProductResult(package, result);
		}
	}

	/// <summary>
	/// A success is sent as a business event with its receipt data; a failure is sent as a design
	/// event.
	/// </summary>
	private void LogGAEvent(string package, bool result, string purchaseData, string signature)
	{
		if (result)
		{
			GAManager.Instance.LogBusinessEvent(GetPackagePrice(package), "UnlockAll", package, purchaseData, signature);
		}
		else
		{
			GAManager.Instance.LogDesignEvent("Store:IAP:Fail:" + GetPackagePrice(package));
		}
	}

	private int GetPackagePrice(string package)
	{
		return 0;
	}

	/// <summary>
	/// Checks gameLog first, so with OFF nothing is written whatever the type.
	/// </summary>
	public void Print(string text, DebugType type)
	{
		if (gameLog.Equals(GameDebug.ON))
		{
			switch (type)
			{
			case DebugType.LOG:
				Debug.Log(text);
				break;
			case DebugType.ERROR:
				Debug.LogError(text);
				break;
			case DebugType.WARNING:
				Debug.LogWarning(text);
				break;
			}
		}
	}

	/// <summary>
	/// Example: CAREER at level 7 in episode 2 gives ANIMAL_KILLING and a target of
	/// Constants.totalFoodPerLevel[1, 7], while level 24 falls through to BOAT_DESTRUCTION.
	/// MASSACRE sets the target to zero and leaves the level type as it was.
	/// </summary>
	public void SetMissionType()
	{
		// For MaxKill, the chain below repeats this classification and also assigns
		// BOAT_DESTRUCTION to levels that this block leaves unmatched.
		if (Variables._gameMode.Equals(GameMode.MaxKill))
		{
			if (UserPrefs.currentLevel == 0 || UserPrefs.currentLevel == 1 || UserPrefs.currentLevel == 2 || UserPrefs.currentLevel == 3 || UserPrefs.currentLevel == 4 || UserPrefs.currentLevel == 5 || UserPrefs.currentLevel == 9 || UserPrefs.currentLevel == 11 || UserPrefs.currentLevel == 13 || UserPrefs.currentLevel == 15 || UserPrefs.currentLevel == 16 || UserPrefs.currentLevel == 17 || UserPrefs.currentLevel == 18 || UserPrefs.currentLevel == 21 || UserPrefs.currentLevel == 22 || UserPrefs.currentLevel == 23)
			{
				Constants.currentLevelType = Constants.LevelType.HUMAN_KILLING;
			}
			else if (UserPrefs.currentLevel == 6 || UserPrefs.currentLevel == 7 || UserPrefs.currentLevel == 8 || UserPrefs.currentLevel == 10 || UserPrefs.currentLevel == 12 || UserPrefs.currentLevel == 14 || UserPrefs.currentLevel == 20 || UserPrefs.currentLevel == 19)
			{
				Constants.currentLevelType = Constants.LevelType.ANIMAL_KILLING;
			}
		}
		if (Variables._gameMode.Equals(GameMode.MASSACRE))
		{
			Variables.currentMissionCount = 0;
			return;
		}
		else if (UserPrefs.currentLevel == 0 || UserPrefs.currentLevel == 1 || UserPrefs.currentLevel == 2 || UserPrefs.currentLevel == 3 || UserPrefs.currentLevel == 4 || UserPrefs.currentLevel == 5 || UserPrefs.currentLevel == 9 || UserPrefs.currentLevel == 11 || UserPrefs.currentLevel == 13 || UserPrefs.currentLevel == 15 || UserPrefs.currentLevel == 16 || UserPrefs.currentLevel == 17 || UserPrefs.currentLevel == 18 || UserPrefs.currentLevel == 21 || UserPrefs.currentLevel == 22 || UserPrefs.currentLevel == 23)
		{
			Constants.currentLevelType = Constants.LevelType.HUMAN_KILLING;
		}
		else if (UserPrefs.currentLevel == 6 || UserPrefs.currentLevel == 7 || UserPrefs.currentLevel == 8 || UserPrefs.currentLevel == 10 || UserPrefs.currentLevel == 12 || UserPrefs.currentLevel == 14 || UserPrefs.currentLevel == 20 || UserPrefs.currentLevel == 19)
		{
			Constants.currentLevelType = Constants.LevelType.ANIMAL_KILLING;
		}
		else
		{
			Constants.currentLevelType = Constants.LevelType.BOAT_DESTRUCTION;
		}
		// The row index is currentEpisode minus one, so episode 1 reads row 0 and currentEpisode
		// must be at least 1.
		Variables.currentMissionCount = Constants.totalFoodPerLevel[UserPrefs.currentEpisode - 1, UserPrefs.currentLevel];
	}

	public enum DebugType
	{
		LOG,
		ERROR,
		WARNING
	}

	public enum GameDebug
	{
		ON,
		OFF
	}

	public enum GameMode
	{
		CAREER,
		MASSACRE,
		MaxKill
	}

	public enum GameState
	{
		INTRO,
		MAINMENU,
		EPISODEMENU,
		LEVELSELECTIONMENU,
		VEHICLESELECTIONMENU,
		CRASHED,
		PAUSED,
		GAMEPLAY,
		RATEUS,
		OUTOFCOINS,
		STORE,
		LEVELCOMPLETE,
		LEVELFAIL,
		LEVELSKIP,
		LEVELSETTINGS,
		PAUSEMENU,
		THANKYOU,
		EPISODEUNLOCK,
		LOADING,
		UNLOCKALLLEVELS,
		LOCKEDLEVELUNLOCK,
		DOOROPENED,
		TUTORIAL,
		ATTACKINSTRUCTIONS,
		EVOLVEMENU,
		FAMILYMENU,
		PLAYERSELECTIONMENU,
		BUYMOREHINTS
	}

	public enum SoundState
	{
		BUTTONCLICKSOUND,
		MUTESOUND,
		UNMUTESOUND,
		MENUSOUND,
		LEVELCOMPLETIONSOUND,
		PLAYERATTACKSOUND,
		PLAYERRUNSOUND,
		WATERSPLASHSOUND,
		MUTEMUSIC,
		UNMUTEMUSIC,
		HITSOUND,
		GAMEPLAYSOUND,
		SCREAMSOUND,
		LEVELFAIL,
		GRABEATSOUND,
		BIRDFLEW,
		NONE
	}

	public delegate void StateHandler(GameState state);
}
