using UnityEngine;

// The HUD overlay root; its info message boxes hang under it.
public static class Overlay
{
	public static Transform UI_HUD
	{
		get { return GameObject.Find("UI_HUD").transform; }
	}
}
