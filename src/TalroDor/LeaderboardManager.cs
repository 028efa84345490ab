using UnityEngine;
using GooglePlayGames;

namespace TalroDor.social
{
	/// <summary>
	/// The game's leaderboard on Google Play Games.
	/// </summary>
	public static class LeaderboardManager
	{
		public const string leaderboardId = "YOUR_LEADERBOARD_ID";

		public static void Init()
		{
			PlayGamesPlatform.Instance.SetDefaultLeaderboardForUI(leaderboardId);
		}

		public static void ShowLeaderboardUI()
		{
			Social.ShowLeaderboardUI();
		}
	}
}
