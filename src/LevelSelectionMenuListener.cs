/*
 * Runs the level selection screen for the current episode. UserPrefs.unlockLevelsArrays holds one
 * count of unlocked levels per episode, indexed by episode minus one. Start loads saved progress
 * and enables buttons below that count while locking the rest. It then puts the glow marker on the
 * last unlocked level, moves the container to the page holding it, and animates each level's star
 * fill. Clicking an unlocked level logs analytics and starts gameplay. Clicking the next locked
 * level opens the unlock state.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelSelectionMenuListener : MonoBehaviour 
{
	public Button[] levelButtons;
	public GameObject levelsContainer;
	public Text coins;
	public Image glowImage;
	[Tooltip("Level Container Position")]
	public Vector2[] levelContainterPositions;
	private int arrowCount;
	private float gridMovingFactor;
	public Image[] brightStars;
	private Transform levelsContainerStartingPos;

	/// <summary>
	/// Fill amounts given to a star image for one, two and three earned stars.
	/// </summary>
	float OneStarValue = 0.35f;
	float TwoStarValue = 0.64f;
	float ThreeStarValue = 1.0f;

	void Start ()
	{
		UserPrefs.Load ();
		checkLevelStatus ();
		
		arrowCount = 0;
		gridMovingFactor = 800.0f;
		// Unlock counts are 1-based, so subtracting 1 gives the last unlocked button of the current
		// episode.
		glowImage.transform.position = levelButtons[UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode - 1] -1].transform.position;
		
		setCurrentLevelScreen();
		ApplyStarValues ();
	}
	private void setCurrentLevelScreen()
	{
		AssignPositionToLevelContainer ();
	}
			
	public void  onLevelBtnClick(int levelNumber)
	{
		UserPrefs.currentLevel = levelNumber;

		// Level numbers are 0-based and match button indices directly.
		glowImage.transform.position = levelButtons[UserPrefs.currentLevel].transform.position;
		SingeltonBase<GameManager>.Instance.SetMissionType();
		// A level can be played when its index is below the unlock count. With a count of 4,
		// levels 0 to 3 are playable, and analytics report them as 1 to 4.
		if(UserPrefs.currentLevel < UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode -1])
		{
			SingeltonBase<GAManager>.Instance.LogDesignEvent("Levels:EP" + UserPrefs.currentEpisode + ":Lvl#" + (UserPrefs.currentLevel + 1));
			SingeltonBase<MenuManager>.Instance.SwitchNextMenu();
			SingeltonBase<GAManager>.Instance.LogDesignEvent("LevelSelectionMenu:Level"+(UserPrefs.currentLevel + 1 ));
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.GAMEPLAY);
		}
		else if(levelNumber == UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode -1] )		
		{
			UnlockCurrentLevel();
		}
	}
	
	public void onBackBtnClick()
	{
		SingeltonBase<MenuManager>.Instance.SwitchPreviousMenu();
	}
	public void onStoreBtnClick()
	{
		SingeltonBase<GAManager>.Instance.LogDesignEvent("Levels:CoinsStore");
		Destroy(GameObject.FindGameObjectWithTag("LevelSelectionMenu"));
		Resources.UnloadUnusedAssets();

		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.STORE);
	}
	
	
	void checkLevelStatus()
	{
		for(int i = 0;i < UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode - 1];i++)
		{			
			levelButtons[i].interactable = true;
			// Each button's first child is hidden while the level is unlocked and shown while it
			// is locked.
			levelButtons[i].transform.GetChild(0).gameObject.SetActive (false);

		}
		// This loop runs up to Constants.levelsPerEpisode, so levelButtons must hold at least that
		// many buttons.
		for(int i = UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode - 1]; i < Constants.levelsPerEpisode ;i++)
		{						
			levelButtons[i].interactable = false;
			levelButtons[i].transform.GetChild(0).gameObject.SetActive (true);
			
		}
	}
	
	
	
	
	void UnlockAllLevel()
	{
		if(UserPrefs.totalCoins >= 499)
		{
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.UNLOCKALLLEVELS);
		}
		else 
		{
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.OUTOFCOINS);
		}
	}
	
	void UnlockCurrentLevel()
	{
		
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.LOCKEDLEVELUNLOCK);
	}
	public void UnlockLevelByWatchingVideo()
	{
		// Unlocks one more level in the current episode and saves it. The menu is then destroyed
		// and rebuilt, so Start runs again and reads the new count.
		UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode - 1] = UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode - 1] + 1;
		UserPrefs.Save();
		Destroy(GameObject.FindGameObjectWithTag("LevelSelectionMenu"));
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND,GameManager.GameState.LEVELSELECTIONMENU);
		SingeltonBase<MenuManager>.Instance.StartMenu();
	}

	void ApplyStarValues()
	{
		if (brightStars != null) 
		{
			
			int episode=0;
			
			// Episode 1 reads star column 0 and episode 2 reads column 1. Any other episode also
			// reads column 0.
			if (UserPrefs.currentEpisode == 1)
				episode = 0;
			else if (UserPrefs.currentEpisode == 2)
				episode = 1;

			for (int i = 0; i < brightStars.Length; i++) 
			{

				// Star counts other than 0 to 3 leave that image's fill unchanged.
				if (UserPrefs.LevelsStars [i, episode] == 0) {
					brightStars [i].fillAmount = 0.0f;
				} else if (UserPrefs.LevelsStars [i, episode] == 1) {
					StartCoroutine (FillStarBars (OneStarValue, i));
				} else if (UserPrefs.LevelsStars [i, episode] == 2) {
					StartCoroutine (FillStarBars (TwoStarValue, i));
				} else if (UserPrefs.LevelsStars [i, episode] == 3) {
					StartCoroutine (FillStarBars (ThreeStarValue, i));
				} 
			}
		}
	}

	IEnumerator FillStarBars(float limit, int index)
	{
		while (brightStars [index].fillAmount <= limit) {
			// Each step moves the fill toward the limit by a deltaTime fraction of the remaining
			// gap, every 0.01 seconds, so the fill slows as it nears the limit.
			brightStars [index].fillAmount = Mathf.Lerp (brightStars [index].fillAmount, limit, Time.deltaTime);
			yield  return new WaitForSeconds (0.01F); 

		}
	}

	private void AssignPositionToLevelContainer(){
		int index = 0;
		// Buttons are paged in groups of three by the 0-based index of the last unlocked level.
		// For example, an unlock count of 7 gives level 6, which maps to page 2. Levels above 23
		// keep page 0.
		int level = UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode -1] - 1;
		
		if(level<= 2)
		{
			index = 0;
		}
		else if(level <= 5)
		{
			index = 1;
		}
		else if(level <= 8)
		{
			index = 2;
		}
		else if(level <= 11)
		{
			index = 3;
		}
		else if(level <= 14)
		{
			index = 4;
		}
		else if(level <= 17)
		{
			index = 5;
		}
		else if(level <= 20)
		{
			index = 6;
		}
		else if(level <= 23)
		{
			index = 7;
		}

		// levelContainterPositions needs an entry for each page index from 0 to 7.
		levelsContainer.GetComponent<RectTransform>().anchoredPosition = levelContainterPositions[index];

	}
	
}
