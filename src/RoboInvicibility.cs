/*
 * Registers with UISpawner in Awake for the post-load message. In OnPostLoad, when the UI feature
 * is operational, it passes its GameObject to DynamicBin.Refresh. The other lifecycle and power-up
 * methods have empty bodies, so the timer, effect and music fields are not read here.
 */
using UnityEngine;

public class RoboInvicibility : MonoBehaviour, UISpawner.PostLoadMessage
{
	float roboInvincibilityTime;
	
	PlayerArmourController armourController;
	PlayerAnimation playerAnimation;

	public BlinkerParameters invincibilityEffect;
	public AnimationClip roboFlashOn;
	public AnimationClip roboFlashTimeout;
	
	GameObject playerObject;
	GameObject playerModelObject;
		
	[SerializeField]
	public AudioClip roboMusic;

	MusicController musicController;
	
	public ConsumableItemHUDButton hudButton;
	
	float timer;
	bool roboOn;
	bool warnStarted;
	float timeoutAnimationLength;
	
	InfoMessage message;
	

	
	public GameObject playerPowerUpEffect;

	
	void Start()
	{
	}
	
	void Awake()
	{
		UISpawner.RegisterPostLoad(this);
	}
	
	void OnDestroy()
	{
	}
	
	//	The OnPostLoad method is brought in through the PostLoadMessage interface.
	//	It is required to request the services of the UISpawner.
	//
	public void OnPostLoad()
	{
		if (UISpawner.IsUimFeatureOperational())
		{
			DynamicBin.Refresh(gameObject);
		}
	}
	
	public void ResetPowerUp()
	{
	}
	
	void Update()
	{
	}
	
	void OnUseItem()
	{
	}
	
	void RoboWarnTimeout()
	{
	}
	
	void RoboInvincibilityOver()
	{
	}
	

}
