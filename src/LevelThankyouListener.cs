/*
 * Shows a thank-you popup with one of its two message images, chosen by how it was opened, and
 * closes it on OK.
 */
using UnityEngine;
using MKGlowSystem;
using UnityEngine.UI;

public class LevelThankyouListener : MonoBehaviour {

	public Image successful_purchase_text;
	public Image successul_unlocked_text;


	private void Start()
	{
		// A restore leaves only the unlocked text visible; any other source leaves only the
		// purchase text.
		if (Variables.isBtnRestoreSource) {
			successful_purchase_text.enabled = false;
		} else {
			
			successul_unlocked_text.enabled = false;

		}
	}


	//	to close level UI
	public void OnOkBtnClick()
	{
		Destroy (GameObject.FindWithTag ("LevelThankyou"));
		Resources.UnloadUnusedAssets (); 
	}

}
