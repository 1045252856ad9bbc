/*
 * Records one achievement or goal and its progress toward targetScore. Complete sets the score to
 * the target, pays coinReward through Wallet under the achievement's id, and then calls every
 * update callback registered by an owner. The callbacks and completeJustShown are not serialized.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

// One achievement or mini goal of the InGameAchievementControl's list.
[Serializable]
public class InGameAchievement {
	public enum AchievementCategory {
		All,
		Easy,
		Normal,
		Hard
	}
	
	public enum AchievementDifficulty {
		Easy,
		Medium,
		Hard
	}
	
	public enum AchievementType {
		Achievement,
		MiniGoal,
		DailyMiniGoal
	}
	
	public static bool enforcedPopupShown;
	
	// The id, as in "RESKIN_Normal_BigBoomBoom".
	public string id = "";
	public AchievementCategory category;
	public AchievementType type;
	public string heading = "";
	public string description1 = "";
	public string description2 = "";
	public string description3 = "";
	public int targetScore = 1;
	public int currentScore;
	public int coinReward;
	public bool hidden;
	public bool mustBePublished;
	public GameObject postLevelPopup;
	public bool complete;
	[NonSerialized]
	public bool completeJustShown;
	
	[NonSerialized]
	Dictionary<object, Action<InGameAchievement>> onUpdateCallbacks = new Dictionary<object, Action<InGameAchievement>>();
	
	public float percentComplete {
		// For example, a score of 3 out of 4 gives 0.75; a complete achievement always gives 1.
		get { return complete ? 1f : (float)currentScore / targetScore; }
	}
	
	public void RegisterOnUpdateCallback(object owner, Action<InGameAchievement> callback) {
		onUpdateCallbacks[owner] = callback;
	}
	
	public void UnregisterOnUpdateCallback(object owner) {
		onUpdateCallbacks.Remove(owner);
	}
	
	// Complete: its target is reached and its coins are paid.
	public void Complete() {
		// Does not check whether the achievement is already complete; AchievementControl calls it
		// only for incomplete ones.
		complete = true;
		currentScore = targetScore;
		Wallet.AwardCoins(id, coinReward);
		// Calling a copy lets a callback unregister itself while the loop runs.
		foreach(Action<InGameAchievement> callback in new List<Action<InGameAchievement>>(onUpdateCallbacks.Values)) {
			callback(this);
		}
	}
}
