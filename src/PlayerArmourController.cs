/*
 * Holds the player's armour count and three percentages; HasArmour is true while armour is above
 * zero.
 */
using UnityEngine;

public class PlayerArmourController : MonoBehaviour
{
	public int armour;
	public float affectThirdPercent;
	public float affectSecondPercent;
	public float affectSoldierPercent;
	
	public bool HasArmour()
	{
		return armour > 0;
	}
}
