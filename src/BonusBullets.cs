/*
 * Runs the bonus-bullets consumable: using the item turns bonus bullets on, spawns a message and a
 * player effect, and starts a countdown shown on the HUD button, after which BonusOver turns them
 * off. The duration comes from item data in OnPostLoad, and destroying or resetting the component
 * switches the bullets off if they are on.
 */
using UnityEngine;

public class BonusBullets : MonoBehaviour, UISpawner.PostLoadMessage
{
	private float bonusBulletTime;

	private PlayerShooting playerShooting;
	private PlayerAnimation playerAnimation;

	public ConsumableItemHUDButton hudButton;
	private float timer;
	private bool bonusBulletsOn = false;

	public GameObject playerPowerUpEffect;
	
	private InfoMessage message;

	void Start() 
	{
		playerShooting = PlayerControl.GetInstance().GetComponent<PlayerShooting>();
		playerAnimation = PlayerControl.GetInstance().GetComponent<PlayerAnimation>();
	}
	
	void Awake()
    {
        hudButton = gameObject.GetComponent<ConsumableItemHUDButton>();
	}
	
	void OnDestroy()
	{		
		if (bonusBulletsOn)
			playerShooting.TurnOffBonusBullets();
		
		if (message != null)
		{
			message.Recycle();
			message = null;
		}
	}
	
	public void OnPostLoad()
	{
		// Must run before the item is used, or the timer starts at 0 and Update never counts it
		// down.
		bonusBulletTime = Main.GetInstance().ItemFactory.GetItemData(InventoryManager.ConsumableItems.BONUS_DAMAGE).GetPropertyFloat("Duration");
	}
	
	public void ResetPowerUp()
	{
		if (bonusBulletsOn)
			playerShooting.TurnOffBonusBullets();

		bonusBulletsOn = false;
	}
	
	void Update()
	{
		// A 10 s duration counts down to 0 over 10 s, updating the HUD button each frame.
		if (bonusBulletsOn && timer > 0.0f)
		{
			timer -= Main.GetFramerateIndependentDeltaTime();
			hudButton.CurrentTime = timer;
			if (timer <= 0.0f)
				BonusOver();
		}
	}

	void OnUseItem()
	{
		if ( !PlayerHelper.GetInstance().IsAlive )
			return;
					
		//Use item.
		playerShooting.TurnOnBonusBullets();
		
		//Display Message
		InGameMessage.Spawn(Skinning.GetPrefab(TKAssetManager.PrefabBonusBullets), PlayerControl.GetInstance().transform.position);

		//Create offshoot clone to manage effect life time (more efficient).
		GameObject playerEffect = GameObject.Instantiate(playerPowerUpEffect) as GameObject;
		
		//Attach to player.
		playerEffect.transform.parent = PlayerControl.GetInstance().transform;
		playerEffect.transform.localPosition = Vector3.zero;
	
		//Timer.
		timer = bonusBulletTime;
		
		// Using the item again while active restarts the full duration rather than adding to it.
		bonusBulletsOn = true;
	}
	
	void BonusOver()
	{
		if ( !PlayerHelper.GetInstance().IsAlive )
			return;

		//Turn off bonus bullets.
		playerShooting.TurnOffBonusBullets();

		bonusBulletsOn = false;
	}
}
