/*
 * Remembers whether the leaderboard view was opened from the menu.
 */
public static class Scoreboard
{
	public static bool viewFromMenu;
}
