// Stand-in for the Unity engine: Social (sign-in and achievements), keeping what it is told.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class LocalUser
	{
		public string userName = "Player", id = "0";
		public bool authenticated;
		/// <summary>
		/// Sign-in here always succeeds at once and calls back with true; in Unity the outcome
		/// depends on the active social platform.
		/// </summary>
		public void Authenticate(Action<bool> callback) { authenticated = true; if (callback != null) callback(true); }
	}

	public static class Social
	{
		public static LocalUser localUser = new LocalUser();
		public static Dictionary<string, double> progress = new Dictionary<string, double>();
		public static Dictionary<string, long> scores = new Dictionary<string, long>();
		public static int achievementsUIShown;

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Social.progress[achievementID] = progress;
			if (callback != null) callback(true);
		}
		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			scores[board] = score;
			if (callback != null) callback(true);
		}
		public static void ShowAchievementsUI() { achievementsUIShown++; }

		internal static void Reset()
		{
			localUser = new LocalUser();
			progress.Clear(); scores.Clear();
			achievementsUIShown = 0;
		}
	}
}
