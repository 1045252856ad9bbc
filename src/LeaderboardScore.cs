/*
 * A player's score on one leaderboard. A value type, so a lookup that finds nothing gives score 0.
 */
public struct LeaderboardScore
{
	public string leaderBoardID;
	public int score;
}
