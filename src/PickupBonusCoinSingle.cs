/*
 * Coin pickup that hands coinValue to the currency manager as bonus coins when picked up.
 */
using UnityEngine;

public class PickupBonusCoinSingle : PickupItem 
{
	public int coinValue;
	
	#region StandardUnityMethods
	public override void Awake()
	{
		base.Awake();
	}
	
	protected override void OnPostLoadSpecific()
	{
	}
	#endregion
	
	#region Public methods
	public override void PickedUp()
	{
		base.PickedUp();
	}
	
	public override void Disable()
	{
		base.Disable();
		
		// Suction on particleGravityController is switched off only after the base disable has
		// run.
		this.particleGravityController.isSuctionActive = false;
	}
	#endregion
	
	#region Private Methods
	/// <summary>
	/// Credits coinValue through Wallet.AddCoins each time the pickup flow
	/// calls it.
	/// </summary>
	protected override void PickedUpSpecific(GameObject effect1Instance, GameObject effect2Instance)
	{
        // Set bonus value.
        Wallet.AddCoins(coinValue);
	}
	#endregion
}
