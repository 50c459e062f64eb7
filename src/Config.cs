/*
 * Sets up the Google Play Games platform and keeps this object alive across scene loads. A
 * successful sign-in reports the stored kill count to a leaderboard and then opens that
 * leaderboard's UI.
 */
using System;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class Config : MonoBehaviour
{
	private void Start()
	{
		UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
		this.init();
	}

	public void init()
	{
		PlayGamesClientConfiguration configuration = new PlayGamesClientConfiguration.Builder().Build();
		PlayGamesPlatform.InitializeInstance(configuration);
		// Activate makes Play Games the provider behind Social, so the Social calls below go to
		// it.
		PlayGamesPlatform.Activate();
	}

	public void signin()
	{
		Social.localUser.Authenticate(delegate(bool success)
		{
			if (success)
			{
				this.UpdateScore();
			}
			else
			{
				Debug.Log("Error Sign-in to LeaderBoard");
			}
		});
	}

	public void UpdateScore()
	{
		Social.ReportScore(UserPrefs.leaderboardKills, "YOUR_LEADERBOARD_ID", delegate(bool success)
		{
		});
		// The UI opens as soon as the report is sent, without waiting for its callback.
		this.ShowLeaderBoard();
	}

	public void ShowLeaderBoard()
	{
		PlayGamesPlatform.Instance.ShowLeaderboardUI("YOUR_LEADERBOARD_ID");
	}
}
