/*
 * Wraps Unity's Social API to sign in, report a score to one board and open the leaderboard view,
 * logging each result.
 */
using UnityEngine;

public static class LeaderboardManager
{
	public static void AuthenticateToGameCenter()
	{
		Social.localUser.Authenticate((bool success) =>
		{
			Debug.Log("Game Center sign-in: " + success);
		});
	}

	public static void ReportScore(long score, string leaderboardID)
	{
		Social.ReportScore(score, leaderboardID, (bool success) =>
		{
			Debug.Log("Reported " + score + " to " + leaderboardID + ": " + success);
		});
	}

	public static void ShowLeaderboard()
	{
		Social.ShowLeaderboardUI();
	}
}
