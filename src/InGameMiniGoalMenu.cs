/*
 * Drives the mini goal menu. When achievement data loads, it creates one item per active mini goal
 * plus an XP bar, and later reuses those items for new goals. ShowMiniGoalsMain clears
 * itemsInitialised, enables all buttons, has the mini goal manager activate either rating or mini
 * goals, and then either opens the next-goals popup or transitions straight to the menu.
 * activeUIElements gathers the item slide elements and the three buttons so that SetActiveButtons
 * can switch them together. NextPressed runs the stored callback, or resets the menus when none is
 * set.
 */
using UnityEngine;
using System.Collections.Generic;

public class InGameMiniGoalMenu : MonoBehaviour {
	private List<InGameMiniGoalMenuItem> menuItems;
	public Transform[] itemPositions = new Transform[3];
	public Transform[] shuffleTransforms = new Transform[3];
	public GameObject menuItemPrefab;
	
	private RankXPBar xpBar;
	public Transform xpBarPosition;
	public GameObject xpBarPrefab;
	
	public AudioSource audioNode;
	public AudioClip slideOnSound;
	public AudioClip slideOffSound;
	public AudioClip shuffleSound;
	public AudioClip goalsCompleteSound;
	
	List<UIElement> activeUIElements = new List<UIElement>();
	public UIMenu miniGoalsMenu;
	public UIMenuManager menuManager;
	
	private bool itemsInitialised = false;
	private float[] shuffleStartDelays = {0.0f, 0.2f, 0.4f};
	
	System.Action nextButtonCallback;

	public UIElement uiElementBack;
	public UIElement uiElementMenu;
	public UIElement uiElementNext;
	
	public PauseGameControl pauseGameControl;
	public PromotionPopup promotionPopup;
	public RewardRoulette rewardRoulette;
	public MiniGoalsComplete miniGoalsCompletePopup;
	public AchievementCounter minigoalCounter;
	public NotificationManager notificationManager;
		
	void Awake() {
		MiniGoalManager.RegisterAchievementDataLoadedDelegate(OnAchievementsDataLoaded);
	}

	public void OnAchievementsDataLoaded(){
		InitialiseItems();
	}
	
	private void InitialiseItems(){
		// Once the items are built, further data-load events do nothing until ShowMiniGoalsMain
		// clears the flag.
		if(itemsInitialised){
			return;
		}
		
		InGameAchievement[] miniGoals = MiniGoalManager.GetActiveMiniGoals();
				
		//Initialise.
		int miniGoalCount = (miniGoals == null) ? 0 : miniGoals.Length;
		if(miniGoalCount > 0){
			Initialise(miniGoals, false);
		}	
	}
			
	private void Initialise(InGameAchievement[] miniGoals, bool paused){
		//Generate minigoal menu items.
		if(menuItems == null){
			menuItems = new List<InGameMiniGoalMenuItem>();
			
			for (int i=0; i < miniGoals.Length; i++){
				GameObject menuItemInstance = Instantiate(menuItemPrefab) as GameObject;
				InGameMiniGoalMenuItem menuItemScript = menuItemInstance.GetComponent("InGameMiniGoalMenuItem") as InGameMiniGoalMenuItem;
				if(menuItemScript == null){
					Debug.LogWarning("Warning: Unable to load minigoal menu item.");
					return;
				}
				
				// Each item starts at the local position of the shuffle transform with the same
				// index.
				menuItemInstance.transform.localPosition = shuffleTransforms[i].transform.localPosition;
				menuItems.Add(menuItemScript);
				menuItemScript.SetCurrentGoal(miniGoals[i]);
				menuItemScript.ResetMedal();
				menuItemScript.Hide();
				
				activeUIElements.Add(menuItemScript.slideOnOff);
			}
			
			//Generate xp bar.
			GameObject xpBarInstance = Instantiate(xpBarPrefab, xpBarPosition.position , xpBarPrefab.transform.rotation) as GameObject;
			xpBar = xpBarInstance.GetComponent("RankXPBar") as RankXPBar;
			xpBar.transform.parent = transform;
			xpBar.Display();
			
			//Initialise.
			for(int j=0; j < menuItems.Count; j++){
				menuItems[j].slideOnOff.slideOnSound = slideOnSound;
				menuItems[j].slideOnOff.slideOffSound = slideOffSound;
			}		
			
			activeUIElements.Add(uiElementBack);
			activeUIElements.Add(uiElementMenu);
			activeUIElements.Add(uiElementNext);
		}
		else{
			// Goals are matched to items by position, so the goal list must not be longer than
			// menuItems.
			int i = 0;
			foreach(InGameAchievement goal in miniGoals){
				menuItems[i].SetCurrentGoal(goal);
				i++;
			}
		}
		itemsInitialised = true;
	}
		
