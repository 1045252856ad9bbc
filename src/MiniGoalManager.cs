using System;
using System.Collections.Generic;

// The mini goals of the InGameAchievementControl: three at a time are active, in list order.
public class MiniGoalManager {
	static MiniGoalManager miniGoalManager = new MiniGoalManager();
	static Action onAchievementDataLoaded;
	
	public static bool runOneOffPopup;
	
	public static MiniGoalManager GetMiniGoalManager() {
		return miniGoalManager;
	}
	
	// A delegate registered before the data is loaded is called once it is; after, at once.
	public static void RegisterAchievementDataLoadedDelegate(Action callback) {
		if(InGameAchievementControl.instance != null && InGameAchievementControl.instance.dataLoaded) {
			callback();
		}
		else {
			onAchievementDataLoaded += callback;
		}
	}
	
	public static void OnAchievementDataLoaded() {
		Action callbacks = onAchievementDataLoaded;
		onAchievementDataLoaded = null;
		if(callbacks != null) {
			callbacks();
		}
	}
	
	public InGameAchievement[] GetAchievements() {
		return InGameAchievementControl.instance.GetAchievements(InGameAchievement.AchievementCategory.All, InGameAchievement.AchievementType.Achievement);
	}
	
	static InGameAchievement[] GetMiniGoals() {
		return InGameAchievementControl.instance.GetAchievements(InGameAchievement.AchievementCategory.All, InGameAchievement.AchievementType.MiniGoal);
	}
	
	public static InGameAchievement[] GetActiveDailyMiniGoals() {
		return InGameAchievementControl.instance.GetAchievements(InGameAchievement.AchievementCategory.All, InGameAchievement.AchievementType.DailyMiniGoal);
	}
	
	public static InGameAchievement[] GetActiveMiniGoals() {
		ActivateMiniGoals();
		return InGameAchievementControl.instance.activeMiniGoals;
	}
	
	// Unless some are active, the first three incomplete mini goals become active.
	public static void ActivateMiniGoals() {
		if(InGameAchievementControl.instance.activeMiniGoals != null) {
			return;
		}
		List<InGameAchievement> goals = new List<InGameAchievement>();
		foreach(InGameAchievement goal in GetMiniGoals()) {
			if(!goal.complete && goals.Count < 3) {
				goals.Add(goal);
			}
		}
		InGameAchievementControl.instance.activeMiniGoals = goals.ToArray();
	}
	
	// Every mini goal is done.
	public static bool ReadyToRating() {
		foreach(InGameAchievement goal in GetMiniGoals()) {
			if(!goal.complete) {
				return false;
			}
		}
		return true;
	}
	
	// The last three mini goals stay on show.
	public static void ActivateRating() {
		InGameAchievement[] goals = GetMiniGoals();
		int count = Math.Min(3, goals.Length);
		InGameAchievementControl.instance.activeMiniGoals = new InGameAchievement[count];
		Array.Copy(goals, goals.Length - count, InGameAchievementControl.instance.activeMiniGoals, 0, count);
	}
	
	// All the active mini goals are complete.
	public static bool JustBeenComplete() {
		foreach(InGameAchievement goal in GetActiveMiniGoals()) {
			if(!goal.complete) {
				return false;
			}
		}
		return true;
	}
	
	// No mini goal has been completed yet.
	public static bool FirstIncompleteMiniGoal() {
		InGameAchievement[] goals = GetMiniGoals();
		return goals.Length > 0 && !goals[0].complete;
	}
	
	// The active mini goals make way for the next ones.
	public static void ResetCurrentMiniGoals() {
		InGameAchievementControl.instance.activeMiniGoals = null;
	}
}
