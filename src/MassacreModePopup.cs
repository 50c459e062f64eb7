/*
 * Shows the popup message that matches the menu button recorded in Variables.currentButtonClick.
 * The OK button just closes the popup. The watch-video button records which reward to grant in
 * CentralVariables, asks the ad manager for a rewarded video, and then closes the popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class MassacreModePopup : MonoBehaviour {

	public GameObject VR_Mode_TEXT;
	public GameObject MASSACRE_MODE_TEXT;
	public GameObject UNLOCK_TEXTURE_TEXT;
	public GameObject VR_NOTSUPPORTED_TEXT;
	public GameObject watchVideoButton;
	public RectTransform ok_button;

	// Use this for initialization
	void Start () {
		if(Variables.currentButtonClick == Variables.ButtonClick.MASSACRE_MODE){
			MASSACRE_MODE_TEXT.SetActive(true);
		}

		// VR mode depends on a gyroscope. Without one, the popup shows the not-supported text,
		// hides the video button so nothing can be unlocked, and moves OK to the anchored position
		// (-9, -213).
		if(Variables.currentButtonClick == Variables.ButtonClick.VR_MODE){
			
			if(SystemInfo.supportsGyroscope){
				VR_Mode_TEXT.SetActive(true);
			}
			else{
				VR_NOTSUPPORTED_TEXT.SetActive(true);
				watchVideoButton.SetActive(false);
				ok_button.anchoredPosition = new Vector2(-9, -213);

			}
		}

		if(Variables.currentButtonClick == Variables.ButtonClick.UNLOCK_TEXTURE){
			UNLOCK_TEXTURE_TEXT.SetActive(true);
		}
	}

	public void ButtonOk(){
		Destroy(this.gameObject);
	}

	/// <summary>
	/// The reward type is written before ShowRewardedVideo is called, so it is already set when the
	/// ad starts. A click value outside the three cases starts no ad.
	/// </summary>
	public void OnWatchVideoMassacreModeButtonClick () {

		if(Variables.currentButtonClick == Variables.ButtonClick.MASSACRE_MODE){

			CentralVariables.videoAdRewardType = CentralVariables.VideoAdReward.MASSACRE_MODE_UNLOCK;
			SingeltonBase<AdsManager>.Instance.ShowRewardedVideo ();

		}
		else if(Variables.currentButtonClick == Variables.ButtonClick.VR_MODE){

			CentralVariables.videoAdRewardType = CentralVariables.VideoAdReward.VR_MODE_UNLOCK;
			SingeltonBase<AdsManager>.Instance.ShowRewardedVideo ();

		} 
		else if(Variables.currentButtonClick == Variables.ButtonClick.UNLOCK_TEXTURE){

			CentralVariables.videoAdRewardType = CentralVariables.VideoAdReward.UNLOCK_TEXTURE;
			SingeltonBase<AdsManager>.Instance.ShowRewardedVideo ();

		}

		// The popup is destroyed in every branch, whether or not a video was requested.
		Destroy(this.gameObject);
	}
}
