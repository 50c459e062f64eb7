/*
 * Drives the menu scene through Harness, pressing buttons by name and checking the objects, saved
 * prefs and log lines that each press leaves. Each test seeds only the progress it needs, such as
 * unlocked level counts, coins or skin flags. Some tests restart mid-way to compare a locked case
 * with an unlocked one. Helpers read a button's lock, fire a rewarded video of a chosen kind and
 * read the worn skin's material name. Static flags such as Store.AnswersPaid are shared between
 * tests, so a test that sets one puts it back.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The menus, from the start through their buttons, and the rules they rest on.
/// </summary>
public class MenuTests
{
	static GameObject Find(string name)
	{
		return Program.Find(name);
	}

	/// <summary>
	/// A button counts as locked while its first child object is active.
	/// </summary>
	static bool Locked(string button)
	{
		return Find(button).transform.GetChild(0).gameObject.activeSelf;
	}

	/// <summary>
	/// The reward type is set before the video is shown, and one frame then lets the reward take
	/// effect.
	/// </summary>
	static void Reward(CentralVariables.VideoAdReward type)
	{
		CentralVariables.videoAdRewardType = type;
		AdsManager.Instance.ShowRewardedVideo();
		Engine.Frame();
	}

	/// <summary>
	/// Reads the material name of the renderer under the object tagged Player, which tells which
	/// skin is worn.
	/// </summary>
	static string Skin()
	{
		return GameObject.FindWithTag("Player").GetComponentInChildren<SkinnedMeshRenderer>().material.name;
	}

	[Fact]
	public void LaunchOpensMainMenuWithMusicAndLocksByProgress()
	{
		Harness.Start();
		// With fresh progress, the splash design event and the menu music are logged, and all
		// three mode buttons are locked.
		Assert.True(Harness.Logged("design event: GameLaunch:Splash"));
		Assert.True(Harness.Logged("sound: menuBGSound"));
		Assert.True(Locked("Massacre Mode") && Locked("Kill Max") && Locked("VRMode"));
		// Switching the sound state to gameplay changes the logged music track.
		SoundManager.Instance.setGameLevelSounds(GameManager.SoundState.GAMEPLAYSOUND);
		Assert.True(Harness.Logged("sound: gamePlayBGSound"));

		// Eight unlocked levels open both Massacre and Kill Max, and the VR flag opens VR. With
		// sound off, the menu music is logged as muted.
		Harness.Start(() =>
		{
			UserPrefs.unlockLevelsArrays[0] = 8;
			UserPrefs.isVRModeAvailable = true;
			UserPrefs.isSound = false;
		});
		Assert.True(Harness.Logged("sound: menuBGSound (muted)"));
		Assert.False(Locked("Massacre Mode") || Locked("Kill Max") || Locked("VRMode"));
	}

	[Fact]
	public void CareerGoesThroughSkinAndLevelSelectionToTheLevel()
	{
		// Two unlocked levels make Level 2 pickable; the path runs from the main menu to skin
		// selection to level selection.
		Harness.Start(() => UserPrefs.unlockLevelsArrays[0] = 2);
		Harness.Click("btn_PlayMM");
		Harness.Click("btn_Play");
		Harness.Click("btn_Level2");
		Assert.NotNull(Find("Loading(Clone)"));
		// Level buttons are numbered from 1 but currentLevel from 0, so btn_Level2 gives 1.
		Assert.Equal(1, UserPrefs.currentLevel);
		// Half a second of loading is enough to reach the gameplay scene.
		Engine.Run(0.5f);
		Assert.Equal("GamePlayScene", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void MassacreUnlocksByVideoOrLevelsAndSkipsLevelSelection()
	{
		// With fresh progress Massacre is locked, so tapping it opens a popup with a video offer.
		Harness.Start();
		Harness.Click("Massacre Mode");
		Assert.NotNull(Find("MassacreModeText"));
		Harness.Click("btn_WatchVideo");
		// Watching the video unlocks the mode and closes the popup.
		Assert.True(UserPrefs.isMegaKillModeAvailable);
		Assert.Null(Find("MassacreModePopup(Clone)"));
		// Massacre goes straight from skin selection to loading, with no level selection.
		Harness.Click("btn_Play");
		Assert.Null(Find("LevelSelectionMenu(Clone)"));
		Assert.NotNull(Find("Loading(Clone)"));

		// Six unlocked levels open Massacre without the popup and go to skin selection; the saved
		// unlock flag alone does the same.
		Harness.Start(() => UserPrefs.unlockLevelsArrays[0] = 6);
		Harness.Click("Massacre Mode");
		Assert.Equal(GameManager.GameMode.MASSACRE, Variables._gameMode);
		Assert.NotNull(Find("PlayerSelectionMenu(Clone)"));

		Harness.Start(() => UserPrefs.isMegaKillModeAvailable = true);
		Harness.Click("Massacre Mode");
		Assert.Null(Find("MassacreModePopup(Clone)"));
		Assert.NotNull(Find("PlayerSelectionMenu(Clone)"));
	}

	[Fact]
	public void VrLockedSaysNotSupportedUnlockedStartsVrLevel()
	{
		Harness.Start();
		Harness.Click("VRMode");
		// Locked VR shows a not-supported message and no video offer, and the OK button is checked
		// at a fixed position.
		Assert.NotNull(Find("VRNotSupportedText"));
		Assert.Null(Find("btn_WatchVideo"));
		Assert.Equal(new Vector2(-9, -213), Find("btn_OK").GetComponent<RectTransform>().anchoredPosition);
		Harness.Click("btn_OK");
		// The VR message uses the Massacre popup, which OK removes.
		Assert.Null(Find("MassacreModePopup(Clone)"));

		Harness.Start(() => UserPrefs.isVRModeAvailable = true);
		Harness.Click("VRMode");
		// Unlocked VR turns VR on before the player picks Play.
		Assert.True(GameManager.Instance.isVREnabled);
		Harness.Click("btn_Play");
		Assert.NotNull(Find("Loading(Clone)"));
	}

	[Fact]
	public void KillMaxNeedsEightLevelsThenPlaysEpisodeTwo()
	{
		Harness.Start();
		// Kill Max is locked with fresh progress, so a quest popup opens, and OK closes it.
		Harness.Click("Kill Max");
		Assert.NotNull(Find("QuestModePopup(Clone)"));
		Harness.Click("btn_OK");
		Assert.Null(Find("QuestModePopup(Clone)"));

		// Eight levels unlock Kill Max: the mode switches to MaxKill and the episode to 2, and
		// Play goes on to level selection, unlike Massacre.
		Harness.Start(() => UserPrefs.unlockLevelsArrays[0] = 8);
		Harness.Click("Kill Max");
		Assert.Equal(GameManager.GameMode.MaxKill, Variables._gameMode);
		Assert.Equal(2, UserPrefs.currentEpisode);
		Harness.Click("btn_Play");
		Assert.NotNull(Find("LevelSelectionMenu(Clone)"));
	}

	[Fact]
	public void SettingsToggleSoundSaveAndClose()
	{
		Harness.Start();
		Harness.Click("btn_Settings");
		// The sound toggle changes its sprite, mutes the SoundManager source and writes isSound to
		// PlayerPrefs at once.
		Harness.Click("SoundToggle");
		Assert.Equal("sound-off", Find("SoundToggle").GetComponent<Image>().sprite.name);
		Assert.True(SoundManager.Instance.GetComponent<AudioSource>().mute);
		Assert.Equal(0, PlayerPrefs.GetInt("isSound"));
		// The music toggle drives the same mute and the same key, so pressing it here unmutes and
		// writes 1.
		Harness.Click("MusicToggle");
		Assert.False(SoundManager.Instance.GetComponent<AudioSource>().mute);
		Assert.Equal(1, PlayerPrefs.GetInt("isSound"));
		// The privacy button logs the page it opens, and Cancel then removes the settings panel
		// and leaves the main menu.
		Harness.Click("btn_PrivacyPolicy");
		Assert.True(Harness.Logged("http://www.brilaro.com/privacy"));
		Harness.Click("btn_Cancel");
		Assert.Null(Find("LevelSettings(Clone)"));
		Assert.NotNull(Find("MainMenu(Clone)"));
	}

	[Fact]
	public void SocialButtonsOpenAddressesAndShareButtonsSlide()
	{
		Harness.Start();
		Harness.Click("btn_Facebook");
		Harness.Click("btn_Twitter");
		// Each social button logs the page it opens.
		Assert.True(Harness.Logged("url: https://www.facebook.com/") && Harness.Logged("url: https://twitter.com/"));
		RectTransform facebook = Find("btn_Facebook").GetComponent<RectTransform>();
		Vector2 home = facebook.anchoredPosition;
		// Sharing is a toggle: the first tap slides the Facebook button to its tween end within
		// half a second, and the second tap brings it back to where it started.
		Harness.Click("Sharing");
		Engine.Run(0.5f);
		Assert.Equal(facebook.GetComponent<ITweenMagic>().endPosition, facebook.anchoredPosition);
		Harness.Click("Sharing");
		Engine.Run(0.5f);
		Assert.Equal(home, facebook.anchoredPosition);
	}

	[Fact]
	public void LeaderboardReportsKillPoints()
	{
		// The stored leaderboardKills value, 450 here, is reported as the score.
		Harness.Start(() => UserPrefs.leaderboardKills = 450);
		Harness.Click("btn_LeaderBoard");
		Assert.True(Harness.Logged("leaderboard YOUR_LEADERBOARD_ID: 450"));
	}

	[Fact]
	public void UnlockEverythingTogglesAllLevelsAndSkins()
	{
		Harness.Start();
		// Unlock-all is a toggle: the first press sets both level entries to 24, unlocks every
		// skin and opens all three modes.
		Harness.Click("btn_UnlockAll");
		Assert.Equal(new[] { 24, 24 }, UserPrefs.unlockLevelsArrays);
		Assert.DoesNotContain(false, UserPrefs.playerUnlockArray);
		Assert.False(Locked("Massacre Mode") || Locked("Kill Max") || Locked("VRMode"));
		// The second press resets both entries to 1 and locks skin 1 and Kill Max again.
		Harness.Click("btn_UnlockAll");
		Assert.Equal(new[] { 1, 1 }, UserPrefs.unlockLevelsArrays);
		Assert.False(UserPrefs.playerUnlockArray[1]);
		Assert.True(Locked("Kill Max"));
	}

	[Fact]
	public void SkinsAreWornUnlockedByVideoAndLockedOnesFallBack()
	{
		// Skin 2 is seeded as unlocked, so choosing it wears CrocodileSkin2 and shows its selected
		// sprite.
		Harness.Start(() => UserPrefs.playerUnlockArray[2] = true);
		Harness.Click("btn_PlayMM");
		Harness.Click("btn_Skin2");
		Assert.Equal("CrocodileSkin2", Skin());
		Assert.Equal("skin2-selected", Find("btn_Skin2").GetComponent<Image>().sprite.name);
		// Skin 1 is locked and opens the texture unlock popup; its video unlocks the skin, clears
		// its lock and wears it.
		Harness.Click("btn_Skin1");
		Assert.NotNull(Find("UnlockTextureText"));
		Harness.Click("btn_WatchVideo");
		Assert.True(UserPrefs.playerUnlockArray[1]);
		Assert.False(Locked("btn_Skin1"));
		Assert.Equal("CrocodileSkin1", Skin());
		// Leaving with locked skin 3 chosen and playing later gives playerID 0, so a locked choice
		// falls back to the first skin.
		Harness.Click("btn_Skin3");
		Harness.Click("btn_OK");
		Harness.Click("btn_Back");
		Assert.NotNull(Find("MainMenu(Clone)"));
		Harness.Click("btn_PlayMM");
		Harness.Click("btn_Play");
		Assert.Equal(0, UserPrefs.playerID);
	}

	[Fact]
	public void BuyingSkinsWithCoinsOrInAppPurchase()
	{
		// 1500 coins cover skin 1's price of 1000 shown in the buy panel. Yes leaves 500 in saved
		// prefs and on the coin label, unlocks the skin and closes the panel.
		Harness.Start(() => UserPrefs.totalCoins = 1500);
		Harness.Click("btn_PlayMM");
		Harness.Click("btn_Skin1");
		Harness.Click("btn_OK");
		Assert.Contains("1000 Coins", Find("lbl_Unlock").GetComponent<Text>().text);
		Harness.Click("btn_Yes");
		Assert.Equal(500, PlayerPrefs.GetInt("totalCoins"));
		Assert.True(UserPrefs.playerUnlockArray[1]);
		Assert.False(Locked("btn_Skin1"));
		Assert.Null(Find("BuyPanel"));
		Assert.Equal("500", Find("lbl_Coins").GetComponent<Text>().text);

		Harness.Click("btn_Skin2");
		Harness.Click("btn_OK");
		// No closes the buy panel without buying.
		Harness.Click("btn_No");
		Assert.Null(Find("BuyPanel"));
		Harness.Click("btn_Skin2");
		Harness.Click("btn_OK");
		Harness.Click("btn_Yes");
		Harness.Click("btn_Skin3");
		Harness.Click("btn_OK");
		// Skin 3's panel hides the coin icon, and its Yes goes to the store instead of spending
		// coins.
		Assert.False(Find("CoinIcon").GetComponent<Image>().enabled);
		Harness.Click("btn_Yes");
		// Two failure events mean the skin 2 Yes also went to the store, which answers unpaid
		// here.
		Assert.Equal(2, Engine.Log.FindAll(line => line.Contains("design event: Store:IAP:Fail")).Count);
		Assert.False(UserPrefs.playerUnlockArray[2]);
	}

	[Fact]
	public void SelectionStatsStoreUnlockAndRestoreButtons()
	{
		// Skin 1 is seeded as chosen but is locked, so the unlock button and the lock show at full
		// alpha, and WolfHealthbar_10 shows its disabled sprite.
		Harness.Start(() =>
		{
			UserPrefs.totalCoins = 70;
			UserPrefs.playerID = 1;
		});
		Harness.Click("btn_PlayMM");
		Assert.Equal("70", Find("lbl_Coins").GetComponent<Text>().text);
		Assert.Equal(1f, Find("btn_Unlock").GetComponent<CanvasGroup>().alpha);
		Assert.Equal(1f, GameObject.FindWithTag("lock_SelectionMenu").GetComponent<CanvasGroup>().alpha);
		Assert.Equal("disable", Find("WolfHealthbar_10").GetComponent<Image>().sprite.name);
		// Skin 0 is unlocked, so both fade to zero; choosing locked skin 1 again brings the unlock
		// button back.
		Harness.Click("btn_Skin0");
		Assert.Equal(0f, Find("btn_Unlock").GetComponent<CanvasGroup>().alpha);
		Assert.Equal(0f, GameObject.FindWithTag("lock_SelectionMenu").GetComponent<CanvasGroup>().alpha);
		Harness.Click("btn_Skin1");
		Harness.Click("btn_OK");
		Assert.Equal(1f, Find("btn_Unlock").GetComponent<CanvasGroup>().alpha);
		// Unlock plays the click sound, and Restore marks the restore source that the thank-you
		// screen reads later.
		Harness.Click("btn_Unlock");
		Assert.True(Harness.Logged("sound: buttonClickSound"));
		Harness.Click("btn_Restore");
		Assert.True(Variables.isBtnRestoreSource);
		// The store replaces the skin selection menu.
		Harness.Click("btn_Store");
		Assert.Null(Find("PlayerSelectionMenu(Clone)"));
		Assert.NotNull(Find("StoreMenu(Clone)"));
	}

	[Fact]
	public void LevelSelectionShowsLocksStarsAndLeads()
	{
		// Three levels are unlocked; level 1 has 3 stars and level 2 has 1, since the first index
		// of LevelsStars is the level.
		Harness.Start(() =>
		{
			UserPrefs.unlockLevelsArrays[0] = 3;
			UserPrefs.LevelsStars[0, 0] = 3;
			UserPrefs.LevelsStars[1, 0] = 1;
		});
		Harness.Click("btn_PlayMM");
		Harness.Click("btn_Play");
		Engine.Run(1f);
		Assert.False(Locked("btn_Level3"));
		// Level 4 is past the unlocked count, so it is locked and its button cannot be pressed.
		Assert.True(Locked("btn_Level4"));
		Assert.False(Find("btn_Level4").GetComponent<Button>().interactable);
		LevelSelectionMenuListener menu = Object.FindObjectOfType<LevelSelectionMenuListener>();
		// Star fill follows the stars earned: level 1 fills more than level 2, which fills some,
		// and level 3, with no stars, fills none.
		Assert.True(menu.brightStars[0].fillAmount > menu.brightStars[1].fillAmount && menu.brightStars[1].fillAmount > 0f);
		Assert.Equal(0f, menu.brightStars[2].fillAmount);
		// The glow sits on the highest unlocked level.
		Assert.Equal(Find("btn_Level3").transform.position, menu.glowImage.transform.position);
		Harness.Click("btn_Store");
		Assert.NotNull(Find("StoreMenu(Clone)"));
		// The first Back leaves the store for level selection, and the second goes on to skin
		// selection.
		Harness.Click("btn_Back");
		Harness.Click("btn_Back");
		Assert.NotNull(Find("PlayerSelectionMenu(Clone)"));
	}

	// Taps the lock of the next locked level.
	static void OpenLockedLevelSkip()
	{
		// Locks are numbered by level, so with one unlocked level this taps Lock2.
		Harness.Click("Lock" + (UserPrefs.unlockLevelsArrays[0] + 1));
		Assert.NotNull(Find("LockedLevelSkip(Clone)"));
	}

	[Fact]
	public void LockedLevelSkipPaysOffersOutOfCoinsVideoOrCancel()
	{
		// 60 coins pay for one skip, which unlocks level 2 and leaves 10 coins, so a skip costs
		// 50.
		Harness.Start(() => UserPrefs.totalCoins = 60);
		Harness.Click("btn_PlayMM");
		Harness.Click("btn_Play");
		OpenLockedLevelSkip();
		Harness.Click("btn_Yes");
		Assert.Equal(2, UserPrefs.unlockLevelsArrays[0]);
		Assert.Equal(10, UserPrefs.totalCoins);
		Assert.False(Locked("btn_Level2"));

		// With 10 coins left, the next Yes swaps the skip popup for an out-of-coins popup.
		OpenLockedLevelSkip();
		Harness.Click("btn_Yes");
		Assert.NotNull(Find("LevelOutOfCoins(Clone)"));
		Assert.Null(Find("LockedLevelSkip(Clone)"));
		Harness.Click("btn_Cancel");
		Assert.Null(Find("LevelOutOfCoins(Clone)"));

		// Cancel closes the skip popup; its video option unlocks level 3 and closes it too.
		OpenLockedLevelSkip();
		Harness.Click("btn_Cancel");
		Assert.Null(Find("LockedLevelSkip(Clone)"));
		OpenLockedLevelSkip();
		Harness.Click("btn_WatchVideo");
		Assert.Equal(3, UserPrefs.unlockLevelsArrays[0]);
		Assert.False(Locked("btn_Level3"));
		Assert.Null(Find("LockedLevelSkip(Clone)"));
	}

	[Fact]
	public void StoreShowsCoinsRemovesAdsAndReturns()
	{
		// The store shows the coin total and remove-ads writes isIgnoreAds at once; Back returns
		// to level selection, where the store was opened.
		Harness.Start(() => UserPrefs.totalCoins = 230);
		Harness.Click("btn_PlayMM");
		Harness.Click("btn_Play");
		Harness.Click("btn_Store");
		Assert.Equal("230", Find("lbl_Coins").GetComponent<Text>().text);
		Harness.Click("btn_RemoveAds");
		Assert.Equal(1, PlayerPrefs.GetInt("isIgnoreAds"));
		Harness.Click("btn_Back");
		Assert.Null(Find("StoreMenu(Clone)"));
		Assert.NotNull(Find("LevelSelectionMenu(Clone)"));
	}

	[Fact]
	public void EachVideoRewardGivesItsReward()
	{
		Harness.Start();
		Harness.Click("btn_PlayMM");
		Harness.Click("btn_Play");
		// Each reward type does its own work: a level unlock adds one level and keeps level
		// selection open.
		Reward(CentralVariables.VideoAdReward.LEVEL_UNLOCK);
		Assert.Equal(2, UserPrefs.unlockLevelsArrays[0]);
		Assert.NotNull(Find("LevelSelectionMenu(Clone)"));
		Harness.Click("btn_Back");
		// The texture reward unlocks the skin at the current playerID, set to 4 here.
		UserPrefs.playerID = 4;
		Reward(CentralVariables.VideoAdReward.UNLOCK_TEXTURE);
		Assert.True(UserPrefs.playerUnlockArray[4]);
		Harness.Click("btn_Back");
		Reward(CentralVariables.VideoAdReward.MASSACRE_MODE_UNLOCK);
		Assert.True(UserPrefs.isMegaKillModeAvailable);
		Harness.Click("btn_Back");
		// The VR reward both saves VR as available and turns it on, leaving skin selection open.
		Reward(CentralVariables.VideoAdReward.VR_MODE_UNLOCK);
		Assert.True(UserPrefs.isVRModeAvailable && GameManager.Instance.isVREnabled);
		Assert.NotNull(Find("PlayerSelectionMenu(Clone)"));
	}

	[Fact]
	public void PaidPurchaseUnlocksEverySkinAndThanks()
	{
		// AnswersPaid makes the store answer purchases as paid. It is reset in finally so that
		// other tests keep the unpaid answer even if a step throws.
		Store.AnswersPaid = true;
		try
		{
			Harness.Start();
			Harness.Click("btn_PlayMM");
			Harness.Click("btn_Skin3");
			Harness.Click("btn_OK");
			Harness.Click("btn_Yes");
		}
		finally
		{
			Store.AnswersPaid = false;
		}
		// Buying skin 3 through the store unlocks every skin and removes ads as well.
		Assert.DoesNotContain(false, UserPrefs.playerUnlockArray);
		Assert.True(UserPrefs.isIgnoreAds);
		// A purchase, not a restore, shows the purchase-successful image, and OK closes the
		// thank-you screen.
		Assert.True(Find("PurchaseSuccessful").GetComponent<Image>().enabled);
		Assert.False(Find("UnlockSuccessful").GetComponent<Image>().enabled);
		Harness.Click("btn_OK");
		Assert.Null(Find("LevelThankyou(Clone)"));
	}

	[Fact]
	public void RivalChasesAndEatsHumansAndNewOnesSpawn()
	{
		// The booted scene has a rival that targets the Enemy-tagged human and closes in on it
		// within a second.
		Harness.Start();
		Competitor rival = Object.FindObjectOfType<Competitor>();
		Transform human = GameObject.FindWithTag("Enemy").transform;
		Assert.Equal(human, rival.Target);
		float start = Vector3.Distance(rival.transform.position, human.position);
		Engine.Run(1f);
		Assert.True(Vector3.Distance(rival.transform.position, human.position) < start);

		// A bite on the human makes a new one appear within half a second, and the rival retargets
		// to it.
		Engine.Send(Find("BiteTrigger"), "OnTriggerStay", human.GetComponent<Collider>());
		Engine.Run(0.5f);
		GameObject next = GameObject.FindWithTag("Enemy");
		Assert.NotNull(next);
		Assert.NotEqual(human, next.transform);
		Assert.Equal(next.transform, rival.Target);
		Engine.Run(3f);
		// Unity's overloaded == reports a destroyed object as null, so this checks that the eaten
		// human is gone within three more seconds; Assert.Null would not see that.
		Assert.True(human == null);
	}

	[Fact]
	public void ThankyouTextFollowsRestoreSource()
	{
		Harness.Start();
		Harness.Click("btn_PlayMM");
		// Restore marks the source before the unlock-all package is bought, so the thank-you
		// screen shows the unlock image instead of the purchase one.
		Harness.Click("btn_Restore");
		Store.AnswersPaid = true;
		// Store.Purchase reports back through PurchaseProductResult, and a frame later the
		// thank-you screen shows.
		Store.Purchase(Constants.PACKAGE_UNLOCK_ALL_PLAYERS, GameManager.Instance.PurchaseProductResult);
		Store.AnswersPaid = false;
		Engine.Frame();
		Assert.False(Find("PurchaseSuccessful").GetComponent<Image>().enabled);
		Assert.True(Find("UnlockSuccessful").GetComponent<Image>().enabled);
	}

	[Fact]
	public void MenuOrderGoesNextSkipsTwoBackAndRestartsOnMainMenu()
	{
		Harness.Start();
		// The skip jumps from the main menu past skin selection to level selection.
		MenuManager.Instance.SkipNextAndJumpToAfterThatMenu();
		Engine.Frame();
		Assert.Null(Find("MainMenu(Clone)"));
		Assert.NotNull(Find("LevelSelectionMenu(Clone)"));
		// Previous and next each step one menu in their direction.
		MenuManager.Instance.SwitchPreviousMenu();
		Engine.Frame();
		Assert.NotNull(Find("PlayerSelectionMenu(Clone)"));
		MenuManager.Instance.SwitchNextMenu();
		Engine.Frame();
		Assert.Null(Find("PlayerSelectionMenu(Clone)"));
		Assert.NotNull(Find("LevelSelectionMenu(Clone)"));
		// With the state set back to the main menu, StartMenu opens the main menu again.
		GameManager.Instance.ChangeState(GameManager.GameState.MAINMENU);
		MenuManager.Instance.StartMenu();
		Engine.Frame();
		Assert.NotNull(Find("MainMenu(Clone)"));
	}
}
