/*
 * Hides the ad label and blanks its text when UserPrefs.isIgnoreAds is set, and otherwise shows
 * the label with a message about removing ads.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingMenuAdLabel : MonoBehaviour
{
	private void Start()
	{
		if (UserPrefs.isIgnoreAds)
		{
			this.labelBG.SetActive(false);
			this.AdText.text = string.Empty;
			return;
		}
		this.labelBG.SetActive(true);
		this.AdText.text = "Any Purchase will remove ads";
	}

	public Text AdText;

	public GameObject labelBG;
}
