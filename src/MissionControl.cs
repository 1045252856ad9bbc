using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class MissionControl : MonoBehaviour
{
    private static MissionControl missionControlInstance;

    public UIMenuManager uiManager;
    public UIMenu baseCampMenu;
    public string baseCamp;
    public string nextLevel;
    public UIMenu levelSelect;
    public InfoMessage infoMessage;

    int[] randomArcadeLevels = new int[8] { 20, 29, 41, 50, 51, 62, 67, 101 };
    int[] randomTimebombLevels = new int[8] { 19, 28, 40, 49, 50, 61, 66, 100 };
    List<int> randomArcadeLevelsList;
    List<int> randomTimebombLevelsList;

    GameObject persistantDataObject;
    PersistantLevelDataManager levelData;

    // Weapons and armour whose intro message the drop-off shows, highest priority first.
    public bool lowestFirstArmour;
    public bool lowestFirstMG42;
    public bool lowestFirstRifle;
    public bool lowestFirstRevolver;
    public bool lowestFirstShotgun;
    public bool lowestFirstShieldGun;


    void Awake()
    {
        missionControlInstance = this;
    }

    // Use this for initialization
    void Start()
    {
        //get the persistant level data.
        levelData = PersistantLevelDataManager.GetDataManager();
        levelData.RegisterOnLevelDataLoadedDelegate(OnLevelDataLoaded);
    }

    //This is used by the quit button on the menus.
    public void QuitGame() {
        if(Application.platform == RuntimePlatform.Android) {
            AndroidJavaObject activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaObject intent = new AndroidJavaObject("android.content.Intent");
            intent.Call<AndroidJavaObject>("setAction", intent.GetStatic<string>("ACTION_MAIN"));
            intent.Call<AndroidJavaObject>("addCategory", intent.GetStatic<string>("CATEGORY_HOME"));
            intent.Call<AndroidJavaObject>("setFlags", intent.GetStatic<int>("FLAG_ACTIVITY_NEW_TASK"));
            activity.Call("startActivity", intent);
            activity.Call("finish");
        }
        else {
            Application.Quit();
        }
    }
	
	//This is called by the retry button, it will retry either the tutorial or the undergound based on the game mode.
	public void Retry(bool retainData){
        Retry(retainData, 0.0f);
	}

	public void Retry(bool retainData, float minLoadDelay){
		int levelIndex = Application.loadedLevel;

		if((UseAchievementTargets.useAchievementTargets == false) && (UseAchievementTargets.useMiniGoals == false)) {
			GameMode gameMode = GameMappings.MapGameModeFromGameName(MissionStatsTracker.gameMode);
			switch (gameMode) {
				case GameMode.Arcade:
					ScoreTally.suppressGameComplete = true;
					CrowdController.isDistractionMove = false;
					uiManager.backButtonPressed = false;
					LoadLevelByIndex(randomArcadeLevels[UnityEngine.Random.Range(0, 8)]);
					break;
				case GameMode.Survival:
					uiManager.backButtonPressed = false;
					LoadLevelByIndex(levelIndex);
					break;
				default:
					ScoreTally.suppressGameComplete = true;
					uiManager.backButtonPressed = false;
					LoadLevelByIndex(randomArcadeLevels[UnityEngine.Random.Range(0, 8)]);
					break;
			}
		}
		else {
			LoadLevelByIndex(levelIndex, minLoadDelay);
		}
	}
	
	//This launches a random arcade level, its different from retry, which launches the last.
	public void LaunchRandomLevel(bool retainData){
        if(randomArcadeLevelsList == null || randomArcadeLevelsList.Count <= 0)
        {
            InitRandomLevelData();
        }

        int randomIndex = UnityEngine.Random.Range(0, randomArcadeLevelsList.Count);
        int levelIndex = randomArcadeLevelsList[randomIndex];
        randomArcadeLevelsList.RemoveAt(randomIndex);
        LoadLevelByIndex(levelIndex);
	}
		
	public void LoadLevelByIndex(int sceneIndex){
        LoadLevelByIndex(sceneIndex, 0.0f);
	}

    public void LoadLevelByIndex(int sceneIndex, float minLoadDelay) {
        this.StartLoadLevel(sceneIndex, minLoadDelay);
    }

    void StartLoadLevel(int sceneIndex, float minLoadDelay) {
        Application.backgroundLoadingPriority = ThreadPriority.High;
        StartCoroutine(Util.LoadLevelSingle(sceneIndex, minLoadDelay, false));
    }
	
	public void LoadLevelByName(string sceneName){
        LoadLevelByName(sceneName, 0.0f);
	}

    public void LoadLevelByName(string sceneName, float minLoadDelay) {
        foreach(InGameAchievement minigoal in MiniGoalManager.GetActiveMiniGoals()) {
			if(minigoal.postLevelPopup != null) {
				MiniGoalManager.runOneOffPopup = true;
			}
		}
        this.StartCoroutine(_LoadLevelByName(sceneName, minLoadDelay));
    }

    IEnumerator _LoadLevelByName(string levelName, float minLoadDelay) {
        UIMenu postLoadMenu = null;

        //see if we are loading a level through a sometype of level selection.
        //this is so that we can set the correct menu to jump to after the level loads.
        PersistantLevelData selectedLevelData = PersistantLevelDataManager.GetDataManager().GetCurrentSelectedPersistentLevelData();
        if(selectedLevelData != null){
		    if(selectedLevelData.displayName == levelName){
			    if(selectedLevelData.gameMode == GameMode.FtUE) {
                    //used for the ftue popup to tell it to strat the post level aspects of the pop up.
				    FTUEPopUp.passedLevel = false;
				
				    //Setting it in the manager also causes broadcast to all listeners.
				    UserFTUE.GameMode = FTUEGameMode.PlayLevelCore1;
                    
                    postLoadMenu = baseCampMenu;
			    }
			    else{
				    postLoadMenu = baseCampMenu;
			    }
	        }
        }
        //If we have not selected a specific level.
        else{
		    MissionControl.missionControlInstance.uiManager.currentMenu = null;
		    MissionControl.missionControlInstance.uiManager.nextMenu = null;
		    MissionControl.missionControlInstance.uiManager.transitionInProgress = false;	
			postLoadMenu = baseCampMenu;
        }
        LoadingScreenOptions options = new LoadingScreenOptions();
        options.showScreen = true;
        options.cancelString = "BACK";
        options.cancelPressed = new LoadingScreenOptions.CancelCallback(CancelLoadLevel);
        if(postLoadMenu != null) {
            options.postLoadAction = () => postLoadMenu.ShowMenu(MissionControl.missionControlInstance.uiManager, UIMenuManager.TransitionOptions.TransitionOnce);
        }

        Application.backgroundLoadingPriority = ThreadPriority.High;

        yield return StartCoroutine(Util.LoadLevelSingle(levelName, minLoadDelay, true, options));
    }

    IEnumerator ChangeLevel(string levelName, UIMenu postLoadMenu, float minLoadDelay) {
			Application.backgroundLoadingPriority = ThreadPriority.High;
		if(postLoadMenu == null) {
			yield return StartCoroutine(Util.LoadLevelSingle(levelName,minLoadDelay,false));
		}
		else {
			LoadingScreenOptions options = new LoadingScreenOptions();
			options.showScreen = true;
			options.cancelString = "BACK";
			options.cancelPressed = new LoadingScreenOptions.CancelCallback(CancelLoadLevel);
			options.postLoadAction = () => postLoadMenu.ShowMenu(MissionControl.missionControlInstance.uiManager, UIMenuManager.TransitionOptions.TransitionOnce);
			yield return StartCoroutine(Util.LoadLevelSingle(levelName,minLoadDelay,true,options));
			
		}
    }

    void CancelLoadLevel() {
        MissionControl.missionControlInstance.ReturnToBaseCamp();
    }

    public void ReturnToBaseCamp()
    {
        ReturnToBaseCamp(0.0f);
    }

    public void ReturnToBaseCamp(float minLoadDelay)
    {
        MissionControl.missionControlInstance.uiManager.currentMenu = null;
        MissionControl.missionControlInstance.uiManager.nextMenu = null;
        MissionControl.missionControlInstance.uiManager.transitionInProgress = false;
        this.StartCoroutine(ChangeLevel(MissionControl.missionControlInstance.nextLevel, MissionControl.missionControlInstance.levelSelect, minLoadDelay));
    }

	/// <summary>
	/// Preload scene levels.
	/// 
	/// This is used to preload a scene level so that the first load of the level can be mutch faster
	/// </summary>
	public ICoroutine preloadScenes(string levelName){
		return _preloadScene(levelName).Start();
	}
	
	IEnumerator _preloadScene(string levelName){
        yield return null;
#if UNITY_EDITOR && UNITY_5
		//in unity 5 the preload method is deprecated. this preload achieves a similar effect on the editor for testing purposes
		yield return UnityEditor.AssetDatabase.LoadAssetAtPath("Assets/Scenes/Levels_DO_NOT_INCLUDE_IN_LITE/" + levelName + ".unity", typeof(UnityEngine.Object));
		AsyncOperation preload = Application.LoadLevelAsync(levelName);
		preload.allowSceneActivation = false;
		yield return preload;
		preload.allowSceneActivation = true;
#else
		Application.PreloadLevel(levelName);
		
		while(!Application.CanStreamedLevelBeLoaded(levelName)){
			yield return null;
		}
				
		yield return null;
		yield return null;
		
		yield return Application.LoadLevelAdditive(levelName);
		
		ApplicationSettings applicationSettings = GameObject.Find("LevelSettings")
			.GetComponent(typeof(ApplicationSettings)) as ApplicationSettings;
		
		if(applicationSettings != null) {
			applicationSettings.Init();
		}
		
		Application.UnloadLevel(levelName);
#endif
	}
	
	private void InitRandomLevelData()
    {
        randomArcadeLevelsList = new List<int>();
        randomTimebombLevelsList = new List<int>();

        foreach (int level in randomArcadeLevels)
        {
            randomArcadeLevelsList.Add(level);
        }

        foreach (int level in randomTimebombLevels)
        {
            randomTimebombLevelsList.Add(level);
        }
    }
	
	//called when level is loaded after refreshing from persistant data
	//this is used as the first call in the level loading process
	void OnLevelDataLoaded(){
		//preload levels to optemise their performance when laoding them for the first time
		//find the first locked level, as that will be the next in the series to load
		int lastLevelIndex = 0;
		
		for(int levelCount = 0; levelCount < levelData.persistantLevelDataList.Length; levelCount ++){
			if (levelData.persistantLevelDataList[levelCount].lockedState == true) {
				lastLevelIndex = levelCount;
				break;
			}
		}
		
		preloadScenes(levelData.persistantLevelDataList[lastLevelIndex].displayName);
	}
}
