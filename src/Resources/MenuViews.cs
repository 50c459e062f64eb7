/*
 * Builds the menu screens and pop-ups from code and binds each to its resource path through
 * Engine.RegisterView. MenuManager loads MainMenu, PlayerSelectionMenu and LevelSelectionMenu in
 * that order and shows Loading after the last. Each builder makes a root with the Parts helpers
 * and adds the screen's listener component. Buttons are wired to listener methods by name as
 * persistent onClick listeners that pass nothing, the button itself, an index or a name. Tags
 * placed on roots and labels let other scripts find them, and Skin is shared with the gameplay
 * crocodile.
 */
using UnityEngine;
using UnityEngine.UI;

public static class MenuViews
{
	public static void Register()
	{
		// These three paths are the ones MenuManager.OpenMenu builds from "uGUIMenus/" plus its
		// menu names.
		Engine.RegisterView("uGUIMenus/MainMenu", MainMenuView);
		Engine.RegisterView("uGUIMenus/PlayerSelectionMenu", PlayerSelectionView);
		Engine.RegisterView("uGUIMenus/LevelSelectionMenu", LevelSelectionView);
		// MenuManager.SwitchMenu instantiates this path once it steps past the last menu.
		Engine.RegisterView("uGUIMenus/Loading", LoadingView);
		Engine.RegisterView("uGUIMenus/LevelSettings", LevelSettingsView);
		Engine.RegisterView("Referrer", ReferrerView);
		Engine.RegisterView("uGUIMenus/StoreMenu", StoreView);
		Engine.RegisterView("uGUIMenus/LockedLevelSkip", LockedLevelSkipView);
		Engine.RegisterView("uGUIMenus/LevelOutOfCoins", OutOfCoinsView);
		Engine.RegisterView("uGUIMenus/MassacreModePopup", MassacreModeView);
		Engine.RegisterView("uGUIMenus/QuestModePopup", QuestModeView);
		Engine.RegisterView("uGUIMenus/LevelThankyou", ThankyouView);
	}

	/// <summary>
	/// A crocodile's skin under its parent: the renderer and the seven skin materials.
	/// </summary>
	public static void Skin(Transform parent)
	{
		GameObject skin = Parts.Node("Skin", parent);
		skin.AddComponent<SkinnedMeshRenderer>();
		PlayerTextureHandler textures = skin.AddComponent<PlayerTextureHandler>();
		// Seven materials, CrocodileSkin0 to CrocodileSkin6, one for each skin index the selection
		// screen uses.
		textures.material = new Material[7];
		for (int i = 0; i < 7; i++)
		{
			textures.material[i] = Parts.Material("CrocodileSkin" + i);
		}
	}

	static Transform Popup(string name, string tag, string message)
	{
		Transform root = Parts.Ui(name, null, tag).transform;
		// A null message leaves the pop-up without a label, as MassacreModeView and ThankyouView
		// pass.
		if (message != null)
		{
			Parts.Text("lbl_Message", root, message);
		}
		return root;
	}

	// A button whose handler gets the button itself.
	static Button Sender(string name, Transform parent, Object target)
	{
		Button button = Parts.Button(name, parent, null, null);
		// The handler gets the button's own GameObject, so one onBtnClick can serve several
		// buttons.
		button.onClick.AddPersistentListener(target, "onBtnClick", new object[] { button.gameObject });
		return button;
	}

	// A button with its own listener, which tells buttons apart by their names.
	static T Own<T>(string name, Transform parent, string method = "BtnOnClick") where T : MonoBehaviour
	{
		Button button = Parts.Button(name, parent, null, null);
		T listener = button.gameObject.AddComponent<T>();
		// The empty argument array makes the listener method run with no parameters.
		button.onClick.AddPersistentListener(listener, method, new object[0]);
		return listener;
	}

	/// <summary>
	/// Tags the component's object and returns it; the callers here discard the result.
	/// </summary>
	static GameObject Tagged(Component c, string tag)
	{
		c.gameObject.tag = tag;
		return c.gameObject;
	}

