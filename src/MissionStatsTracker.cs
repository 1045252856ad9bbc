// Statistics of the mission being played: gameMode is the name of its game mode.
public static class MissionStatsTracker {
	public static string gameMode = GameMode.Normal.ToString();
}
