// Stand-in for Google Play Games services, the sign-in and leaderboard service: Activate makes it
// Social's platform, Authenticate signs the local player in, ReportScore keeps a signed-in player's
// score on its board, ShowLeaderboardUI prints the scores reported to that board, best first.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
	public class PlayGamesClientConfiguration
	{
		public class Builder
		{
			public PlayGamesClientConfiguration Build()
			{
				return new PlayGamesClientConfiguration();
			}
		}
	}
}

namespace GooglePlayGames
{
	using GooglePlayGames.BasicApi;

	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		static PlayGamesPlatform instance;
		readonly Dictionary<string, List<long>> boards = new Dictionary<string, List<long>>();

		public static PlayGamesPlatform Instance
		{
			get { return instance ?? (instance = new PlayGamesPlatform()); }
		}

		public bool authenticated { get; private set; }

		public ILocalUser localUser
		{
			get { return this; }
		}

		public static void InitializeInstance(PlayGamesClientConfiguration configuration)
		{
			instance = new PlayGamesPlatform();
		}

		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			return Instance;
		}

		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			callback(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (authenticated)
			{
				if (!boards.ContainsKey(board))
				{
					boards[board] = new List<long>();
				}
				boards[board].Add(score);
			}
			callback(authenticated);
		}

		public void ShowLeaderboardUI(string board)
		{
			List<long> scores = boards.ContainsKey(board) ? new List<long>(boards[board]) : new List<long>();
			scores.Sort((a, b) => b.CompareTo(a));
			Debug.Log("leaderboard " + board + ": " + string.Join(", ", scores));
		}
	}
}
