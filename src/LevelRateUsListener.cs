/*
 * Handles the rate-us dialog's buttons. Never, Later and Cancel log the choice, destroy the dialog
 * and return to the level-complete state. Review and the star buttons mark the game as rated and
 * save, then half a second later call RateUs. RateUs opens a store page chosen by the build flag
 * and closes the dialog the same way.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelRateUsListener : MonoBehaviour
{
	private GameObject starsPanel;

	/// <summary>
	/// Runs for every button carrying the script; the stars panel is looked up for the star
	/// buttons, and only the Never instance enables the sub-menu background.
	/// </summary>
	void Start ()
	{
		starsPanel = GameObject.FindWithTag ("StarsPanel");
		if (this.gameObject.name.Equals ("btn_Never")) {
			SingeltonBase<SubMenuManager>.Instance.EnableBackground ();
		}
	}

	public void BtnOnClick ()
	{
		if (name.Equals ("btn_Never")) {
			SingeltonBase<GAManager>.Instance.LogDesignEvent ("RateUS:Never");
			Destroy (GameObject.FindWithTag ("RateUs"));
			// Never is the only choice here that also sets Variables.neverRateUs.
			Variables.neverRateUs = true;
			UserPrefs.isRatesUS = true;
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.LEVELCOMPLETIONSOUND, GameManager.GameState.LEVELCOMPLETE);
		} else if (name.Equals ("btn_Later")) {
			SingeltonBase<GAManager>.Instance.LogDesignEvent ("RateUS:Later");
			Destroy (GameObject.FindWithTag ("RateUs"));
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.LEVELCOMPLETIONSOUND, GameManager.GameState.LEVELCOMPLETE);
		} else if (name.Equals ("btn_Cancel")) {
			SingeltonBase<GAManager>.Instance.LogDesignEvent ("RateUS:Cancel");
			Destroy (GameObject.FindWithTag ("RateUs"));
			SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.LEVELCOMPLETIONSOUND, GameManager.GameState.LEVELCOMPLETE);
		} else if (name.Equals ("btn_Review")) {
			Invoke ("RateUs", 0.5f);
			UserPrefs.isRatesUS = true;
			UserPrefs.Save ();
		} else {
			string buttonName = name;
			// The star count comes from the name's final character: a name ending in 4 switches on
			// toggles Image1 to Image4. A non-digit yields -1, so no toggle is switched.
			int lastDigit = (int)char.GetNumericValue (buttonName [buttonName.Length - 1]);
			for (int i = 1; i <= lastDigit; i++) {
				string imageName = "Image" + i.ToString ();
				starsPanel.transform.FindChild (imageName).gameObject.GetComponent<Toggle> ().isOn = true;
			}
			// Invoked by name after 0.5 seconds, so the lit stars stay visible for that long
			// before RateUs destroys the dialog.
			Invoke ("RateUs", 0.5f);
			UserPrefs.isRatesUS = true;
			UserPrefs.Save ();
		}
	}

	/// <summary>
	/// Logs the rating, opens one of two store links depending on the build flag, marks the game as
	/// rated and returns to level complete before removing the dialog.
	/// </summary>
	private void RateUs(){
		SingeltonBase<GAManager>.Instance.LogDesignEvent ("RateUS:Rate");
		if (UserPrefs.isAmazonBuild) {
			Application.OpenURL ("amzn://apps/android?p=com.ralvilia.crocodileattack.vr");
		} else {
			Application.OpenURL ("market://details?id=com.ralvilia.crocodileattack.vr");
		}
		UserPrefs.isRatesUS = true;
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.LEVELCOMPLETIONSOUND, GameManager.GameState.LEVELCOMPLETE);
		Destroy (GameObject.FindWithTag ("RateUs"));
		Resources.UnloadUnusedAssets ();
	}

	void sendRateUsCall() {
		Debug.Log ("sendRateUsCall");
		Application.OpenURL ("market://details?id=com.ralvilia.crocodileattack.vr");
	}
}
