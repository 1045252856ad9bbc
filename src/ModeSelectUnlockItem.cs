using UnityEngine;
using catalogs;

public class ModeSelectUnlockItem : MonoBehaviour {
	public enum UnlockModeKills
	{
		Timebomb = 250,
		Arcade = 500,
		Survival = 1000,
		Max = 1000
	}
	
	public UnlockModeKills unlockKills;
	
	//Mode to enable.
	public string unlockModeItem;
	
	//Text nodes.
	public TextMesh unlockText;
	public Renderer scoreText;
	
	public UIElement uiElement;
	public UIElement lockedUIIElement; 
	
	public StatCounter bodyCounter;
	private bool lockedStateDirty = true;
	
	public int achievementValue;
	
	private UIMenuManager uiMenuManager;
	public StoreMenu storeMenuGenerator;
	private StoreItem storeItem;
	
	public UIMenu startScreenBackgroundMenu;
	public UIMenu storeMainMenu;
	public UIMenu storeUnlockMenu;
	public UIMenu lockedMessage;

	
	// Use this for initialization
	void Awake () {
		storeItem  = storeMenuGenerator.GetStoreItemByName(unlockModeItem);
		PersistantLevelDataManager.instance.RegisterOnLevelDataLoadedDelegate(Initialise);
        Initialise();
	}

    private void Initialise() {
        uiMenuManager = (UIMenuManager)transform.parent.parent.GetComponent(typeof(UIMenuManager));
        uiMenuManager.onBackButton -= PressedLocked;
        uiMenuManager.onBackButton += PressedLocked;
        UpdateButton();
    }
	
	private void UpdateButton(){
		if(bodyCounter.Count >= (int)unlockKills){
			if(uiMenuManager) {
				uiMenuManager.onBackButton -= PressedLocked;
			}
			bool itemEnabled;
			if((Catalog.IsInitialised() == false) || (Catalog.catalogData == null)) {
				itemEnabled = false;
			}
			else{
				itemEnabled = (Catalog.catalogData.GetItem(unlockModeItem).equipState == CatalogItemEquipState.Equipped);
			}
			
			if(lockedStateDirty) {
				lockedUIIElement.Hide(true);
				uiElement.Activate(true, itemEnabled);
				uiElement.ActivateOnClick(true, itemEnabled);
				enabled = false;
				lockedStateDirty = false;
			}
		}
		else{
			unlockText.text = "UNLOCK AT " + ((int)unlockKills).ToString() + " KILLS";
		}	
		
		if(lockedUIIElement.isVisible) {
			uiMenuManager.onBackButton -= PressedLocked;
			uiMenuManager.onBackButton += PressedLocked;
		}
		
		unlockText.gameObject.SetActive(!lockedUIIElement.isVisible);
		scoreText.gameObject.SetActive(lockedUIIElement.isVisible);
	}
	
	void Update() {
		UpdateButton();
	}
	
	void OnEnable() {
		PressedLocked();
	}
	
	//called when this timebomb button is pressed while locked
	//this will open up the patrons club dialog if they pressed timebomb
	void PressedLocked(){
		if(storeItem != null){
			if(storeItem.itemName == StoreMenu.PATRONS_CLUB){
					if(uiMenuManager.nextMenu != startScreenBackgroundMenu &&
						uiMenuManager.nextMenu != storeMainMenu && 
						uiMenuManager.nextMenu != storeUnlockMenu) {

						ProceedToStore();
					}
					
					return;
			}
		}
			
		//only show this timebombs guide thing in the main menu
		if(uiMenuManager.nextMenu != startScreenBackgroundMenu){
			return;	
		}
		
		//activate the locked body message
		if(lockedMessage != null){
			uiMenuManager.TransitionToMenu(lockedMessage, UIMenuManager.TransitionOptions.None);
			
			//this will display the unlock at x bodies left window when the dialog comes up
			MessageCallback callback = lockedMessage.GetComponent<MessageCallback>();
			if(callback != null) {
				callback.SetCallback(ProceedToStore);
			}
		}	
	}
	
	void ProceedToStore(){
		//need to proceed to the store in the right way
		uiMenuManager.TransitionToMenu(storeUnlockMenu, UIMenuManager.TransitionOptions.None);
	}
}
