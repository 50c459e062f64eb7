/*
 * Checks that progress fields survive a save and load, that interstitials stay hidden while ads
 * are removed, and that an unpaid purchase unlocks nothing.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The game's own classes that every job rests on: saved progress, the ads and the store.
/// </summary>
public class ProgressTests
{
	[Fact]
	public void ProgressIsSavedToPlayerPrefsFileAndReadBack()
	{
		Harness.Start();
		// Defaults after start: first player unlocked, first unlockLevelsArrays entry 1, sound on.
		Assert.True(UserPrefs.playerUnlockArray[0]);
		Assert.Equal(1, UserPrefs.unlockLevelsArrays[0]);
		Assert.True(UserPrefs.isSound);

		UserPrefs.totalCoins = 120;
		UserPrefs.playerUnlockArray[3] = true;
		UserPrefs.unlockLevelsArrays[1] = 5;
		UserPrefs.LevelsStars[2, 1] = 3;
		UserPrefs.isSound = false;
		UserPrefs.Save();
		// Each saved field goes back to its default, so the asserts after Load pass only if Load
		// restores the saved values.
		UserPrefs.totalCoins = 0;
		UserPrefs.playerUnlockArray[3] = false;
		UserPrefs.unlockLevelsArrays[1] = 1;
		UserPrefs.LevelsStars[2, 1] = 0;
		UserPrefs.isSound = true;
		Engine.Reset();
		UserPrefs.Load();

		Assert.Equal(120, UserPrefs.totalCoins);
		Assert.True(UserPrefs.playerUnlockArray[3]);
		Assert.Equal(5, UserPrefs.unlockLevelsArrays[1]);
		Assert.Equal(3, UserPrefs.LevelsStars[2, 1]);
		Assert.False(UserPrefs.isSound);
	}

	[Fact]
	public void NoInterstitialWhileAdsAreRemoved()
	{
		Harness.Start(() => UserPrefs.isIgnoreAds = true);
		AdsManager.Instance.RequestForAd();
		AdsManager.Instance.ShowLevelEndOrCategoryAd();
		Assert.False(Harness.Logged("ad: interstitial"));

		// With the flag cleared, the fail-path call logs an interstitial.
		UserPrefs.isIgnoreAds = false;
		AdsManager.Instance.ShowLevelEndOrCategoryAdOnFail();
		Assert.True(Harness.Logged("ad: interstitial"));
	}

	[Fact]
	public void UnpaidPurchaseLogsFailureAndUnlocksNothing()
	{
		Harness.Start();
		// No payment is made, so the purchase should fail.
		GameManager.Instance.PurchasePackage(Constants.PACKAGE_UNLOCK_ALL_PLAYERS);
		Assert.True(Harness.Logged("design event: Store:IAP:Fail"));
		Assert.False(UserPrefs.playerUnlockArray[1]);
		Assert.False(UserPrefs.isIgnoreAds);
	}
}
