/*
 * Holds a child name and the HUD button it refers to, and declares a handler for being picked up.
 */
using UnityEngine;

public class ConsumableItemTrigger : MonoBehaviour
{
	public string childName;
	private ConsumableItemHUDButton hudButton;
	
	void Awake()
	{
	}
	
	private void OnPickedUp()
	{
	}
}
