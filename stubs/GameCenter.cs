// Stand-in for the platform's player sign-in and leaderboard service (signed-in player, leaderboard
// scores, achievements and the service's own leaderboard/achievement views). Nothing leaves the
// process: what it is sent is kept here in memory. Nobody is signed in unless the host sets
// playerIdentifier; there is no sign-in screen.
using System.Collections.Generic;

public static class GameCenter
{
	public static string playerIdentifier = "";
	public static Dictionary<string, int> scores = new Dictionary<string, int>();
	public static Dictionary<string, float> achievements = new Dictionary<string, float>();
	// The service view last opened ("Leaderboard <id>" or "Achievements").
	public static string shownView;

	public static void Authenticate()
	{
	}

	// A leaderboard keeps the player's best score.
	public static void ReportScore(string leaderboardID, int score)
	{
		int best;
		if (!scores.TryGetValue(leaderboardID, out best) || score > best)
			scores[leaderboardID] = score;
	}

	// The signed-in player's scores by leaderboard ID; null when nobody is signed in.
	public static Dictionary<string, int> LoadPlayerScores()
	{
		return playerIdentifier.Length > 0 ? new Dictionary<string, int>(scores) : null;
	}

	public static void ShowLeaderboard(string leaderboardID)
	{
		shownView = "Leaderboard " + leaderboardID;
	}

	public static void ShowAchievements()
	{
		shownView = "Achievements";
	}

	public static void ReportAchievement(string achievementID, float percentComplete, bool showBanner)
	{
		achievements[achievementID] = percentComplete;
	}

	public static void ResetAchievements()
	{
		achievements.Clear();
	}
}
