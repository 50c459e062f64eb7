/*
 * Loads an interstitial through AdNetwork and records that it is ready in CentralVariables. All
 * three level-end entry points share one guard, which skips the ad when ads were removed or none
 * is loaded. Rewarded videos pay out only when watched to the end. The reward is chosen by
 * CentralVariables.videoAdRewardType and granted by finding the menu object that owns it.
 */
using UnityEngine;

/// <summary>
/// The game's side of the ads: interstitials at level ends unless ads were removed, and rewarded
/// videos whose reward CentralVariables.videoAdRewardType names.
/// </summary>
public class AdsManager : SingeltonBase<AdsManager>
{
	public void RequestForAd()
	{
		AdNetwork.LoadInterstitial(() => CentralVariables.isInterstitailAdLoaded = true);
	}

	public void ShowAdOnLevelEnd()
	{
		ShowInterstitial();
	}

	public void ShowLevelEndOrCategoryAd()
	{
		ShowInterstitial();
	}

	public void ShowLevelEndOrCategoryAdOnFail()
	{
		ShowInterstitial();
	}

	private void ShowInterstitial()
	{
		if (UserPrefs.isIgnoreAds || !CentralVariables.isInterstitailAdLoaded)
		{
			return;
		}
		// The flag is cleared before showing, so a second call does nothing until RequestForAd's
		// callback sets it again.
		CentralVariables.isInterstitailAdLoaded = false;
		AdNetwork.ShowInterstitial();
	}

	public void ShowRewardedVideo()
	{
		AdNetwork.ShowRewardedVideo(OnRewardedVideoClosed);
	}

	private void OnRewardedVideoClosed(bool watchedToEnd)
	{
		if (!watchedToEnd)
		{
			return;
		}
		// A reward type with no case here is ignored.
		switch (CentralVariables.videoAdRewardType)
		{
		case CentralVariables.VideoAdReward.LEVEL_UNLOCK:
			FindObjectOfType<LevelSelectionMenuListener>().UnlockLevelByWatchingVideo();
			break;
		case CentralVariables.VideoAdReward.MASSACRE_MODE_UNLOCK:
			FindObjectOfType<MainMenuListener>().UnlockMassacreMode();
			break;
		case CentralVariables.VideoAdReward.VR_MODE_UNLOCK:
			FindObjectOfType<MainMenuListener>().UnlockVRMode();
			break;
		case CentralVariables.VideoAdReward.UNLOCK_TEXTURE:
			FindObjectOfType<PlayerSelectionMenuManager>().TextureUnlockReward();
			break;
		}
	}
}
