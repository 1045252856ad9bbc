using UnityEngine;

// Awards the achievements of the InGameAchievementControl. An id may hold "{0}" for the game mode of
// the chosen difficulty, as in "RESKIN_{0}_BigBoomBoom".
public static class AchievementControl {
	static InGameAchievement lastAwarded;
	
	// An award message: it is spawned and the achievement of its name awarded.
	public static void AwardAchievement(GameObject awardMessage) {
		Object.Instantiate(awardMessage);
		AwardAchievement(awardMessage.name);
	}
	
	public static void AwardAchievement(string achievementID, Transform spawnPoint, GameObject awardMessage) {
		Object.Instantiate(awardMessage, spawnPoint.position, spawnPoint.rotation);
		AwardAchievement(achievementID);
	}
	
	public static void AwardAchievement(string achievementID) {
		InGameAchievementControl control = InGameAchievementControl.instance;
		if(control == null) {
			return;
		}
		InGameAchievement achievement = control.GetAchievement(string.Format(achievementID, CurrentGameMode()));
		if(achievement == null || achievement.complete) {
			return;
		}
		achievement.Complete();
		lastAwarded = achievement;
		SaveGameManager.Trigger(SaveGameManager.onAchievementCompletedEvent, true);
		control.SendToScene("OnAchievementCompleted");
	}
	
	// Several ids, separated by commas.
	public static void AwardAchievements(string achievementIDs) {
		foreach(string achievementID in achievementIDs.Split(',')) {
			AwardAchievement(achievementID.Trim());
		}
	}
	
	// The award's own message stands in for the achievement UI: its completion counts as shown.
	public static void HideAchievementUI() {
		if(lastAwarded != null) {
			lastAwarded.completeJustShown = true;
		}
	}
	
	public static GameMode CurrentGameMode() {
		switch(DifficultySettings.Instance.GetCurrentMode()) {
			case DifficultyMode.Easy:
				return GameMode.Easy;
			case DifficultyMode.Normal:
				return GameMode.Normal;
			default:
				return GameMode.Hard;
		}
	}
}
