// Stands in for the Google Play game services plugin, a sign-in service: a plain local stand-in.
// The player signs in locally, with no server; scores and achievements are kept for this run only.
using System.Collections.Generic;
using UnityEngine;

public enum GPGLeaderboardTimeScope { ALL_TIME }

public static class PlayGameServices
{
	static bool signedIn;
	static Dictionary<string, long> best = new Dictionary<string, long>();
	static List<string> unlocked = new List<string>();

	public static bool isSignedIn() { return signedIn; }

	public static void authenticate()
	{
		signedIn = true;
		Debug.Log("Game services: signed in locally");
	}

	// Keeps the best score of each board.
	public static void submitScore(string leaderboardId, long score)
	{
		long old;
		if (!best.TryGetValue(leaderboardId, out old) || score > old)
			best[leaderboardId] = score;
	}

	public static void showLeaderboard(string leaderboardId, GPGLeaderboardTimeScope timeScope)
	{
		long score;
		Debug.Log("Leaderboard " + leaderboardId + ": best score " + (best.TryGetValue(leaderboardId, out score) ? score.ToString() : "none"));
	}

	public static void unlockAchievement(string achievementId)
	{
		if (!unlocked.Contains(achievementId))
			unlocked.Add(achievementId);
	}

	public static void showAchievements()
	{
		Debug.Log("Achievements unlocked: " + (unlocked.Count > 0 ? string.Join(", ", unlocked) : "none"));
	}
}
