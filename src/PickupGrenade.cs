/*
 * Grenade pickup on top of PickupItem, with references to the player's shooting, grenade and
 * movement components.
 */
using UnityEngine;

public class PickupGrenade : PickupItem 
{
	private PlayerShooting playerShooting;
	private PlayersGrenade playerGrenade;
	private PlayerMovement playerMovement;
	
	// Standard Unity3D Methods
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
		// The base pickup runs only while pickedUp is false, so picking up the same item again
		// does nothing.
		if(pickedUp == false) 
		{
			base.PickedUp();
		}
	}
	#endregion
	
	#region Private Methods
	protected override void PickedUpSpecific(GameObject effect1Instance, GameObject effect2Instance)
	{
	}
	#endregion
}