	static GameObject MainMenuView()
	{
		Transform root = Parts.Ui("MainMenu", null, Tags.MainMenu).transform;
		MainMenuListener menu = root.gameObject.AddComponent<MainMenuListener>();
		foreach (string name in new[] { "btn_PlayMM", "Massacre Mode", "VRMode", "Kill Max", "btn_Settings", "btn_Facebook", "btn_Twitter", "Sharing" })
		{
			// Each button passes its own name to BtnOnClick, so the listener must switch on these
			// exact strings; renaming a button changes what it sends.
			Parts.Button(name, root, menu, "BtnOnClick", name);
		}
		// Transform.Find searches only direct children by name, so these must run after the loop
		// has made the buttons.
		menu.massacreModeLockImage = Parts.Image("Lock", root.Find("Massacre Mode")).gameObject;
		menu.VRModeLockImage = Parts.Image("Lock", root.Find("VRMode")).gameObject;
		menu.KillModeLockImage = Parts.Image("Lock", root.Find("Kill Max")).gameObject;
		menu.facebookTween = Share(root.Find("btn_Facebook"), 120f);
		// Both start at (400, -250); Twitter rises twice as far, ending at (400, -10) against
		// Facebook's (400, -130).
		menu.twitterTween = Share(root.Find("btn_Twitter"), 240f);
		Parts.Button("btn_LeaderBoard", root, menu, "LeaderBoard");
		Parts.Button("btn_UnlockAll", root, menu, "UnlockEveryThing");
		return root.gameObject;
	}

	// The share buttons wait behind Sharing and slide up from it.
	static ITweenMagic Share(Transform button, float rise)
	{
		// Both share buttons start at this same point, one on top of the other, until their tweens
		// move them.
		Vector2 home = new Vector2(400f, -250f);
		button.GetComponent<RectTransform>().anchoredPosition = home;
		ITweenMagic tween = button.gameObject.AddComponent<ITweenMagic>();
		tween.endPosition = home + new Vector2(0f, rise);
		return tween;
	}

	static GameObject PlayerSelectionView()
	{
		Transform root = Parts.Ui("PlayerSelectionMenu", null, Tags.PlayerSelectionMenu).transform;
		PlayerSelectionMenuManager menu = root.gameObject.AddComponent<PlayerSelectionMenuManager>();
		PlayerChoiceHandler choice = root.gameObject.AddComponent<PlayerChoiceHandler>();
		PlayerBuyController buy = root.gameObject.AddComponent<PlayerBuyController>();
		// Index i links button, selected and deselected sprites and skin material. Each button
		// calls OnTextureButtonClick(i) on the menu and onBtnClick(i) on the choice handler.
		menu.playerButtons = new GameObject[7];
		menu.selectedSprite = new Sprite[7];
		menu.deselectedSprite = new Sprite[7];
		for (int i = 0; i < 7; i++)
		{
			Button skin = Parts.Button("btn_Skin" + i, root, menu, "OnTextureButtonClick", i);
			skin.onClick.AddPersistentListener(choice, "onBtnClick", new object[] { i });
			Parts.Image("Lock", skin.transform);
			menu.playerButtons[i] = skin.gameObject;
			menu.selectedSprite[i] = Parts.Sprite("skin" + i + "-selected");
			menu.deselectedSprite[i] = Parts.Sprite("skin" + i);
		}
		// The buy controller gets the same array instance, so both components work on the same
		// seven buttons.
		buy.playerButtons = menu.playerButtons;
		Sender("btn_Back", root, menu);
		Sender("btn_Play", root, menu);

		buy.totalCoins = Parts.Text("lbl_Coins", root);
		Tagged(buy.totalCoins, "lbl_CoinsSelectionMenu");
		Transform panel = Parts.Ui("BuyPanel", root, "BuyPopup").transform;
		BuyPopUpController popup = panel.gameObject.AddComponent<BuyPopUpController>();
		buy.buyPanel = panel.gameObject;
		// A chained assignment: the buy controller and the pop-up share one label, and the coin
		// icon is shared below in the same way.
		buy.playerUnlockText = popup.buyText = Parts.Text("lbl_Unlock", panel);
		buy.coinsSprite = popup.coinsSprite = Parts.Image("CoinIcon", panel);
		Sender("btn_Yes", panel, popup);
		Sender("btn_No", panel, popup);

		Button restore = Parts.Button("btn_Restore", root, null, null);
		restore.onClick.AddPersistentListener(restore.gameObject.AddComponent<SelectionMenuButtonHandler>(), "onBtnClick", new object[] { restore.gameObject });
		// The store button's listener object also gets its own Canvas.
		Own<PlayerSelectionListener>("btn_Store", root).gameObject.AddComponent<Canvas>();
		PlayerSelectionListener stats = Own<PlayerSelectionListener>("btn_Unlock", root);
		GameObject unlock = stats.gameObject;
		for (int i = 0; i < 7; i++)
		{
			// Each skin button gains a third listener, calling SetStats with its index on the
			// unlock button's listener.
			menu.playerButtons[i].GetComponent<Button>().onClick.AddPersistentListener(stats, "SetStats", new object[] { i });
		}
		unlock.AddComponent<Canvas>();
		unlock.AddComponent<CanvasGroup>();
		Tagged(Parts.Text("lbl_WolfPrice", root), "lbl_WolfPrice");
		Tagged(Parts.Text("lbl_WolfName", root), "WolfName");
		Tagged(Parts.Text("lbl_WolfDescription", root), "lbl_WolfDescription");
		Parts.Ui("Lock", root, "lock_SelectionMenu").AddComponent<CanvasGroup>();
		foreach (string bar in new[] { "Attack", "Health" })
		{
			Transform bars = Parts.Ui(bar + "BarPanel", root).transform;
			// Ten bar images per stat, named WolfAttackbar_1 to _10 and WolfHealthbar_1 to _10.
			for (int i = 1; i <= 10; i++)
			{
				Parts.Image("Wolf" + bar + "bar_" + i, bars);
			}
		}

		// A preview node with the player tag, skinned by the same Skin build as the gameplay
		// crocodile.
		Skin(Parts.Node("Crocodile", root, Tags.player).transform);
		return root.gameObject;
	}

