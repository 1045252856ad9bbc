/*
 * Runs the helicopter drop-off that starts a level. Awake takes the hero as this object's
 * great-grandparent and caches the hero model, camera, camera follow and player scripts.
 * OnPostLoad then finds the HUD menus, combo counter, mission control and level data, hiding the
 * HUD unless the drop-off is instant. Start needs the menu manager from OnPostLoad; for an instant
 * drop-off it places the hero at once and turns off level messages. Otherwise an animation event
 * reaches OnChopperDropOff. It places the hero, slides on HUD controls, locks movement and
 * shooting, shows the HUD and loads an intro message chosen by difficulty and mission state.
 */
using UnityEngine;

public class ChopperDropOff : MonoBehaviour, UISpawner.PostLoadMessage
{
	//-- Attachment nodes -- 
	public		string			cameraAttachNodeName;
	public		string			heroModelAttachNodeName;
	
	private		Transform		heroModelAttachNode;
	private		Transform		heroModelNode;
	private		Transform		heroModelDefaultParent;
	
	private		Transform		heroNode;
	private		Transform		cameraAttachNode;
	private		Transform		cameraNode;
	private		Transform		cameraParentNode;
	private		FollowXYZ		cameraFollowYNode;
	
	//-- Components --
	private		PlayerMovement		heroMovement;	
	private		PlayerShooting		heroShooting;
	
	private		UIMenuManager		uiMenuManager;
	private		UIMenu				hudMenu;
	private		UIMenu				hudPauseOnlyMenu;
	
	private		string				hudMenuName			=		"HUD";
	private		string				hudPauseOnlyMenuName		=		"HUDPauseOnly";
	
	private		ComboCounter		comboCounter;
	private		MissionControl		missionControl;
	
	//-- Animations --
	public AnimationClip			chopperFlyAwayAnimation;
	
	//-- Options --
	public bool instantDropOff = false;
	
	public	UIElementEnabler	timebombTimerEnabler;
	public	UIElementEnabler	runEnabler;
	public	UIElementEnabler	actionEnabler;
	public	UIElementEnabler	skipEnabler;
	
	private PersistantLevelDataManager levelData;
	
	public bool onMission = false;
	
	InfoMessage infoMessage;
	
	/// <summary>
	/// Animation event hook; a drop-off tagged FerryLevelDropOff skips the drop-off step here.
	/// </summary>
	private void TakeOffAnimationEvent()
	{
		if(tag != "FerryLevelDropOff")
		{
			OnChopperDropOff();
		}
	}
	
	void Awake()
	{
		// The hero must stay exactly three levels above this object in the hierarchy.
		heroNode = transform.parent.parent.parent;
		
		heroModelAttachNode = transform.Find(heroModelAttachNodeName);
		cameraAttachNode = transform.Find(cameraAttachNodeName);
		
		heroModelNode = heroNode.Find("YASUORIG");
		cameraNode = GameObject.Find("player_camera").transform;
		// The camera's parent carries the FollowXYZ that the drop-off switches off.
		cameraParentNode = cameraNode.transform.parent;
		cameraFollowYNode = cameraParentNode.gameObject.GetComponent<FollowXYZ>();
		
		heroMovement = heroNode.gameObject.GetComponent<PlayerMovement>();
		heroShooting = heroNode.gameObject.GetComponent<PlayerShooting>();
		
	}
	
	void OnDestroy()
	{
		// Need to call this, as we no longer register the listener in load
		UISpawnManager.RemovePostLoadMessageScript(this);
	}

	public void OnPostLoad()
	{
		//-- Get UI menu'ssss --
		uiMenuManager = GameObject.Find("UI_ONGUI_HUD").gameObject.GetComponent<UIMenuManager>();

		hudMenu = uiMenuManager.GetUIMenuByName(hudMenuName);
		hudPauseOnlyMenu = uiMenuManager.GetUIMenuByName(hudPauseOnlyMenuName);
		
		comboCounter = uiMenuManager.GetComponentInChildren<ComboCounter>();
		missionControl = GameObject.Find("_MissionControl").gameObject.GetComponent<MissionControl>();
		
		// The HUD starts hidden for the animated drop-off and is shown again when the hero lands.
		hudMenu.SetVisible(!instantDropOff);
		hudPauseOnlyMenu.SetVisible(!instantDropOff);
		
		levelData = GameObject.Find("_PersistantDataManager").GetComponent<PersistantLevelDataManager>();
	}

	// Use this for initialization
	public void Start ()
	{	
		if(!instantDropOff)
		{
			DisplayStoreNotification();
		}
		else
		{
			InstantDropOff();
			DismissLevelMessage();
		}
	}
	
	private void DisplayStoreNotification() {
		HUDMessage frynoHud = uiMenuManager.GetComponentInChildren<HUDMessage>();
	}
	
	/// <summary>
	/// Keeps a flag in PlayerPrefs: the first call stores 0, the second sets it to 1 with a max
	/// count of 5, and later calls leave it alone. Every call then dismisses the current HUD
	/// message and stops further ones.
	/// </summary>
	void DismissLevelMessage()
	{
		if(PlayerPrefs.HasKey("DismissLevelMessages"))
		{
			if(PlayerPrefs.GetInt("DismissLevelMessages") == 0)
			{
				PlayerPrefs.SetInt("DismissLevelMessages", 1);
				PlayerPrefs.SetInt("DismissLevelMessagesMaxCount", 5);
			}
		}
		else
		{
			PlayerPrefs.SetInt("DismissLevelMessages", 0);
		}
		
		HUDMessage frynoHud = uiMenuManager.GetComponentInChildren<HUDMessage>();
		frynoHud.ForceDismissMessage();
		frynoHud.dontDisplayMessages = true;
	}
	
