// Stand-in for Google Play Games (GooglePlayGames), a sign-in and leaderboard service that is not
// rebuilt: the local player signs in at once, or cancels where cancelSignIn is set, and the
// player's leaderboard scores are held in memory (scores, by leaderboard id).
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
	public enum LeaderboardStart { PlayerCentered }

	public enum LeaderboardCollection { Public }

	public enum LeaderboardTimeSpan { AllTime }
}

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();
		public Dictionary<string, long> scores = new Dictionary<string, long>();
		public bool cancelSignIn;
		string defaultLeaderboard;

		public ILocalUser localUser
		{
			get { return this; }
		}

		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			return Instance;
		}

		public void Authenticate(Action<bool> callback)
		{
			callback(!cancelSignIn);
		}

		public void SetDefaultLeaderboardForUI(string leaderboardId)
		{
			defaultLeaderboard = leaderboardId;
		}

		public void ShowLeaderboardUI()
		{
			Console.WriteLine("Leaderboard shown: " + defaultLeaderboard);
		}

		public void LoadScores(string leaderboardId, LeaderboardStart start, int rowCount, LeaderboardCollection collection, LeaderboardTimeSpan timeSpan, Action<LeaderboardScoreData> callback)
		{
			callback(new LeaderboardScoreData { PlayerScore = new Score { value = scores.GetValueOrDefault(leaderboardId) } });
		}
	}

	public class LeaderboardScoreData
	{
		public IScore PlayerScore { get; internal set; }
	}

	class Score : IScore
	{
		public long value { get; set; }
	}
}
