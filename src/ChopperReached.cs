/*
 * Ends the level when the hero reaches the extraction chopper. Awake clears the static levelEnded
 * flag, and Start caches the score, timer, combo, menu, music, level data and end-screen objects
 * along with the mission start score. OnChopperTriggerEnter ends the level unless a
 * ChopperInstaReach sits above this object. EndLevel runs once per level. It records the end,
 * saves transactions, disables every script on the hero plus music, score and armour, copies the
 * armour percentages to the level data and starts the end-screen transition.
 */
using UnityEngine;

public class ChopperReached : MonoBehaviour
{	
	#region Variables
	
	//-- Attachment nodes -- 
	private		Transform		heroAttachNode;
	
	//-- Model nodes --
	private		Transform			heroNode;
	
	//-- Components --
	private		PlayerAnimation		heroAnimation;	
	private		PlayerShooting		heroShooting;
	private		PlayerMovement		playerMovement;
	private		PlayerArmourController	playerArmourController;
	
	//-- Animations --
	public		AnimationClip		chopperTakeOffAnimation;	
	
	//-- Attach nodes --
	public		string				cameraAttachNodeName;
	public		string				heroModelAttachNodeName;
	public		float				blendToAttachPointTime;
	
	private		Transform		cameraAttachNode;
	private		Transform		cameraNode;
	
	//-- Level timer --
	private	Timer			levelTimer;
	
	//-- ComboCounter --
	private ComboCounter		comboCounter;
	
	//-- Menu --
	private	UIMenuManager			menuManager;
	
	//-- Music --
	private MusicController			musicController;
	
	//-- End level sound --
	public	AudioClip				endLevelTune;
	public	AudioClip				endChapterMusic;
	
	//-- Level manager --
	private	PersistantLevelDataManager	levelData;
	private	PersistantDataSingleton		persistantData;
	
	//-- End of level screen --
	private EndScreenSceneTransition	sceneTransition;
	private	ScoreCounter			scoreCounter;
	
	//-- SlowTime Controller --
	private SlowTimeController slowTimeController;
	
	//-- End of level screen --
	public bool showTallyScreen = true;
	
	/// <summary>
	/// Static and shared by every instance, so only the first chopper reached ends the level; each
	/// Awake clears it.
	/// </summary>
	public static bool levelEnded = false;
	
	/// <summary>
	/// Score captured at Start; EndLevel compares it with the current value.
	/// </summary>
	private int missionStartScore;
	#endregion
	
	#region Event Handlers
	
	void Awake()
	{
		// A new level has not ended yet.
		levelEnded = false;
		
		// Start sets this again from the hero root, and that later value is the one EndLevel uses.
		playerArmourController = GameObject.Find("Hero").GetComponent<PlayerArmourController>();
		slowTimeController = GameObject.Find("player_camera").GetComponent<SlowTimeController>();
		
		menuManager = GameObject.Find("UI_ONGUI_HUD").GetComponentInChildren<UIMenuManager>();
	}
	
	// Use this for initialization
	void Start ()
	{
		//-- Get components --
		scoreCounter = GameObject.Find("ScoreMasterCounter").GetComponent<ScoreCounter>();
		
		// The hero is taken as this object's root, so the chopper must sit under the hero's
		// hierarchy.
		heroNode = transform.root;
		
		cameraNode = GameObject.Find("player_camera").transform;
		
		//-- Animations --
		heroAnimation = heroNode.GetComponent<PlayerAnimation>();
		
		//-- Attachment Nodes --
		heroAttachNode = transform.Find( heroModelAttachNodeName );	
		cameraAttachNode = transform.Find( cameraAttachNodeName );
		
		//-- Player scripts --
		heroShooting = heroNode.GetComponent<PlayerShooting>();
		playerMovement = heroNode.GetComponent<PlayerMovement>();
		playerArmourController = heroNode.GetComponent<PlayerArmourController>();
		
		levelTimer = GameObject.Find("LevelTimerCounter").GetComponent<Timer>();
		comboCounter = GameObject.Find("SpeedComboCounter").GetComponent<ComboCounter>();
		
		//-- Menu manager --
		menuManager = GameObject.Find("UI_ONGUI_HUD").GetComponentInChildren<UIMenuManager>();
		
		//-- Music controller --
		musicController = GameObject.Find("_AudioSystem").GetComponent<MusicController>();

		//-- Details to to save --
		levelData = GameObject.Find("_PersistantDataManager").GetComponentInChildren<PersistantLevelDataManager>();
		
		persistantData = GameObject.Find("_PersistantDataManager").GetComponentInChildren<PersistantDataSingleton>();
		missionStartScore = persistantData.missionStartScore;
		
		//--EndReachedScreen --
		sceneTransition = GameObject.Find("SceneTransitionEndScreenCentralManager").GetComponent<EndScreenSceneTransition>();
	}
	
