/*
 * Achievement side of LeaderboardManager over the sign-in/leaderboard service (GameCenter):
 * reports progress under the service's achievement IDs, loads the player's achievements, resets
 * them and opens the service's achievements view.
 */
using System.Collections.Generic;

public class Achievements
{
	private IDMapStringString achievementIDs;
	private Dictionary<string, float> playerAchievements;

	public void Initialise(ref IDMapStringString gameCenterAchievementIDs)
	{
		achievementIDs = gameCenterAchievementIDs;
	}

	public void ReportAchievement(string achievementID, float completion, bool notification)
	{
		string serviceID = achievementIDs.GetID(achievementID);

		if (serviceID.Length > 0)
			GameCenter.ReportAchievement(serviceID, completion, notification);
	}

	public void RetrieveOnlineAchievementsForPlayer()
	{
		playerAchievements = GameCenter.LoadAchievements();
	}

	public void Reset(LeaderboardManager manager)
	{
		GameCenter.ResetAchievements();
	}

	public void ViewAchievements(LeaderboardManager manager)
	{
		GameCenter.ShowAchievements();
	}
}
