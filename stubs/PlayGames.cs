// Stand-in for Google Play Games (a sign-in service, not rebuilt): a local player signs in, unless a
// test makes sign-in fail; achievements and scores reported are kept and printed.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		internal static PlayGamesPlatform Instance = new PlayGamesPlatform();
		internal static bool SignInFails;
		internal Dictionary<string, double> achievements = new Dictionary<string, double>();
		internal Dictionary<string, long> scores = new Dictionary<string, long>();

		public static void Activate() => Social.Active = Instance;

		public ILocalUser localUser => this;
		public bool authenticated { get; private set; }

		public void Authenticate(Action<bool> callback)
		{
			authenticated = !SignInFails;
			Debug.Log("[play games] sign-in " + (authenticated ? "succeeded" : "failed"));
			callback(authenticated);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (authenticated)
			{
				achievements[achievementID] = progress;
				Debug.Log("[play games] achievement " + achievementID + " " + progress);
			}
			callback(authenticated);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (authenticated)
			{
				scores[board] = score;
				Debug.Log("[play games] score " + score + " on " + board);
			}
			callback(authenticated);
		}

		public void ShowAchievementsUI() => Debug.Log("[play games] achievements:" + string.Concat(achievements.Select(a => " " + a.Key + "=" + a.Value)));

		public void ShowLeaderboardUI(string leaderboardId) => Debug.Log("[play games] leaderboard " + leaderboardId + ":" + string.Concat(scores.Select(s => " " + s.Key + "=" + s.Value)));
	}
}
