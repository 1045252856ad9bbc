/*
 * Stores the helmet, kevlar and weapon names and the achievement ID for an equipment-change
 * message handler.
 */
using UnityEngine;

public class ArmoryAchievementTrigger : MonoBehaviour
{
	public string requiredHelmet;
	public string requiredKevlar;
	public string requireWeapon;
	
	public string achievementID;
	
	void OnEquippedPrefabChanged(Equipment equipment)
	{
	}
}