	void OnChopperTriggerEnter()
	{		
		if(GetComponentInParent<ChopperInstaReach>() == null) 
		{
			EndLevel();
		}
	}
	
	private void DisplayStoreNotification() {
		HUDMessage frynoHud = GameObject.Find("UI_ONGUI_HUD").GetComponentInChildren<HUDMessage>();
	}
	
	private void EndLevel()
	{
		if(levelEnded == true) return;
		
		levelEnded = true;
		
		if(levelData.message != null && levelData.message != "")
		{
			DisplayStoreNotification();		
		}
		

		// Notifies MissionFail only when the mission start score has changed since Start.
		if(true && missionStartScore != persistantData.missionStartScore) MissionFail.OnLevelFinished();

		//-- Fire event --
		levelData.endReached = true;
		// The end is recorded and transactions saved before the hero's scripts are shut down.
		StoreKit.TransactionManager.SaveAllTransactions(true);    
		
		//-- HACK--
		
		if(playerMovement.characterController)
		{
			Collider healthCubeCollider;
			Rigidbody healthCubeRigidbody;
			// When the hero's character controller has collisions off, the health cube's collider
			// and rigidbody collisions are switched off as well.
			if(playerMovement.characterController.detectCollisions == false)
			{
				healthCubeCollider = playerMovement.healthCube.GetComponent<Collider>();
				if(healthCubeCollider)healthCubeCollider.enabled = false;
				
				healthCubeRigidbody	= playerMovement.healthCube.GetComponent<Rigidbody>();
				if(healthCubeRigidbody)healthCubeRigidbody.detectCollisions = false;
			}
		}
	
		//-- END OF HACK--
		
		
		//-- Disable shooting and zooming --
		MonoBehaviour[] shootingScripts = heroNode.GetComponents<MonoBehaviour>();
			
		foreach(MonoBehaviour script in shootingScripts)
		{
			script.enabled = false;
		}
		
		//-- Disable heroShooting --
		heroShooting.enabled = false;
		
		//-- Disable the zoom --
		menuManager.GetComponentInChildren<FreeAim>().enabled = false;
		
		//-- Disable time bomb --
		HeroTime heroTime = GameObject.Find("Hero").GetComponentInChildren<HeroTime>();
		if(heroTime != null)
		{
			heroTime.Timesbomb();
		}
		
		//-- Animate hero --
		heroNode.GetComponent<Rigidbody>().isKinematic = false;
		heroNode.collider.enabled = false;
		
		super leap = heroNode.GetComponent<super>();
		if(leap != null) leap.enabled = false;
		
		PlayerEffects playerEffects = heroNode.GetComponent<PlayerEffects>();
		// Puts time back to normal speed before the end screen plays.
		playerEffects.SetTimeScale(1.0f);
		
		musicController.enabled = false;
		musicController.StopMusic();
		
		scoreCounter.enabled = false;
		
		playerArmourController.enabled = false;
		
		levelData.affectThirdPercent = playerArmourController.affectThirdPercent;
		levelData.affectSecondPercent = playerArmourController.affectSecondPercent;
		levelData.affectSoldierPercent = playerArmourController.affectSoldierPercent;
		playerMovement.enabled = false;	
		
		//-- Flash end of level screen --
		sceneTransition.A_Animate();
		
		// The transition always plays; the tally screen slides on only when showTallyScreen is
		// set.
		if(showTallyScreen)
			sceneTransition.GetComponentInChildren<SlideGUIControl>().FlickOn(2);
	}
	
	#endregion
}
