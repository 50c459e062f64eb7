/*
 * Backs the main menu. Start hides the lock images for modes that saved progress allows, and
 * BtnOnClick dispatches on the pressed button's name to start a mode or open a lock popup,
 * settings, social pages or the sharing toggle. Starting a mode sets UserPrefs.currentEpisode,
 * Variables._gameMode and the GameManager VR flag, logs an event, then moves to vehicle selection
 * through GameManager and MenuManager. Massacre and VR both run in MASSACRE mode; they differ in
 * isVREnabled and in which availability flag is saved.
 */
using UnityEngine;
using Google.ProtocolBuffers;
using System;

public class MainMenuListener : MonoBehaviour
{
    public GameObject massacreModeLockImage;
    public GameObject KillModeLockImage;
    public GameObject VRModeLockImage;

    public ITweenMagic facebookTween; 
    public ITweenMagic twitterTween;


    bool sharingToggle;

    void Awake()
    {
        // Resetting the time scale here makes the menu run at normal speed whatever the previous
        // scene left it at.
        Time.timeScale = 1;
    }

    void Start()
    {
        // Episode 1's unlocked-level count gates the modes. A count of 6 or more opens Massacre,
        // as does the saved isMegaKillModeAvailable flag; a count of 8 or more opens Kill Max.
        if (UserPrefs.unlockLevelsArrays[0] >= 6 || UserPrefs.isMegaKillModeAvailable)
        {
            massacreModeLockImage.SetActive(false);
        }
        if (UserPrefs.unlockLevelsArrays[0] >= 8)
        {
            KillModeLockImage.SetActive(false);
        }
        if (Variables.unlockEveryThing || UserPrefs.isVRModeAvailable)
        {
            VRModeLockImage.SetActive(false);
        }
    }

