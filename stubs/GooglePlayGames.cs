// Sign-in stand-in for Google Play Games: signs in a local player named "Player" and keeps the
// best score of each board and each achievement's progress in memory. Every call reports failure
// before sign-in.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform ();
		readonly Dictionary<string, long> scores = new Dictionary<string, long> ();
		readonly Dictionary<string, double> achievements = new Dictionary<string, double> ();

		public bool authenticated { get; private set; }

		public string userName {
			get { return authenticated ? "Player" : ""; }
		}

		public ILocalUser localUser {
			get { return this; }
		}

		public static void Activate ()
		{
			Social.Active = Instance;
		}

		/// <summary>
		/// Sign-in here succeeds at once with no interface, unlike the real plug-in, where it can
		/// fail or be cancelled.
		/// </summary>
		public void Authenticate (Action<bool> callback)
		{
			authenticated = true;
			callback (true);
		}

		public void ReportScore (long score, string board, Action<bool> callback)
		{
			if (authenticated)
				scores[board] = Math.Max (score, scores.GetValueOrDefault (board));
			callback (authenticated);
		}

		public void ReportProgress (string achievementID, double progress, Action<bool> callback)
		{
			if (authenticated)
				achievements[achievementID] = Math.Max (progress, achievements.GetValueOrDefault (achievementID));
			callback (authenticated);
		}

		public void IncrementAchievement (string achievementID, int steps, Action<bool> callback)
		{
			if (authenticated)
				achievements[achievementID] = achievements.GetValueOrDefault (achievementID) + steps;
			callback (authenticated);
		}

		public void ShowLeaderboardUI (string board)
		{
			Console.WriteLine (authenticated ? "leaderboard " + board + ": best " + scores.GetValueOrDefault (board) : "leaderboard: not signed in");
		}

		public void ShowAchievementsUI ()
		{
			foreach (var a in achievements)
				Console.WriteLine ("achievement " + a.Key + ": " + a.Value);
		}
	}
}
