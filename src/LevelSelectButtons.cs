/*
 * Builds a button for each unlocked, non-hidden level after the level pack offset and labels it
 * with the level's display name. Buttons are built in Start if levels are already loaded,
 * otherwise on the level-data-loaded event when none exist yet. DisplayLevelsFromChapter relabels
 * the existing buttons. levelButtons and levelButtonIndices are filled together, so entry i of one
 * list belongs to entry i of the other.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelSelectButtons : MonoBehaviour {
	public Transform levelButtonParent;
	public UIDragScroll scroller;
	
	public GameObject LevelButtonPrefab;
	public string buttonPositionNodeName;
	public string buttonTextNodeName;
	public string buttonUIElementNodeName;
	
	public float colliderBaseWidth;
	public float colliderSizePerCharacter;

	public bool startActive;
	
	private int currentChapter;

	public UIMenuManager uiMenuManager;
	public UIMenu startScreenBackgroundMenu;
	public UIMenu storeMainMenu;
	public UIMenu lockedMessage;
	public MessageCallback lockedMessageCallBack;
	public UIMenu storeUnlockMenu;
	public StoreMenu storeMenuGenerator;

	private PersistantLevelDataManager levelData;
	
	private List<GameObject> levelButtons;
	private List<int> levelButtonIndices = new List<int>();
	
	private void Start(){
		//get the data manager.
		levelData = PersistantLevelDataManager.GetDataManager();
		levelData.RegisterOnLevelDataLoadedDelegate(OnLevelDataLoaded);
		
		levelButtons = new List<GameObject>();
		
		if(levelData.levelsLoaded){
			GenerateLevelButtons();
		}
	}
	
	private void GenerateLevelButtons(){
		levelButtons.Clear();
		levelButtonIndices.Clear();
		int counter = 1;
		// Loop index i maps to list entry i + levelPackOffsetIndex and to scene index
		// sceneIndexStart + i + levelPackOffsetIndex.
		for(int i = 0; i < levelData.persistantLevelDataList.Length - catalogs.Catalog.levelPackOffsetIndex; i++) {
			//if we have unlocked the level, we need to generate the button.
			if(levelData.IsLevelUnlocked(levelData.sceneIndexStart + i + catalogs.Catalog.levelPackOffsetIndex)) {
				GenerateLevelButton(i,
					new Vector3(0f, 0f, counter - 1));	
				// counter also advances for unlocked levels that GenerateLevelButton skips as
				// hidden, so each such level leaves an empty z slot.
				counter++;
			}
		}
		
		//Initialise scroller.
		if(scroller != null && counter >= 7){
			Debug.Log("LevelSelectButtons SetMoveable 3");
			scroller.SetMoveable(true);	
			scroller.enabled = true;	
			scroller.movementAxis = new Vector3(0, 0, 1);						
		}	
	}
	
	//Level.ButtonPosition
	public void GenerateLevelButton(int index, Vector3 position){
		if(LevelButtonPrefab == null){
			Debug.LogWarning("Warning: Level button not set.");
			return;	
		}
		
		if(levelData.persistantLevelDataList[index+catalogs.Catalog.levelPackOffsetIndex].levelHidden == true) {
			return;
		}
		
		GameObject levelButtonInstance = Instantiate(LevelButtonPrefab) as GameObject;
		
		//Set parent and remove position node.
		levelButtonInstance.transform.parent = levelButtonParent;
		levelButtonInstance.transform.localRotation = Quaternion.identity;
		// The position node's world position is applied and the node is destroyed; the local
		// position set below then replaces that position.
		GameObject levelButtonPosition = levelButtonInstance.transform.FindChild(buttonPositionNodeName).gameObject;
		levelButtonInstance.transform.position = levelButtonPosition.transform.position;
		DestroyImmediate(levelButtonPosition);
		
		// Buttons sit one unit apart along z starting at 23. For example, slot counter 1 lands at
		// z 23 and slot 3 at z 25.
		position += new Vector3(0f, 0f, 23f);
		levelButtonInstance.transform.localPosition = position;
		levelButtons.Add(levelButtonInstance);
		levelButtonIndices.Add(index);
		
		DisplayLevelOnButton(levelButtonInstance, index);
	}
	
	public void OnLevelDataLoaded(){
		gameObject.SetActive(true);
		// Buttons are built only once; a repeated event only re-enables the object.
		if(levelButtons.Count == 0){
			GenerateLevelButtons();	
		}
	}

	public void DisplayLevelsFromChapter(int chapterIndex){
		// currentChapter is stored, but labels come only from each button's level index.
		currentChapter = chapterIndex;
		
		if(levelButtons == null){
			GenerateLevelButtons();	
		}
		
		//Display proper levels based on chapter.
		for(int i = 0; i < levelButtons.Count; i++){
			GameObject button = levelButtons[i];
			DisplayLevelOnButton(button, levelButtonIndices[i]);
		}
	}
	
	private void DisplayLevelOnButton(GameObject levelButton, int levelIndex){
		//Set level text.
		GameObject levelText = levelButton.transform.FindChild(buttonTextNodeName).gameObject;
		TextMesh levelTextMesh = levelText.GetComponent("TextMesh") as TextMesh;
		if(levelTextMesh == null){
			Debug.LogWarning("Warning: Level text not found.");
			return;
		}
				
		//Show or hide as appropriate.	
		levelTextMesh.text = levelData.persistantLevelDataList[levelIndex+catalogs.Catalog.levelPackOffsetIndex].displayName;		
	}
}