	static GameObject LevelSelectionView()
	{
		Transform root = Parts.Ui("LevelSelectionMenu", null, Tags.LevelSelectionMenu).transform;
		LevelSelectionMenuListener menu = root.gameObject.AddComponent<LevelSelectionMenuListener>();
		menu.levelsContainer = Parts.Ui("LevelsContainer", root);
		menu.levelContainterPositions = new Vector2[8];
		menu.levelButtons = new Button[24];
		menu.brightStars = new Image[24];
		// Level i sits at x = 250·i, and page p of the container at x = -750·p, so each page moves
		// three buttons. For example, page 2 at -1500 brings btn_Level7 (i = 6, x = 1500) to the
		// container's origin.
		for (int i = 0; i < 24; i++)
		{
			Button level = Parts.Button("btn_Level" + (i + 1), menu.levelsContainer.transform, menu, "onLevelBtnClick", i);
			level.transform.localPosition = new Vector3(250f * i, 0f, 0f);
			// The lock over a level is a button too and calls onLevelBtnClick with the same index.
			Parts.Button("Lock" + (i + 1), level.transform, menu, "onLevelBtnClick", i);
			menu.brightStars[i] = Parts.Image("Stars", level.transform);
			// Every level's stars start empty.
			menu.brightStars[i].fillAmount = 0f;
			menu.levelButtons[i] = level;
			if (i < 8)
			{
				menu.levelContainterPositions[i] = new Vector2(-750f * i, 0f);
			}
		}
		menu.glowImage = Parts.Image("Glow", root);
		menu.coins = Parts.Text("lbl_Coins", root);
		Parts.Button("btn_Back", root, menu, "onBackBtnClick");
		Parts.Button("btn_Store", root, menu, "onStoreBtnClick");
		return root.gameObject;
	}

	static GameObject LoadingView()
	{
		Transform root = Parts.Ui("Loading").transform;
		Image bar = Parts.Image("ProgressBar", root);
		bar.gameObject.AddComponent<LoadingMenuProgressBar>().percentageText = Parts.Text("lbl_Progress", root);
		LoadingMenuAdLabel ad = root.gameObject.AddComponent<LoadingMenuAdLabel>();
		ad.labelBG = Parts.Image("AdLabel", root).gameObject;
		ad.AdText = Parts.Text("lbl_Ad", ad.labelBG.transform);
		return root.gameObject;
	}

