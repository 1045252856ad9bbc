/*
 * Coin pickup that hands its coins value to Wallet.AddCoins when picked up,
 * and switches particle suction off when disabled.
 */
using UnityEngine;

public class PickupBonusCoins : PickupItem 
{
	public int coins;
	public bool useCointMint;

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
		// The base disable runs first, then isSuctionActive is cleared on
		// particleGravityController.
		base.Disable();
		
		this.particleGravityController.isSuctionActive = false;
	}
	#endregion
	
	#region Private Methods
	protected override void PickedUpSpecific(GameObject effect1Instance, GameObject effect2Instance)
	{
        // Set bonus value.
        Wallet.AddCoins(coins);
	}
	#endregion
}
