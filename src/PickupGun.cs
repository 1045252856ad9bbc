/*
 * Weapon pickup on PickupItem that holds the weapon object, three unlock scene numbers, a store ID
 * and references to the player's shooting and animation; its overrides only call the base class.
 */
using UnityEngine;

public class PickupGun : PickupItem 
{
	public GameObject weapon;
	
	public int unlockScene;
	public int unlockSceneLite;
	public int unlockScenePublisherDemo;
	
	public string storeID;
	
	private PlayerShooting playerShooting;	
	private PlayerAnimation playerAnimation;
	
	#region StandardUnityMethods
	public override void Awake()
	{
		base.Awake();
	}
	
	protected override void OnPostLoadSpecific()
	{
		
	}
	#endregion
	
	#region Public Methods
	public override void PickedUp()
	{
		base.PickedUp();
	}
	
	public override void Disable()
	{
		base.Disable();
    }
	#endregion
	
	#region Private Methods
	protected override void PickedUpSpecific(GameObject effect1Instance, GameObject effect2Instance)
	{
	}
	#endregion
}
