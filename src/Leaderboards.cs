/*
 * Leaderboard side of LeaderboardManager over the sign-in/leaderboard service (GameCenter):
 * the signed-in player, leaderboard IDs by level and mode, score submission and retrieval, and the
 * service's leaderboard view. Loaded scores are handed back to the manager.
 */
using System.Collections.Generic;
using UnityEngine;

public class Leaderboards
{
	private IDMapStringString leaderboardIDs;

	// Only the service's IDs are needed here; the Steam IDs, texts and debug flags are not used.
	public void Initialise(ref IDMapStringString gameCenterIDs, ref IDMapStringString steamIDs, LeaderboardManager manager, string offlineText, string notRankedText, bool debugLeaderboards, bool debugAchievements)
	{
		leaderboardIDs = gameCenterIDs;
	}

	public void Authenticate(LeaderboardManager manager)
	{
		GameCenter.Authenticate();
	}

	// Empty while nobody is signed in.
	public string GetCurrentPlayerIdentifier()
	{
		return GameCenter.playerIdentifier;
	}

	// Keyed by mode and level, e.g. "Classic_3"; empty when the level has no leaderboard.
	public string GetLeaderboardID(int levelIndex, GameModes gameMode)
	{
		return leaderboardIDs.GetID(gameMode + "_" + levelIndex);
	}

	public void SubmitLeaderboardScore(string leaderboardID, int score, LeaderboardManager manager)
	{
		GameCenter.ReportScore(leaderboardID, score);

		manager.OnScoreForPlayerLoaded(GetCurrentPlayerIdentifier(), NewScore(leaderboardID, score));
	}

	public void RetrieveOnlineScoresForPlayer(LeaderboardManager manager)
	{
		Dictionary<string, int> loaded = GameCenter.LoadPlayerScores();
		if (loaded == null)
			return;

		List<LeaderboardScore> leaderboardScores = new List<LeaderboardScore>();
		foreach (KeyValuePair<string, int> entry in loaded)
		{
			leaderboardScores.Add(NewScore(entry.Key, entry.Value));
		}
		manager.OnScoresForPlayerLoaded(leaderboardScores);
	}

	public void RetrieveOnlineScoresForPlayer(int levelIndex, GameModes gameMode, LeaderboardManager manager)
	{
		Dictionary<string, int> loaded = GameCenter.LoadPlayerScores();
		string leaderboardID = GetLeaderboardID(levelIndex, gameMode);
		int score;

		if (loaded != null && loaded.TryGetValue(leaderboardID, out score))
			manager.OnScoreForPlayerLoaded(NewScore(leaderboardID, score));
	}

	public void ViewLeaderboards(LeaderboardManager manager)
	{
		GameCenter.ShowLeaderboard("");
	}

	// The loaded level's Classic leaderboard (level indices are scene indices).
	public void ViewLeaderboardsForCurrentLevel(LeaderboardManager manager)
	{
		GameCenter.ShowLeaderboard(GetLeaderboardID(Application.loadedLevel, GameModes.Classic));
	}

	private static LeaderboardScore NewScore(string leaderboardID, int score)
	{
		LeaderboardScore leaderboardScore = new LeaderboardScore();
		leaderboardScore.leaderBoardID = leaderboardID;
		leaderboardScore.score = score;
		return leaderboardScore;
	}
}