	// Fired by an animation event
	void OnChopperDropOff()
	{
		// The rest of the fly-away clip plays at 0.8 speed.
		animation[chopperFlyAwayAnimation.name].speed = 0.8f;
		//-- Set hero model parent
		heroModelNode.parent = heroModelAttachNode;
		// Snaps the model onto the attach node with no offset, rotation or scale change.
		heroModelNode.localPosition = Vector3.zero;
		heroModelNode.localEulerAngles = Vector3.zero;
		heroModelNode.localScale = Vector3.one;
		
		//-- Set hero parent --
		heroNode.animation["Run"].layer = 0;
		heroNode.animation.CrossFade("Run");
		
		//-- Camera parent --
		cameraFollowYNode.enabled = false;
		cameraFollowYNode.snap = false;
		
		//-- Camera animations --
		cameraNode.gameObject.GetComponentInChildren<Animation>().Stop("CameraIntro");		
		
		
		
		
		//-- Start timebomb timer --
		if(timebombTimerEnabler != null) timebombTimerEnabler.A_SlideOn(null, string.Empty);
		//-- Start run enable
		if(runEnabler != null) runEnabler.A_SlideOn(null, string.Empty);
		//-- Start action enable --
		if(actionEnabler != null) actionEnabler.A_SlideOn(null, string.Empty);
		
        skipEnabler.A_SlideOn(null, string.Empty);	
		
		//-- Disable player movement --
		heroMovement.enabled = false;
		heroShooting.enabled = false;
		
		comboCounter.enabled = true;

		
		//-- Show HUD Menu --
		hudMenu.SetVisible(true);
		hudPauseOnlyMenu.SetVisible(true);
		
		// Starts as Normal for difficulties not listed; Veteran and Elite use Hard.
		GameMode gameMode = GameMode.Normal;
		switch(DifficultySettings.Instance.currentDifficulty)
		{
			case DifficultyMode.Easy:
				gameMode = GameMode.Easy;
				break;
			case DifficultyMode.Normal:
				gameMode = GameMode.Normal;
				break;
			case DifficultyMode.Hard:
				gameMode = GameMode.Hard;
				break;
			case DifficultyMode.Veteran:
			case DifficultyMode.Elite:
				gameMode = GameMode.Hard;
				break;
		}
		
		GameObject infoMessageObject = GameObject.Find("UI_HUD/InfoMessagePositionerCamera/InfoMessagePositionerCentreScreen/InfoMessagePositionerMessageBoxPlayArea");
		infoMessage = infoMessageObject.GetComponentInChildren<InfoMessage>();
		
		// Easy and Hard always get their level intro. Normal loads the first matching weapon
		// message (armour, then MG42, then the rifle group) and loads nothing if no flag is set.
		if(gameMode == GameMode.Easy)
		{
			infoMessage.Load("RESKIN_Easy_EasyLevels", gameMode);
		}
		else if(gameMode == GameMode.Hard)
		{
			infoMessage.Load("RESKIN_Hard_HardLevels", gameMode);
		}
		else
		{
			// I'm ordering these by priority. Achievement that will be removed first at bottom. 
			if(missionControl.lowestFirstArmour)
			{
				infoMessage.Load("RESKIN_SheeepIntro_LegsNeck", gameMode);
			}
			else if(missionControl.lowestFirstMG42)
			{
				infoMessage.Load("RESKIN_SheeepIntro_MggMgg", gameMode);
			}
			else if(missionControl.lowestFirstRifle || missionControl.lowestFirstRevolver ||
			         missionControl.lowestFirstShotgun || missionControl.lowestFirstShieldGun)
			{
				infoMessage.Load("RESKIN_SheeepIntro_RifleRevolverShotgunShield", gameMode);
			} 
		}
	}
	
	/// <summary>
	/// Places the hero and locks movement as the animated drop-off does, but with no animation,
	/// slide-ons or intro message. It also shows the combo counter's text, and the HUD only if
	/// OnPostLoad found it.
	/// </summary>
	void InstantDropOff()
	{
		//-- Set hero model parent
		heroModelNode.parent = heroModelAttachNode;
		heroModelNode.localPosition = Vector3.zero;
		heroModelNode.localEulerAngles = Vector3.zero;
		heroModelNode.localScale = Vector3.one;
		
		//-- Camera parent --
		cameraFollowYNode.enabled = false;
		cameraFollowYNode.snap = false;
		
		//-- Camera animations --
		cameraNode.gameObject.GetComponentInChildren<Animation>().Stop("CameraIntro");		
		//-- Disable player movement --
		heroMovement.enabled		= false;
		heroShooting.enabled		= false;

		comboCounter.enabled		= true;
		comboCounter.gameObject.GetComponentInChildren<GUIText>().enabled = true;
		
		if(hudMenu != null)
		{
			hudMenu.SetVisible(true);
			hudPauseOnlyMenu.SetVisible(true);
		}
	}
}
