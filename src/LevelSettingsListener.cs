/*
 * Runs the settings dialog. Each button carrying the script finds the sound and music buttons and
 * a ReferenceScript sprite source, creating the Referrer from Resources when none exists. It then
 * applies the saved sound setting to SoundManager. Clicks are routed by the button's name: the
 * sound and music toggles flip UserPrefs.isSound and save, the recording toggle only plays the
 * click sound, and Cancel destroys the dialog and returns to the main menu state.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSettingsListener : MonoBehaviour
{
	private GameObject btnMusic;
	private GameObject btnSound;
	private ReferenceScript references;

	void Start ()
	{
		btnMusic = GameObject.FindWithTag ("btnMusic");
		btnSound = GameObject.FindWithTag ("btnSound");
		// The Referrer prefab is instantiated only when no object with that tag is found;
		// otherwise the existing one supplies the sprites.
		if (GameObject.FindWithTag ("Referrer") == null) {
			GameObject referrer = (GameObject)Instantiate (Resources.Load ("Referrer"));
			references = referrer.GetComponent<ReferenceScript> ();
		} else {
			references = GameObject.FindWithTag ("Referrer").GetComponent<ReferenceScript> ();
		}
		// Only the Cancel instance syncs the sound button's sprite to the saved setting when the
		// dialog opens.
		if (this.gameObject.name.Equals ("btn_Cancel")) {
			if (!UserPrefs.isSound) {
				btnSound.GetComponent<Image> ().sprite = references.GetSprite ("sound-off");
			} else {
				btnSound.GetComponent<Image> ().sprite = references.GetSprite ("sound-on");
			}
		}
		if (UserPrefs.isSound) { 
			SingeltonBase<SoundManager>.Instance.UnMuteMusic ();
		} else {
			SingeltonBase<SoundManager>.Instance.MuteMusic ();
		}
	}
	
	public void BtnOnClick ()
	{
		if (name.Equals ("SoundToggle")) {
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
			SetSound ();
		} else if (name.Equals ("MusicToggle")) {
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
			SetMusic ();
		} else if (name.Equals ("RecordingToggle")) {
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
		} else if (name.Equals ("btn_Cancel")) {
			Close ();
		}
	}
	public void SetSound ()
	{
		if (UserPrefs.isSound) {
			UserPrefs.isSound = false;
			btnSound.GetComponent<Image> ().sprite = references.GetSprite ("sound-off");
			SingeltonBase<SoundManager>.Instance.MuteMusic ();
		} else {
			UserPrefs.isSound = true;
			btnSound.GetComponent<Image> ().sprite = references.GetSprite ("sound-on");
			SingeltonBase<SoundManager>.Instance.UnMuteMusic ();
		}
		UserPrefs.Save ();
	}
	/// <summary>
	/// Flips the same isSound flag as SetSound, but leaves the sound button's sprite unchanged.
	/// </summary>
	public void SetMusic ()
	{
		if (UserPrefs.isSound) {
			UserPrefs.isSound = false;
			SingeltonBase<SoundManager>.Instance.MuteMusic ();
		} else {
			UserPrefs.isSound = true;
			SingeltonBase<SoundManager>.Instance.UnMuteMusic ();
		}
		UserPrefs.Save ();
	}
	
	/// <summary>
	/// Plays the click sound and opens the privacy page in the system browser.
	/// </summary>
	public void privacyPolicy(){
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND);
		Application.OpenURL ("http://www.brilaro.com/privacy");
	}
	
	public void Close()
	{
		Destroy(GameObject.FindWithTag("LevelSettings"));
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.MAINMENU);
	}
}
