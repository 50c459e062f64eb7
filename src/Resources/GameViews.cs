/*
 * Builds every gameplay view from code and binds each to its resource path through
 * Engine.RegisterView, so loading that path runs the builder. Each builder makes a root with the
 * Parts helpers and adds the screen's listener component. It then wires buttons to that listener's
 * methods by name as persistent onClick listeners. Fields the listeners read are filled from the
 * created nodes. Canvas supplies the pop-up roots, and LeaderBoard builds the rows shared by the
 * win and fail screens.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The gameplay views: the crocodile, the storyline, the mission pop-up, the result, pause and
/// rate-us screens and the blood effect.
/// </summary>
public static class GameViews
{
	/// <summary>
	/// The crocodile, seven pop-ups and the blood splat each get a path here; Storyline, Canvas and
	/// LeaderBoard are called directly instead.
	/// </summary>
	public static void Register()
	{
		Engine.RegisterView("Player/PlayerCrocodile", Crocodile);
		Engine.RegisterView("uGUIMenus/MissionObjectivePopUp", MissionPopUp);
		Engine.RegisterView("uGUIMenus/LevelComplete", LevelComplete);
		Engine.RegisterView("uGUIMenus/LevelFail", LevelFail);
		Engine.RegisterView("uGUIMenus/LevelSkip", LevelSkip);
		Engine.RegisterView("uGUIMenus/PauseMenu", PauseMenu);
		Engine.RegisterView("uGUIMenus/RateUsConfirmation", RateUsConfirmation);
		Engine.RegisterView("uGUIMenus/LevelRateUs", LevelRateUs);
		// The blood splat is only a named node carrying a ParticleSystem.
		Engine.RegisterView("Effects/BloodSplat", () => Parts.Node("BloodSplat").AddComponent<ParticleSystem>().gameObject);
	}

	/// <summary>
	/// A canvas root, as every pop-up of the game is.
	/// </summary>
	public static GameObject Canvas(string name, string tag = null)
	{
		GameObject go = Parts.Ui(name, null, tag);
		go.AddComponent<Canvas>();
		go.AddComponent<GraphicRaycaster>();
		return go;
	}

	/// <summary>
	/// A button carrying its own listener T, whose method its onClick calls.
	/// </summary>
	static T Own<T>(string name, Transform parent, string method) where T : MonoBehaviour
	{
		// Created with no target or method, so the only click handler is the one added below on
		// the new listener.
		Button button = Parts.Button(name, parent, null, null);
		T listener = button.gameObject.AddComponent<T>();
		button.onClick.AddPersistentListener(listener, method);
		return listener;
	}

	static GameObject Crocodile()
	{
		GameObject croc = Parts.Node("PlayerCrocodile", null, Tags.player);
		Player1 player = croc.AddComponent<Player1>();
		// This centre equals LandValueForCharacterController set below, so the crocodile starts
		// with its land collider; the water value raises it to 1.2.
		croc.AddComponent<CharacterController>().center = new Vector3(0f, 0.6f, 0.2f);
		Animator anim = croc.AddComponent<Animator>();
		anim.AddState("Idle", new Idle());
		anim.AddState("Walk", new Walk());
		anim.AddState("Run", new setRunTrue());
		anim.AddState("Swim", new Swim());
		// Bite is the one state given two behaviours.
		anim.AddState("Bite", new BiteLow(), new BiteFalse());
		anim.AddState("Death", new Death());
		PlayerCollisionController collision = croc.AddComponent<PlayerCollisionController>();
		collision.LandValueForCharacterController = new Vector3(0f, 0.6f, 0.2f);
		collision.WaterValueForCharacterController = new Vector3(0f, 1.2f, 0.2f);
		// Each name must match a non-public instance field of PlayerCollisionController. GetField
		// returns null for a name that does not, and SetValue then throws.
		foreach (string field in new[] { "frontLeft", "frontRight", "rearRight", "rearLeft" })
		{
			ParticleSystem prints = Parts.Node("FootPrints " + field, croc.transform).AddComponent<ParticleSystem>();
			typeof(PlayerCollisionController).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(collision, prints);
		}
		Parts.Node("Water Fountain Mod", croc.transform).AddComponent<ParticleSystem>();
		collision.WaterSplashForIdle = Parts.Node("WaterSplashForIdle", croc.transform);
		collision.WaterSplashForIdle.AddComponent<ParticleSystem>();
		// The idle splash exists from the start but stays inactive until the collision controller
		// turns it on.
		collision.WaterSplashForIdle.SetActive(false);
		Parts.Node("EmptyBody", croc.transform).transform.localPosition = new Vector3(0f, 1.5f, 0f);
		player.jaw = Parts.Node("Jaw", croc.transform).transform;
		player.jaw.localPosition = new Vector3(0f, 0.5f, 1.5f);
		// The bite trigger carries the player tag too, the same as the root.
		GameObject bite = Parts.Node("BiteTrigger", croc.transform, Tags.player);
		bite.AddComponent<BoxCollider>().isTrigger = true;
		bite.AddComponent<NPCDetectionManager>();
		Parts.Node("DetectionSphere", croc.transform, Tags.playerDetectionSphere).AddComponent<BoxCollider>().isTrigger = true;
		// Adds the same skin, with its seven materials, that the player-selection preview uses.
		MenuViews.Skin(croc.transform);
		return croc;
	}

	/// <summary>
	/// The storyline of career level 0, a prefab that NPCManager holds.
	/// </summary>
	public static GameObject Storyline()
	{
		// Unlike the registered views, this is built on each call.
		GameObject story = Canvas("Storyline");
		Typewriter typewriter = story.AddComponent<Typewriter>();
		typewriter.StoryLineTxt = Parts.Text("StoryText", story.transform);
		Parts.Button("btn_Skip", story.transform, typewriter, "Skip");
		return story;
	}

	static GameObject MissionPopUp()
	{
		GameObject popup = Canvas("MissionObjectivePopUp");
		popup.AddComponent<CanvasGroup>();
		popup.AddComponent<GvrBasePointerRaycaster>();
		popup.AddComponent<VRModeSetting>();
		popup.AddComponent<MissionObjectiveController>().mission_objective_text = Parts.Text("MissionText", popup.transform);
		return popup;
	}

	/// <summary>
	/// The kill leaderboard of the result screens: a row a hunter, each with its texts.
	/// </summary>
	public static GameObject LeaderBoard(string name, Transform parent)
	{
		GameObject board = Parts.Ui(name, parent);
		// Four rows, Row1 to Row4, each with position, name and kill texts, hidden until filled.
		for (int i = 1; i <= 4; i++)
		{
			GameObject row = Parts.Ui("Row" + i, board.transform);
			Parts.Text("Position", row.transform);
			Parts.Text("Name", row.transform);
			Parts.Text("Kills", row.transform);
			row.SetActive(false);
		}
		return board;
	}

	static GameObject LevelComplete()
	{
		GameObject screen = Canvas("LevelComplete", Tags.LevelComplete);
		screen.AddComponent<CanvasGroup>();
		screen.AddComponent<GvrBasePointerRaycaster>();
		screen.AddComponent<VRModeSetting>();
		LevelCompleteListener listener = screen.AddComponent<LevelCompleteListener>();
		listener.levelCompleteTitle = Parts.Text("Title", screen.transform, "Level Complete").gameObject;
		listener.megaKillsText = Parts.Text("KillText", screen.transform);
		GameObject[] stars = new GameObject[3];
		// Three stars, Star1 to Star3, all built hidden.
		for (int i = 0; i < 3; i++)
		{
			stars[i] = Parts.Image("Star" + (i + 1), screen.transform).gameObject;
			stars[i].SetActive(false);
		}
		listener.Star1 = stars[0];
		listener.Star2 = stars[1];
		listener.Star3 = stars[2];
		listener.btnNext = Parts.Button("btn_Next", screen.transform, listener, "onNextBtnClick");
		// The listener holds these two as RectTransforms, so the button transforms are cast.
		listener.btnRestart = (RectTransform)Parts.Button("btn_Retry", screen.transform, listener, "onRetryBtnClick").transform;
		listener.btnHome = (RectTransform)Parts.Button("btn_Home", screen.transform, listener, "onHomeBtnClick").transform;
		listener.btnLeaderboard = Parts.Button("btn_Leaderboard", screen.transform, listener, "LeaderBoard").gameObject;
		listener.LeaderBoardPanel = LeaderBoard("LeaderBoardPanel", screen.transform);
		GameObject fade = Parts.Ui("Fade", screen.transform);
		fade.AddComponent<CanvasGroup>();
		fade.AddComponent<LevelCompleteFade>();
		// The fade stays hidden; the close click below switches it on.
		fade.SetActive(false);
		// The close button first gets onCloseBtnClick from Parts.Button, and then a second
		// listener that activates the Fade node.
		Parts.Button("btn_Close", screen.transform, listener, "onCloseBtnClick").onClick.AddPersistentListener(fade, "SetActive", true);
		return screen;
	}

	static GameObject LevelFail()
	{
		GameObject screen = Canvas("LevelFail", Tags.LevelFail);
		LevelFailListener listener = screen.AddComponent<LevelFailListener>();
		Parts.Text("Title", screen.transform, "Level Failed");
		Parts.Button("btn_Home", screen.transform, listener, "onHomeBtnClick");
		Parts.Button("btn_Retry", screen.transform, listener, "onRetryBtnClick");
		Parts.Button("btn_Skip", screen.transform, listener, "onSkipBtnClick");
		listener.LeaderBoardPanel = LeaderBoard("LeaderBoardPanel", screen.transform);
		return screen;
	}

	static GameObject LevelSkip()
	{
		GameObject popup = Canvas("LevelSkip", "LevelSkip");
		Parts.Text("Message", popup.transform, "Skip this level for " + Constants.COINS_TO_SKIP_LEVEL + " coins?");
		foreach (string name in new[] { "btn_Yes", "btn_No" })
		{
			Button button = Parts.Button(name, popup.transform, null, null);
			// Each button gets its own OnClickHandlerScript and passes its own GameObject, so one
			// handler method can tell Yes from No.
			button.onClick.AddPersistentListener(button.gameObject.AddComponent<OnClickHandlerScript>(), "OnClick", button.gameObject);
		}
		return popup;
	}

	static GameObject PauseMenu()
	{
		GameObject menu = Canvas("PauseMenu", "LevelExit");
		Parts.Text("Title", menu.transform, "Paused");
		foreach (string name in new[] { "btn_Resume", "btn_Restart", "btn_Home" })
		{
			// Every pause button owns a separate LevelExitListener, all calling BtnOnClick.
			Own<LevelExitListener>(name, menu.transform, "BtnOnClick");
		}
		return menu;
	}

	static GameObject RateUsConfirmation()
	{
		GameObject popup = Canvas("RateUsConfirmation");
		popup.AddComponent<GvrBasePointerRaycaster>();
		RateUsConfirmationListener listener = popup.AddComponent<RateUsConfirmationListener>();
		Parts.Text("Message", popup.transform, "Enjoying the game? Rate us!");
		Parts.Button("btn_Yes", popup.transform, listener, "onBtnYes");
		Parts.Button("btn_No", popup.transform, listener, "onBtnNo");
		return popup;
	}

	static GameObject LevelRateUs()
	{
		GameObject popup = Canvas("LevelRateUs", "RateUs");
		// Nine buttons, each with its own LevelRateUsListener calling BtnOnClick.
		foreach (string name in new[] { "btn_Never", "btn_Later", "btn_Cancel", "btn_Review", "Star1", "Star2", "Star3", "Star4", "Star5" })
		{
			Own<LevelRateUsListener>(name, popup.transform, "BtnOnClick");
		}
		GameObject toggles = Parts.Ui("StarsPanel", popup.transform, "StarsPanel");
		GameObject row = Parts.Ui("StarRow", popup.transform);
		GameObject filled = Parts.Ui("FilledStars", row.transform);
		GameObject empty = Parts.Ui("EmptyStars", row.transform);
		// For each index 1 to 5 it makes a toggle, a Rate button and a filled and an empty star
		// image. The Image names repeat under three parents, so a lookup by name must start from
		// the right parent.
		for (int i = 1; i <= 5; i++)
		{
			Parts.Ui("Image" + i, toggles.transform).AddComponent<Toggle>();
			Own<RateUsContoller>("Rate" + i, row.transform, "BtnOnClick");
			// Filled stars start hidden and empty ones visible, so the row first shows no rating.
			Parts.Image("Image" + i, filled.transform).gameObject.SetActive(false);
			Parts.Image("Image" + i, empty.transform);
		}
		return popup;
	}
}