    /// <summary>
    /// The argument must match a button name exactly; unmatched names do nothing.
    /// </summary>
    public void BtnOnClick(string name)
    {
        if (name.Equals("btn_PlayMM"))
        {
            UserPrefs.currentEpisode = 1;
            Variables._gameMode = GameManager.GameMode.CAREER;
            SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:CareerMode");
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.VEHICLESELECTIONMENU);
			SingeltonBase<MenuManager>.Instance.SwitchNextMenu ();
            SingeltonBase<GameManager>.Instance.isVREnabled = false;
        }
        else if (name.Equals("Massacre Mode"))
        {
            SingeltonBase<GameManager>.Instance.isVREnabled = false;
            // Same gate as in Start. When the mode is locked, Variables.currentButtonClick tells
            // the shared popup which mode it was opened for.
            if (UserPrefs.unlockLevelsArrays[0] >= 6 || UserPrefs.isMegaKillModeAvailable)
            {
                UnlockMassacreMode();
            }
            else
            {
                Variables.currentButtonClick = Variables.ButtonClick.MASSACRE_MODE;
                Instantiate(Resources.Load("uGUIMenus/MassacreModePopup"));
            }
        }
        else if(name.Equals("VRMode")) 
        {
            // The lock image's visibility is the gate here, so whatever Start or UnlockAll set
            // decides whether VR opens directly.
            if (VRModeLockImage.activeSelf)
            {
                Variables.currentButtonClick = Variables.ButtonClick.VR_MODE;
                Instantiate(Resources.Load("uGUIMenus/MassacreModePopup"));
            }
            else
            {
                UnlockVRMode();
            }
        }
        else if (name.Equals("Kill Max"))
        {
            SingeltonBase<GameManager>.Instance.isVREnabled = false;
            if (UserPrefs.unlockLevelsArrays[0] >= 8)
            {
                // Kill Max uses episode 2, which selects the second star column in StarsLogic and
                // ShowStars.
                UserPrefs.currentEpisode = 2;
                SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:QuestMode");
                Variables._gameMode = GameManager.GameMode.MaxKill;
                SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.VEHICLESELECTIONMENU);
				SingeltonBase<MenuManager>.Instance.SwitchNextMenu ();
            }
            else
            {
                Instantiate(Resources.Load("uGUIMenus/QuestModePopup"));
            }
        }
        else if (name.Equals("btn_Settings"))
        {
            SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:Settings");
            ShowSettingMenu();
        }
        else if (name.Equals("btn_Facebook"))
        {
            SingeltonBase<GAManager>.Instance.LogDesignEvent("Mainmenu");
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
            SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:Facebook");
            ShowFacebook();
        }
        else if (name.Equals("btn_Twitter"))
        {
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
            SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:Twitter");
            ShowTwitter();
        }
        else if(name.Equals("Sharing"))
        {
            // The toggle starts false, so the two social buttons slide out on odd presses and back
            // on even ones.
            sharingToggle = !sharingToggle;    
            if(sharingToggle)
            {
				facebookTween.PlayForwardUIMovement();
				twitterTween.PlayForwardUIMovement();
            }
            else
            {
                facebookTween.PlayReverseUIMovement();
                twitterTween.PlayReverseUIMovement();
            }                 
        }
       
    }

    

    public void ShowFacebook()
    {
        Application.OpenURL("https://www.facebook.com/ExampleGameStudio");
    }
    public void ShowTwitter()
    {
        Application.OpenURL("https://twitter.com/ExampleGameStudio");
    }
    public void ShowSettingMenu()
    {
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LEVELSETTINGS);
    }

    public void LeaderBoard()
    {
        FindObjectOfType<Config>().signin();
    }

    /// <summary>
    /// Also marks Massacre as available and saves, so later presses pass the gate in Start and
    /// BtnOnClick without the popup.
    /// </summary>
    public void UnlockMassacreMode()
    {
        UserPrefs.currentEpisode = 1;
        SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:Massacre");
        Variables._gameMode = GameManager.GameMode.MASSACRE;
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.VEHICLESELECTIONMENU);
		SingeltonBase<MenuManager>.Instance.SwitchNextMenu ();
        SingeltonBase<GameManager>.Instance.isVREnabled = false;
        UserPrefs.isMegaKillModeAvailable = true;
        UserPrefs.Save();
    }

    /// <summary>
    /// Runs the same MASSACRE mode with isVREnabled true. Before saving, it clears
    /// isMegaKillModeAvailable and sets isVRModeAvailable.
    /// </summary>
    public void UnlockVRMode()
    {
        UserPrefs.currentEpisode = 1;
        SingeltonBase<GAManager>.Instance.LogDesignEvent("MainMenu:VRMode");
        Variables._gameMode = GameManager.GameMode.MASSACRE;
        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.VEHICLESELECTIONMENU);
        SingeltonBase<MenuManager>.Instance.SwitchNextMenu();
        SingeltonBase<GameManager>.Instance.isVREnabled = true;
        UserPrefs.isMegaKillModeAvailable = false;
        UserPrefs.isVRModeAvailable = true;
        UserPrefs.Save();
    }

    /// <summary>
    /// Each call inverts Variables.unlockEveryThing. When turned on, every episode gets
    /// levelsPerEpisode unlocked levels and players from index 1 up are unlocked; when turned off,
    /// each episode drops to one level and those players are relocked. Save then Load refreshes
    /// UserPrefs, and the object tagged MainMenu is destroyed so StartMenu can build it again.
    /// </summary>
    public void UnlockEveryThing()
    {
        Variables.unlockEveryThing = !Variables.unlockEveryThing;
        if (Variables.unlockEveryThing)
        {
            UnlockAll(true, Constants.levelsPerEpisode);
        }
        else
        {
            UnlockAll(false , 1);
        }
        UserPrefs.Save();
        UserPrefs.Load();

        Destroy(GameObject.FindWithTag("MainMenu"));

        SingeltonBase<GameManager>.Instance.ChangeState(GameManager.GameState.MAINMENU);
		SingeltonBase<MenuManager>.Instance.StartMenu ();
    }

    void UnlockAll(bool unlock , int unlockedLevels)
    {
        // Index 0 is skipped, so the first player is never changed here.
        for (int i = 1; i < UserPrefs.playerUnlockArray.Length; i++)
        {
            UserPrefs.playerUnlockArray[i] = unlock;
        }
        for (int i = 0; i < UserPrefs.unlockLevelsArrays.Length; i++)
        {
            UserPrefs.unlockLevelsArrays[i] = unlockedLevels;
        }
        VRModeLockImage.SetActive(!unlock);
    }

   
}
