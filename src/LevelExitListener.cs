/*
 * Runs the pause dialog shown when the player tries to leave a level. The script sits on each of
 * the dialog's buttons, so every instance's Start freezes time, sets the shared paused flag and
 * mutes music. A click restores time, then branches on the button's name. Resume and Cancel close
 * the dialog and return to gameplay, Restart reloads the gameplay scene, and Home stops the HUD
 * and loads the menu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelExitListener : MonoBehaviour
{
	private GameObject manager;

	/// <summary>
	/// Runs once for every button carrying the script, and only the Cancel instance enables the
	/// sub-menu background.
	/// </summary>
	void Start ()
	{
		Time.timeScale = 0;
		manager = GameObject.Find ("Manager");

		if (this.gameObject.name.Equals ("btn_Cancel")) {
			SingeltonBase<SubMenuManager>.Instance.EnableBackground ();
		}

		Variables.isPaused = true;
		manager.GetComponent<PauseResume> ().pauseGame ();

		if (UserPrefs.isSound) {
			SingeltonBase<SoundManager>.Instance.muteMusicExceptEffectSource ();
		}
	}
	public void BtnOnClick ()
	{
		// Time is restored before any branch, so the resumed game or the newly loaded scene starts
		// with the normal time scale.
		Time.timeScale = 1.0f;
		if (UserPrefs.isSound) {
			SingeltonBase<SoundManager>.Instance.UnMuteMusic ();
		}
		if (name.Equals ("btn_Resume") || name.Equals ("btn_Cancel")) {
			Variables.isPaused = false;
			Destroy (GameObject.FindWithTag ("LevelExit"));
			Resources.UnloadUnusedAssets ();
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
			manager.GetComponent<PauseResume> ().resumeGame ();
		} else if (name.Equals ("btn_Restart")) {
			SingeltonBase<AdsManager>.Instance.ShowAdOnLevelEnd ();
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
			manager.GetComponent<PauseResume> ().resumeGame ();
			Variables.isPaused = false;
			Destroy (GameObject.FindWithTag ("LevelExit"));
			// The load is asynchronous, so the state changes and the mission type setup below run
			// before the new scene becomes active.
			SceneManager.LoadSceneAsync ("GamePlayScene");
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.GAMEPLAY);
			SingeltonBase<GameManager>.Instance.SetMissionType ();
		} else if (name.Equals ("btn_Home")) {
			SingeltonBase<AdsManager>.Instance.ShowAdOnLevelEnd ();
			Variables.isPaused = false;
			Destroy (GameObject.FindWithTag ("LevelExit"));
			manager.GetComponent<PauseResume> ().resumeGame ();
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.NONE);
			// The HUD's event handler is stopped while the gameplay scene still exists, before the
			// menu scene replaces it.
			GameObject.FindWithTag ("Hud").GetComponent<EventHandler> ().StopEverything ();
			Resources.UnloadUnusedAssets ();
			Application.LoadLevel ("MenuScene");
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
		}
	}
}