	/// <summary>
	/// Expects at least three built items. For each one it resets the medal, hides the item, then
	/// starts its slide-on.
	/// </summary>
	public void OnTransitionOn(){
		menuItems[0].ResetMedal();
		menuItems[1].ResetMedal();
		menuItems[2].ResetMedal();
		menuItems[0].Hide();
		menuItems[1].Hide();
		menuItems[2].Hide();
		menuItems[0].slideOnOff.ShowElement();
		menuItems[1].slideOnOff.ShowElement();
		menuItems[2].slideOnOff.ShowElement();
	}
	
	void SetActiveButtons(bool backButton, bool menuButton, bool nextButton){
		// The three buttons are matched by GameObject, and each one's flag sets its activation and
		// both click states. Every other element, meaning the item slides, is fully enabled.
		foreach(UIElement uiElement in activeUIElements){
			if(uiElement.gameObject == uiElementBack.gameObject){
				uiElementBack.ActivateOnClick(backButton);
				uiElementBack.DeactivateOnClick(backButton);
				uiElementBack.Activate(backButton);
			}
			else if(uiElement.gameObject == uiElementMenu.gameObject){
				uiElementMenu.ActivateOnClick(menuButton);
				uiElementMenu.DeactivateOnClick(menuButton);	
				uiElementMenu.Activate(menuButton);
			}
			else if(uiElement.gameObject == uiElementNext.gameObject){
				uiElementNext.ActivateOnClick(nextButton);
				uiElementNext.DeactivateOnClick(nextButton);
				uiElementNext.Activate(nextButton);
			}
			else{
				uiElement.Activate(true);
				uiElement.ActivateOnClick(true);
				uiElement.DeactivateOnClick(true);
			}
		}
	}

	public void ShowMiniGoalsMain(){
		//Make sure it reinitialises itself each time.
		itemsInitialised = false;
		
		SetActiveButtons(true, true, true);
		// With the callback cleared, NextPressed falls back to resetting the menus.
		nextButtonCallback = null;
		
		if(MiniGoalManager.ReadyToRating()){
			MiniGoalManager.ActivateRating();	
		}
		else{
			MiniGoalManager.ActivateMiniGoals();	
		}
		
		// Both flags are read before ResetCurrentMiniGoals runs, so the reset cannot change which
		// branch is taken below.
		bool alreadyBeenComplete = MiniGoalManager.JustBeenComplete();
		bool firstMiniGoal = MiniGoalManager.FirstIncompleteMiniGoal();
		
		if(alreadyBeenComplete) {
			MiniGoalManager.ResetCurrentMiniGoals();
		}
		
		InGameAchievement.enforcedPopupShown = false;
		// The popup path needs a just-completed set and a false first-incomplete check. If
		// CheckNextMiniGoals returns null in that path, neither the popup nor the menu transition
		// runs.
		if(!firstMiniGoal && alreadyBeenComplete){
			UIMenu nextMiniGoal = miniGoalsCompletePopup.CheckNextMiniGoals();
			if(nextMiniGoal != null) {
				miniGoalsCompletePopup.NextMiniGoalsCallback(new MiniGoalsComplete.NextMiniGoalsCallbackInfo(gameObject, miniGoalsMenu, notificationManager));
				miniGoalsCompletePopup.meterToMax = true;
				miniGoalsCompletePopup.ShowNextMiniGoalPopup();
			}
		}
		else {
			menuManager.TransitionToMenu(miniGoalsMenu, UIMenuManager.TransitionOptions.InstantTransition);
		}
	}
	
	public void ShowMiniGoalsInGame(System.Action callback, bool backButton, bool menuButton, bool nextButton){
	}
	
	public void NextPressed(){
		if(nextButtonCallback == null){
			menuManager.ResetMenus();
		}
		else{
			nextButtonCallback();
		}
	}
}
