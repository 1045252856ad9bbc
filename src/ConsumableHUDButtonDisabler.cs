/*
 * Holds a child name, the ConsumableItemHUDButton it refers to and an activated flag, and exposes
 * Enable, Disable and an OnDisable callback.
 */
using UnityEngine;

public class ConsumableHUDButtonDisabler : MonoBehaviour
{
	public string childName;
	private ConsumableItemHUDButton hudButton;
	private bool disablerActivated;
	
	void Awake()
	{
	}
	
	public void OnDisable()
	{
	}
	
	public void Enable()
	{
	}
	
	public void Disable()
	{
	}
}
