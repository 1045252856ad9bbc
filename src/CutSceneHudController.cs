/*
 * Holds the HUD and cut-scene menu names, an optional timeout with its timer and the menu manager,
 * and declares methods to switch the cut-scene HUD on and off.
 */
using UnityEngine;

public class CutSceneHudController : MonoBehaviour
{
	public string hudMenuName;
	public string cutSceneMenuName;
	public bool useTimout;
	public float timeout;
	private bool cutSceneHudActive;
	private float timer;
	private UIMenuManager uiMenuManger;
	
	private void Initialise()
	{
	}
	
	void Update()
	{
	}
	
	public void ActivateCutSceneHUD()
	{
	}
	
	public void DeactivateCutSceneHUD()
	{
	}
}
