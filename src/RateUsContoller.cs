/*
 * Handles the star rating buttons. A click lights stars up to the digit ending the button's name
 * by swapping images between the FilledStars and EmptyStars panels found in Start. Half a second
 * later it logs the rating, opens the store page chosen by the build flag, marks the game as
 * rated, destroys the rate-us dialog and returns to level complete.
 */
using UnityEngine;
using UnityEngine.UI;

public class RateUsContoller : MonoBehaviour
{
	private GameObject filledStarsPanel;
	private GameObject emptyStarsPanel;

	void Start ()
	{
		filledStarsPanel = GameObject.Find ("FilledStars");
		emptyStarsPanel = GameObject.Find ("EmptyStars");
		
	}
	
	void Update ()
	{
		
	}

	public void BtnOnClick ()
	{
		string buttonName = name;
		// For example, a name ending in 3 shows filled Image1 to Image3 and hides the matching
		// empty ones; a non-digit gives -1, so nothing changes.
		int lastDigit = ((int)char.GetNumericValue (buttonName [buttonName.Length - 1]));
		for (int i = 1; i <= lastDigit; i++) {
			string imageName = "Image" + i.ToString ();
			filledStarsPanel.transform.FindChild (imageName).gameObject.SetActive (true);
		}  
		for (int i = 1; i <= lastDigit; i++) {
			string imageName = "Image" + i.ToString ();
			emptyStarsPanel.transform.FindChild (imageName).gameObject.SetActive (false);
		}
		Invoke("RateUs" , 0.5f);
		// Variables.neverRateUs is set at once, but UserPrefs.isRatesUS is set only later inside
		// RateUs and is not saved in this class.
		Variables.neverRateUs = true;
	}

	private void RateUs () {
		SingeltonBase<GAManager>.Instance.LogDesignEvent ("RateUS:Rate");
		if (UserPrefs.isAmazonBuild) {
			Application.OpenURL ("amzn://apps/android?p=com.ralvilia.crocodileattack.vr");
		} else {
			Application.OpenURL ("market://details?id=com.ralvilia.crocodileattack.vr");
		}
		UserPrefs.isRatesUS = true;
		Destroy (GameObject.FindWithTag ("RateUs"));
		Resources.UnloadUnusedAssets();
		SingeltonBase<GameManager>.Instance.ChangeState (GameManager.SoundState.BUTTONCLICKSOUND, GameManager.GameState.LEVELCOMPLETE);
	}
	void sendRateUsCall() {
		Debug.Log ("sendRateUsCall");
		Application.OpenURL ("market://details?id=com.ralvilia.crocodileattack.vr");
	}
}
