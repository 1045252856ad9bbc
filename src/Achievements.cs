/*
 * Achievement side of LeaderboardManager over the sign-in/leaderboard service (GameCenter):
 * reports progress under the service's achievement IDs, resets them and opens the service's
 * achievements view.
 */
public class Achievements
{
	private IDMapStringString achievementIDs;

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