	static GameObject LevelSettingsView()
	{
		Transform root = Parts.Ui("LevelSettings", null, "LevelSettings").transform;
		// Own returns the listener, and Tagged tags that listener's button object.
		Tagged(Own<LevelSettingsListener>("SoundToggle", root), "btnSound");
		Tagged(Own<LevelSettingsListener>("MusicToggle", root), "btnMusic");
		Own<LevelSettingsListener>("RecordingToggle", root);
		// Only the privacy button calls privacyPolicy; the others use the default BtnOnClick.
		Own<LevelSettingsListener>("btn_PrivacyPolicy", root, "privacyPolicy");
		Own<LevelSettingsListener>("btn_Cancel", root);
		return root.gameObject;
	}

	static GameObject ReferrerView()
	{
		GameObject root = Parts.Node("Referrer", null, Tags.referrer);
		// The sprites are held in this order: sound on, sound off, disabled.
		root.AddComponent<ReferenceScript>().sprites = new[] { Parts.Sprite("sound-on"), Parts.Sprite("sound-off"), Parts.Sprite("disable") };
		return root;
	}

	static GameObject StoreView()
	{
		Transform root = Parts.Ui("StoreMenu", null, "StoreMenu").transform;
		Tagged(Parts.Text("lbl_Coins", root), "lbl_CoinsStoreMenu");
		Tagged(Parts.Text("lbl_Gems", root), "lbl_GemsStoreMenu");
		Own<StoreMenuListener>("btn_Back", root);
		Own<StoreMenuListener>("btn_RemoveAds", root, "Removeads");
		return root.gameObject;
	}

	static GameObject LockedLevelSkipView()
	{
		Transform root = Popup("LockedLevelSkip", "LockedLevelSkip", "Unlock this level for 50 coins?");
		LockedLevelSkip skip = root.gameObject.AddComponent<LockedLevelSkip>();
		Parts.Button("btn_Yes", root, skip, "onBtnYes");
		Parts.Button("btn_Cancel", root, skip, "OnBtnCancel");
		Parts.Button("btn_WatchVideo", root, skip, "OnWatchVideoButtonClick");
		return root.gameObject;
	}

	static GameObject OutOfCoinsView()
	{
		Transform root = Popup("LevelOutOfCoins", "LevelOutOfCoins", "You do not have enough coins.");
		Parts.Button("btn_Cancel", root, root.gameObject.AddComponent<LevelOutofCoinsListener>(), "OnCancelBtnClick");
		return root.gameObject;
	}

	static GameObject MassacreModeView()
	{
		Transform root = Popup("MassacreModePopup", null, null);
		MassacreModePopup popup = root.gameObject.AddComponent<MassacreModePopup>();
		// All four messages start inactive, each built by Hidden.
		popup.MASSACRE_MODE_TEXT = Hidden("MassacreModeText", root, "Unlock 6 levels or watch a video to play Massacre Mode.");
		popup.VR_Mode_TEXT = Hidden("VRModeText", root, "Watch a video to unlock VR Mode.");
		popup.VR_NOTSUPPORTED_TEXT = Hidden("VRNotSupportedText", root, "VR Mode is not supported on this device: it has no gyroscope.");
		popup.UNLOCK_TEXTURE_TEXT = Hidden("UnlockTextureText", root, "Watch a video to unlock this skin.");
		popup.watchVideoButton = Parts.Button("btn_WatchVideo", root, popup, "OnWatchVideoMassacreModeButtonClick").gameObject;
		popup.ok_button = Parts.Button("btn_OK", root, popup, "ButtonOk").GetComponent<RectTransform>();
		return root.gameObject;
	}

	static GameObject Hidden(string name, Transform parent, string text)
	{
		GameObject go = Parts.Text(name, parent, text).gameObject;
		go.SetActive(false);
		return go;
	}

	static GameObject QuestModeView()
	{
		Transform root = Popup("QuestModePopup", null, "Unlock 8 levels to play Kill Max.");
		// The pop-up's only button calls ButtonOk on its QuestModePopup.
		Parts.Button("btn_OK", root, root.gameObject.AddComponent<QuestModePopup>(), "ButtonOk");
		return root.gameObject;
	}

	static GameObject ThankyouView()
	{
		Transform root = Popup("LevelThankyou", Tags.LevelThankYou, null);
		LevelThankyouListener thanks = root.gameObject.AddComponent<LevelThankyouListener>();
		thanks.successful_purchase_text = Parts.Image("PurchaseSuccessful", root);
		thanks.successul_unlocked_text = Parts.Image("UnlockSuccessful", root);
		Parts.Button("btn_OK", root, thanks, "OnOkBtnClick");
		return root.gameObject;
	}
}
