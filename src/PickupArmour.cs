/*
 * Armour pickup built on PickupItem, with helmet and kevlar messages and an effect object for
 * added armour; Awake and Disable only defer to the base class.
 */
using UnityEngine;

public class PickupArmour : PickupItem 
{
	public string helmetMessage; // default A0-P
	public string kevlarMessage; // default A1
	
	public GameObject armourAddedEffect;
	private PlayerArmourController playerArmourController;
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
	
	#region Public methods
	public override void PickedUp()
	{
		// Calls the base pickup only while pickedUp is false, so triggers after the first pickup
		// are ignored.
		if(pickedUp == false) 
		{
			base.PickedUp();
		}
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
