// Stand-in for the ad network: an interstitial is ready as soon as it is asked for and prints
// "ad: interstitial" when shown; a rewarded video prints "ad: rewarded video" and reports that it
// was watched to its end.
using System;
using UnityEngine;

public static class AdNetwork
{
	public static void LoadInterstitial(Action loaded)
	{
		loaded();
	}

	public static void ShowInterstitial()
	{
		Debug.Log("ad: interstitial");
	}

	public static void ShowRewardedVideo(Action<bool> closed)
	{
		Debug.Log("ad: rewarded video");
		closed(true);
	}
}
