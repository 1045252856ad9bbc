/*
 * Menu entry points for the online leaderboard and achievement views. Each launch first tells the
 * cached MusicController, when one was found, that leaderboards are active, then asks the
 * LeaderboardManager singleton to open the view.
 */
using UnityEngine;

public class LeaderboardLauncher : MonoBehaviour 
{
	private LeaderboardManager leaderboardManager;
	private MusicController musicController;
	
	// Use this for initialization
	void Start () 
	{
		leaderboardManager = LeaderboardManager.GetLeaderboardManager();
		musicController = MusicController.GetMusicController();
	}
	
	//Opens the leaderboard for the current level.
	private void LaunchLeaderboardsForCurrentLevel()
	{		
		if(musicController)
		{
			musicController.LeaderboardsActivated(true);
		}
		
		// Set before opening so Scoreboard knows the view came from the menu; the achievements
		// path leaves it untouched.
		Scoreboard.viewFromMenu = true;
		LeaderboardManager.GetLeaderboardManager().ViewLeaderboardsForCurrentLevel();	
	}
	
	private void LaunchLeaderboards()
	{		
		if(musicController)
		{
			musicController.LeaderboardsActivated(true);
		}
		
		Scoreboard.viewFromMenu = true;
		LeaderboardManager.GetLeaderboardManager().ViewLeaderboards();	
	}
	
	private void LaunchAchievements()
	{
		if(musicController)
		{
			musicController.LeaderboardsActivated(true);
		}
		
		LeaderboardManager.GetLeaderboardManager().ViewAchievements();	
	}
	
	private void ResetAchievements()
	{		
		LeaderboardManager.GetLeaderboardManager().ResetAchievements();	 
    }
	
}
