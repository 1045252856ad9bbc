using UnityEngine;
using System.Collections.Generic;

// Holds the game's achievements and mini goals (the list on this component, on the object tagged
// "AchievementControl"; the shipped achievements when the list is empty). Once it has started, the
// scene hears OnAchievementDataLoaded; awards send OnAchievementCompleted.
public class InGameAchievementControl : MonoBehaviour {
	public static InGameAchievementControl instance;
	
	public InGameAchievement[] achievements;
	
	[HideInInspector]
	public bool dataLoaded;
	[System.NonSerialized]
	public InGameAchievement[] activeMiniGoals;
	
	// The achievements the game ships with: one per game mode for each award its scripts give.
	static readonly string[] shippedAwards = { "BigBoomBoom", "InTheFuture", "TacticalNuke", "LiftedNoble" };
	
	void Awake() {
		instance = this;
		if(achievements.Length == 0) {
			List<InGameAchievement> shipped = new List<InGameAchievement>();
			// The categories are named as the game modes the ids take.
			foreach(InGameAchievement.AchievementCategory category in new InGameAchievement.AchievementCategory[] {
				InGameAchievement.AchievementCategory.Easy, InGameAchievement.AchievementCategory.Normal, InGameAchievement.AchievementCategory.Hard }) {
				foreach(string award in shippedAwards) {
					InGameAchievement achievement = new InGameAchievement();
					achievement.id = "RESKIN_" + category + "_" + award;
					achievement.category = category;
					achievement.heading = award;
					shipped.Add(achievement);
				}
			}
			achievements = shipped.ToArray();
		}
	}
	
	void Start() {
		dataLoaded = true;
		MiniGoalManager.OnAchievementDataLoaded();
		SendToScene("OnAchievementDataLoaded");
	}
	
	public InGameAchievement[] GetAchievements(InGameAchievement.AchievementCategory category, InGameAchievement.AchievementType type) {
		List<InGameAchievement> found = new List<InGameAchievement>();
		foreach(InGameAchievement achievement in achievements) {
			if(achievement.type == type && (category == InGameAchievement.AchievementCategory.All || achievement.category == category)) {
				found.Add(achievement);
			}
		}
		return found.ToArray();
	}
	
	public InGameAchievement GetAchievement(string achievementID) {
		foreach(InGameAchievement achievement in achievements) {
			if(achievement.id == achievementID) {
				return achievement;
			}
		}
		return null;
	}
	
	// Broadcast to every object of the scene.
	public void SendToScene(string message) {
		foreach(Transform sceneObject in FindObjectsOfType(typeof(Transform))) {
			if(sceneObject.parent == null) {
				sceneObject.gameObject.BroadcastMessage(message, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
