/*
 * Drives the level-complete screen. Start branches on the current game mode to lay out the
 * buttons, award and show stars, advance the saved unlock count for the episode, log an analytics
 * event and, when isQuestMode is set, fill the competitor scoreboard. Each button handler unmutes
 * music if sound is on, puts Time.timeScale back to 1 and asks for an end-of-level ad before
 * changing the GameManager state and loading a scene. Star display goes through PlayStarSounds,
 * which starts a coroutine that plays one sound per star. Progress is read from and written to the
 * static UserPrefs fields.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelCompleteListener : MonoBehaviour
{
    /// <summary>
    /// Found by name in Start. onNextBtnClick and onCloseBtnClick read its PauseResume component,
    /// so those handlers depend on Start having run.
    /// </summary>
    GameObject manager;
    public Button btnNext;

    /// <summary>
    /// These are moved into one row at y about -229 whenever the Next button is hidden or disabled,
    /// which happens in Massacre mode or on the last level.
    /// </summary>
    public RectTransform btnHome;
    public RectTransform btnRestart;

    public RectTransform btnHomeVRTimer;
    public RectTransform btnRestartVRTimer;

    public GameObject btnLeaderboard;
    public GameObject levelCompleteTitle;
    public Text megaKillsText;

    /// <summary>
    /// Set in the Inspector. Together with a LeaderBoardPanel it turns on the scoreboard in
    /// ShowQuestStats, which also reads ComSystem.
    /// </summary>
    public bool isQuestMode;
    public GameObject LeaderBoardPanel;
    /// <summary>
    /// Looked up on the object tagged Manager only when the mode is MaxKill. The scoreboard methods
    /// read its competitor list, required score and per-level competitor counts.
    /// </summary>
    CompetitionSystem ComSystem;

    /// <summary>
    /// Enabled cumulatively: a rating of n turns on Star1 up to Star n.
    /// </summary>
    public GameObject Star1, Star2, Star3;

    void Start()
    {
        if (Variables._gameMode.Equals(GameManager.GameMode.MaxKill))
        {
            ComSystem = GameObject.FindWithTag("Manager").GetComponent<CompetitionSystem>();
        }
        if (Variables._gameMode.Equals(GameManager.GameMode.MASSACRE))
        {
            btnNext.gameObject.SetActive(false);
            levelCompleteTitle.SetActive(false);

            // The Massacre score is the mission count times 150, so 7 missions give 1050 kill
            // points. It is saved before StarsForMassacreMode reads it.
            UserPrefs.leaderboardKills = Variables.currentMissionCount * 150;
            UserPrefs.Save();
            StarsForMassacreMode();
            // With Next hidden, Home and Restart are moved to share the row.
            btnHome.anchoredPosition = new Vector2(-138, -229f);
            btnRestart.anchoredPosition = new Vector2(143, -229f);
            if (SingeltonBase<GameManager>.Instance.isVREnabled)
            {
                megaKillsText.text = "Completed\nVR Mode\n Kill Points=" + UserPrefs.leaderboardKills;
            }
            else
            {
                megaKillsText.text = "Mega\n Kill Points=" + UserPrefs.leaderboardKills;
            }
        }
        else
        {
            btnNext.gameObject.SetActive(true);
        }
        // Only MaxKill and Career use time-based stars. ShowStars has StarsLogic compute and store
        // the rating before reading it back.
        if (Variables._gameMode.Equals(GameManager.GameMode.MaxKill) || Variables._gameMode.Equals(GameManager.GameMode.CAREER))
        {
            ShowStars();
        }

        manager = GameObject.Find("Manager");

        // Per episode (currentEpisode is 1-based), the array holds a count of unlocked levels. The
        // count grows by one only when this level is the highest one unlocked (count equals level
        // index + 1) and the index is below 23. For example, with count 5 and currentLevel 4 the
        // count becomes 6, while replaying level 2 leaves it at 5.
        if (UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode - 1] == (UserPrefs.currentLevel + 1) && UserPrefs.currentLevel < 23)
        {
            UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode - 1]++;
        }

        UserPrefs.Save();

        if (Variables._gameMode.Equals(GameManager.GameMode.MaxKill))
        {
            // Event names carry a 1-based level number, hence currentLevel + 1.
            SingeltonBase<GAManager>.Instance.LogDesignEvent("Gameplay:QuestMode:LevelComplete" + (UserPrefs.currentLevel+1));
        }
        else if (Variables._gameMode.Equals(GameManager.GameMode.CAREER))
        {
            SingeltonBase<GAManager>.Instance.LogDesignEvent("Gameplay:CareerMode:LevelComplete" + (UserPrefs.currentLevel + 1));
        }
        else if (Variables._gameMode.Equals(GameManager.GameMode.MASSACRE))
        {
            if (SingeltonBase<GameManager>.Instance.isVREnabled)
            {
                SingeltonBase<GAManager>.Instance.LogDesignEvent("Gameplay:VRMode:LevelComplete");
            }
            else
            {
                SingeltonBase<GAManager>.Instance.LogDesignEvent("Gameplay:MassacreMode:LevelComplete");
            }
        }

        // Index 23 is treated as the last level: Next is made invisible and unclickable, and Home
        // and Restart are moved into the row.
        if (UserPrefs.currentLevel == 23)
        {
            btnNext.GetComponent<Image>().enabled = false;
            btnNext.interactable = false;
            btnHome.anchoredPosition = new Vector2(-138, -229f);
            btnRestart.anchoredPosition = new Vector2(143, -227f);
        }
        // Music is muted while effects are kept. Each button handler unmutes it again under the
        // same isSound check.
        if (UserPrefs.isSound)
        {
            SingeltonBase<SoundManager>.Instance.muteMusicExceptEffectSource();
        }

        // Runs last, after ComSystem has been looked up at the top of Start.
        ShowQuestStats();
    }

    /// <summary>
    /// Time scale is reset to 1 so the next scene does not start paused. The ad request comes
    /// before the state change and the scene load.
    /// </summary>
    public void onHomeBtnClick()
    {
        if (UserPrefs.isSound)
        {
            SingeltonBase<SoundManager>.Instance.UnMuteMusic();
        }

        Time.timeScale = 1;
        SingeltonBase<AdsManager>.Instance.ShowAdOnLevelEnd();
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
        Application.LoadLevel("MenuScene");
    }

    /// <summary>
    /// Reloads through MenuManager.LoadScene with a 1-second argument, after SetMissionType and a
    /// LOADING state. currentLevel is left unchanged.
    /// </summary>
    public void onRetryBtnClick()
    {
        if (UserPrefs.isSound)
        {
            SingeltonBase<SoundManager>.Instance.UnMuteMusic();
        }
        Time.timeScale = 1;
        SingeltonBase<AdsManager>.Instance.ShowAdOnLevelEnd();
        SingeltonBase<GameManager>.Instance.SetMissionType();
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LOADING);
		StartCoroutine (SingeltonBase<MenuManager>.Instance.LoadScene(1f));
    }

    /// <summary>
    /// Resumes the game through PauseResume, spawns the Loading prefab from Resources, then hands
    /// off to NextLevel, which picks the target level.
    /// </summary>
    public void onNextBtnClick()
    {
        if (UserPrefs.isSound)
        {
            SingeltonBase<SoundManager>.Instance.UnMuteMusic();
        }

        manager.GetComponent<PauseResume>().resumeGame();
        Time.timeScale = 1;
        SingeltonBase<AdsManager>.Instance.ShowAdOnLevelEnd();
        Instantiate(Resources.Load("uGUIMenus/Loading"));
        NextLevel();
    }

    /// <summary>
    /// Only unmutes, resumes and resets the time scale; the scene is not changed.
    /// </summary>
    public void onCloseBtnClick()
    {
        if (UserPrefs.isSound)
        {
            SingeltonBase<SoundManager>.Instance.UnMuteMusic();
        }

        manager.GetComponent<PauseResume>().resumeGame();
        Time.timeScale = 1;
    }

    /// <summary>
    /// When the finished level is the last of its episode (currentLevel + 1 &gt;=
    /// levelsPerEpisode), play goes to level 0 with the next episode flagged unlocked, if another
    /// episode exists; otherwise the player is sent to the main menu. In the normal case
    /// currentLevel advances by one, capped at 23, before gameplay loads.
    /// </summary>
    void NextLevel()
    {
        if ((UserPrefs.currentLevel + 1) >= Constants.levelsPerEpisode)
        {
			// As a 1-based number, currentEpisode is also the 0-based index of the following
			// episode, so it indexes episodeUnlockArray directly. The bound comes from the length
			// of unlockLevelsArrays.
			if (UserPrefs.currentEpisode < UserPrefs.unlockLevelsArrays.Length)
            {
				UserPrefs.episodeUnlockArray[UserPrefs.currentEpisode] = true;
				UserPrefs.currentLevel=0;
				UserPrefs.Save();

                SingeltonBase<GameManager>.Instance.SetMissionType();
                Resources.UnloadUnusedAssets();
                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
				StartCoroutine(SingeltonBase<MenuManager>.Instance.LoadScene(0f));
            }
            else
            {
                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
				Application.LoadLevel("MenuScene");
            }
        }
        else
        {
            if (UserPrefs.currentLevel < 23)
                UserPrefs.currentLevel++;

            SingeltonBase<GameManager>.Instance.SetMissionType();
            Resources.UnloadUnusedAssets();
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
			StartCoroutine(SingeltonBase<MenuManager>.Instance.LoadScene(0f));
        }
    }

    /// <summary>
    /// Advances one level, capped at 23. If MenuManager reports a vehicle menu, it returns to the
    /// menu scene at vehicle selection; otherwise it loads gameplay directly.
    /// </summary>
    void LevelOfNextEp()
    {
        if (UserPrefs.currentLevel < 23)
            UserPrefs.currentLevel++;
        if (SingeltonBase<MenuManager>.Instance.isVehicleMenuPresent)
        {
			SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.VEHICLESELECTIONMENU);
			Application.LoadLevel("MenuScene");
        }
        else
        {
            Resources.UnloadUnusedAssets();
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
            StartCoroutine(SingeltonBase<MenuManager>.Instance.LoadScene(0f));
        }
    }

    /// <summary>
    /// Once currentLevel reaches levelsPerEpisode and a later episode exists, it flags that episode
    /// unlocked, sets the current episode's count to 6 and the next one's to 1, then saves.
    /// </summary>
    void UnlockNextEpisode()
    {
        if (UserPrefs.currentLevel >= Constants.levelsPerEpisode)
        {
            Debug.Log("Next Episode Unlocked");
            if (UserPrefs.currentEpisode < UserPrefs.unlockLevelsArrays.Length)
            {
                UserPrefs.episodeUnlockArray[UserPrefs.currentEpisode] = true;
                UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode - 1] = 6;
                UserPrefs.unlockLevelsArrays[UserPrefs.currentEpisode] = 1;
                UserPrefs.Save();
            }

        }
    }

    public void LeaderBoard()
    {
        FindObjectOfType<Config>().signin();
    }

    /// <summary>
    /// Child 0 of the panel is always shown. Children 1 to 3 are shown for as many competitors as
    /// CompetitorInEachLevel lists for this level, capped at three: a count of 5 shows children
    /// 1–3, and a count of 2 shows children 1–2.
    /// </summary>
    void ShowQuestStats()
    {
        if (isQuestMode && LeaderBoardPanel)
        {
            LeaderBoardPanel.transform.GetChild(0).gameObject.SetActive(true);
            for (int i = 1; i < ComSystem.CompetitorInEachLevel[UserPrefs.currentLevel] + 1; i++)
            {
                if (i <= 3)
                {
                    LeaderBoardPanel.transform.GetChild(i).gameObject.SetActive(true);
                }
            }
            UpdateScoreCard();
        }
    }

    /// <summary>
    /// Walks AllCompetitors in order and writes position, name and "score/required" into panel
    /// child j. A competitor who reached requiredScore has its row moved to sibling index 0.
    /// GetChild indexes by sibling order, so later rows are looked up in the new order. UpdateStats
    /// runs after each row to renumber and recolour every row.
    /// </summary>
    void UpdateScoreCard()
    {
        int j = 0;
        foreach (CompetitionSystem.PlayerSystem cp in ComSystem.AllCompetitors)
        {
            // This Position text is later overwritten by UpdateStats with a "#" prefix.
            LeaderBoardPanel.transform.GetChild(j).FindChild("Position").GetComponent<Text>().text = (LeaderBoardPanel.transform.GetChild(j).GetSiblingIndex() + 1).ToString();
            LeaderBoardPanel.transform.GetChild(j).FindChild("Name").GetComponent<Text>().text = cp.Player.name;
            LeaderBoardPanel.transform.GetChild(j).FindChild("Kills").GetComponent<Text>().text = cp.Score.ToString() + "/" + ComSystem.requiredScore;
            if (cp.Score >= ComSystem.requiredScore)
            {
                LeaderBoardPanel.transform.GetChild(j).SetSiblingIndex(0);
            }
            j++;
            UpdateStats();
        }
    }

    /// <summary>
    /// Numbers every row from its sibling index (index 0 shows #1), colours the top row green and
    /// the rest white.
    /// </summary>
    void UpdateStats()
    {
        for (int i = 0; i < LeaderBoardPanel.transform.childCount; i++)
        {
            LeaderBoardPanel.transform.GetChild(i).FindChild("Position").GetComponent<Text>().text = "#" + (LeaderBoardPanel.transform.GetChild(i).GetSiblingIndex() + 1).ToString();
            if (LeaderBoardPanel.transform.GetChild(i).GetSiblingIndex() == 0)
            {
                LeaderBoardPanel.transform.GetChild(i).FindChild("Position").GetComponent<Text>().color = Color.green;
                LeaderBoardPanel.transform.GetChild(i).FindChild("Name").GetComponent<Text>().color = Color.green;
                LeaderBoardPanel.transform.GetChild(i).FindChild("Kills").GetComponent<Text>().color = Color.green;
            }
            else
            {
                LeaderBoardPanel.transform.GetChild(i).FindChild("Position").GetComponent<Text>().color = Color.white;
                LeaderBoardPanel.transform.GetChild(i).FindChild("Name").GetComponent<Text>().color = Color.white;
                LeaderBoardPanel.transform.GetChild(i).FindChild("Kills").GetComponent<Text>().color = Color.white;

            }

        }
    }

	/// <summary>
	/// AssignStars must run first, because it writes this level's rating into
	/// UserPrefs.LevelsStars, which is read back below. Column 0 is episode 1 and column 1 is
	/// episode 2; any other episode falls back to column 0. A stored 0 shows no stars and plays no
	/// sound.
	/// </summary>
	void ShowStars()
	{
		GameObject.FindWithTag ("Manager").GetComponent<StarsLogic>().AssignStars();
		int modeNo=0;
		if(UserPrefs.currentEpisode==1)
			modeNo=0;
		else if(UserPrefs.currentEpisode==2)
			modeNo=1;

		if (UserPrefs.LevelsStars [UserPrefs.currentLevel, modeNo] == 1)
        {
			Star1.SetActive (true);
            PlayStarSounds(1);
        }

		if (UserPrefs.LevelsStars [UserPrefs.currentLevel, modeNo] == 2) {
			Star1.SetActive (true);
			Star2.SetActive (true);
            PlayStarSounds(2);
		}

		if (UserPrefs.LevelsStars [UserPrefs.currentLevel, modeNo] == 3) {
			Star1.SetActive (true);
			Star2.SetActive (true);
			Star3.SetActive (true);
            PlayStarSounds(3);
		}
	}

	/// <summary>
	/// 1000 or more kill points give three stars, 500 to 999 give two, and anything less gives one.
	/// At 150 per mission, 4 missions (600) earn two stars and 7 missions (1050) earn three.
	/// </summary>
	void StarsForMassacreMode()
	{
		if (UserPrefs.leaderboardKills >= 1000)
        {
			Star1.SetActive (true);
			Star2.SetActive (true);
			Star3.SetActive (true);
            PlayStarSounds(3);
		}
        else if (UserPrefs.leaderboardKills >= 500 && UserPrefs.leaderboardKills < 1000)
        {
            Star1.SetActive(true);
            Star2.SetActive(true);
            PlayStarSounds(2);
        }
        else
        {
            Star1.SetActive(true);
            PlayStarSounds(1);
        }
	}

    /// <summary>
    /// The time scale is forced to 1 because WaitForSeconds in the coroutine counts scaled time and
    /// would never finish at scale 0.
    /// </summary>
    void PlayStarSounds(int numberOfStars)
    {
        Time.timeScale = 1;
        StartCoroutine(PlayStarSoundsCoroutine(numberOfStars));
    }
    /// <summary>
    /// The first sound plays after 0.5 s, then one more every second. It stops after one sound for
    /// 1 and after two for 2; any other value gives three.
    /// </summary>
    IEnumerator PlayStarSoundsCoroutine(int numberOfStars)
    {
        yield return new WaitForSeconds(0.5f);
        SingeltonBase<SoundManager>.Instance.PlayStarSound();
        yield return new WaitForSeconds(1f);
        if (numberOfStars == 1)
        {
            yield break;
        }
        SingeltonBase<SoundManager>.Instance.PlayStarSound();
        yield return new WaitForSeconds(1f);
        if (numberOfStars == 2)
        {
            yield break;
        }
        SingeltonBase<SoundManager>.Instance.PlayStarSound();
        yield return new WaitForSeconds(1f);
    }
}
