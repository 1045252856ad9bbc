/*
 * Shows a "completed/total" label for either all achievements from the mini goal manager or the
 * active daily mini goals, as chosen by countActiveMiniGoals. SetValues recounts the chosen set
 * and then SetText writes the label. It runs on Start, on every enable and from the event handlers
 * below, and each handler returns early for events that belong to the other mode.
 */
using UnityEngine;

public class AchievementCounter : MonoBehaviour {
    public InGameAchievement.AchievementCategory displayCategory;
    public InGameAchievement.AchievementType displayType;
    public bool countActiveMiniGoals;

    int completedCount;
    int totalCount;

    public TextMesh text;

	// Use this for initialization
	void Start () {
        SetValues();
	}

    void OnEnable() {
        SetValues();
    }

    void SetValues() {
        MiniGoalManager minigoamManager = MiniGoalManager.GetMiniGoalManager();

        if(!countActiveMiniGoals) {
            InGameAchievement[] achievements = minigoamManager.GetAchievements();

            completedCount = 0;
            totalCount = achievements.Length;

            foreach(InGameAchievement achievement in achievements){
                if(achievement.complete){
                    completedCount++;
                }
            }
        }
        else {
            InGameAchievement[] achievements = MiniGoalManager.GetActiveDailyMiniGoals();
            // When the daily list is null, the old counts stay and the label is rewritten with
            // them, so it reads 0/0 if nothing was counted before.
            if(achievements != null) {
                completedCount = 0;
                totalCount = achievements.Length;

                foreach(InGameAchievement achievement in achievements){
                    if(achievement.complete){
                        completedCount++;
                    }
                }
            }
        }

        SetText();
    }

    void SetText() {
        text.text = completedCount.ToString() + "/" + totalCount.ToString();
    }

    /// <summary>
    /// In daily mode only mini goal check-offs refresh the count, because the three achievement
    /// events below return early.
    /// </summary>
    public void OnMiniGoalCheckedOff() {
        if(!countActiveMiniGoals) {
            return;
        }

        SetValues();
    }

    public void OnAchievementDataLoaded() {
        if(countActiveMiniGoals) {
            return;
        }

        SetValues();
    }

    public void OnAchievementCompleted(){
        if(countActiveMiniGoals) {
            return;
        }

        SetValues();
    }

    public void OnAchievementsReset(){
        if(countActiveMiniGoals) {
            return;
        }

        SetValues();
    }
}
