/*
 * Builds a list of achievement menu items for one category and type once achievement data has
 * loaded, and refreshes them on completion or reset events. The first OnAchievementDataLoaded call
 * initialises the menu: it finds the control object by tag and creates one item per non-hidden
 * achievement. Later calls only update those items. The completion and reset handlers update
 * whatever items already exist.
 */
using UnityEngine;
using System.Collections.Generic;

public class InGameAchievementMenu : MonoBehaviour {
	//Prefabs.
	public GameObject achievementMenuItem;
	
	//Children.
	private List<InGameAchievementMenuItem> achievementItems = new List<InGameAchievementMenuItem>();
	[System.Serializable]
	public struct AchievementIcon{
		public InGameAchievement.AchievementDifficulty difficulty;
		public Texture icon;
	}
	private InGameAchievement[] achievements;
	public Transform achievementItemParent;
	public UIDragScroll scroller;
	
	public bool startActive;
	
	//Display options.
	public InGameAchievement.AchievementCategory displayCategory;
	public InGameAchievement.AchievementType displayType;
	
	private bool initialised = false;

	private void Initialise(){
		InGameAchievementControl achievementControl = GameObject.FindWithTag("AchievementControl").GetComponent("InGameAchievementControl") as InGameAchievementControl;
		if(achievementControl == null){
			Debug.LogWarning("Warning: Achievement list not set correctly.");
			return;
		}
		
		achievements = achievementControl.GetAchievements(displayCategory, displayType);
		Debug.Log ("achievements.length: " + achievements.Length);
		
		GenerateAchievementItems();
		// initialised is set only after a successful lookup, so a failed lookup is tried again on
		// the next data-load event.
		initialised = true;
	}

	private void GenerateAchievementItems(){
		//Generate achievement items.
		int counter = 0;
		for(int i=0; i < achievements.Length; i++){
			InGameAchievement achievement = achievements[i];
			if(achievement.hidden){
				continue;
			}
			// Hidden achievements take no slot because counter only advances for shown ones. Items
			// therefore sit 6.75 units apart along negative local z with no gaps; for example, the
			// third shown item is at z -13.5.
			GenerateAchievementItem(new Vector3(0f, 0f, counter*-6.75f), achievement, startActive);	
			counter++;		
		}
		
		//Initialise scroller.
		if(scroller != null && counter >= 7){
			Debug.Log ("InGameAchievementMenu SetMoveable 3");
			scroller.SetMoveable(true);	
			scroller.enabled = true;
			scroller.movementAxis = new Vector3(0, 0, 1);						
		}			
	}
	
	private void GenerateAchievementItem(Vector3 localPosition, InGameAchievement achievement, bool active){
		//Instantiate achievement menu item.
		GameObject achievementItemInstance = Instantiate(achievementMenuItem, transform.position, transform.rotation) as GameObject;
		//Set parent.
		achievementItemInstance.transform.parent = achievementItemParent;
			
		//Get menu item script.
		InGameAchievementMenuItem achievementItemScript = achievementItemInstance.GetComponent("InGameAchievementMenuItem") as InGameAchievementMenuItem;
		// An instance without the item script stays in the hierarchy but is not tracked, so
		// UpdateAchievementItems never reaches it.
		if(achievementItemScript == null){
			Debug.LogWarning("Warning: Unable to set inventory item.");
			return;
		}
		achievementItems.Add(achievementItemScript);
		achievementItemScript.Initialise(achievement, localPosition);
	}
	
	private void UpdateAchievementItems(){
		//Update the visiblity and state of all achievement items.
		foreach(InGameAchievementMenuItem menuItem in achievementItems){
			menuItem.UpdateAchievement();
		}
	}
	
	public void OnAchievementCompleted(){
		UpdateAchievementItems();
	}
	
	public void OnAchievementsReset(){
		UpdateAchievementItems();
	}

	public void OnAchievementDataLoaded(){
		if(initialised){
			UpdateAchievementItems();
		}
		else{
			Initialise();
		}
	}

	public void FreeMenu(){
		Destroy(gameObject);
	}
}
