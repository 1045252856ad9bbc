/*
 * The HUD's message box. ForceDismissMessage hides what it shows; with dontDisplayMessages set it
 * shows nothing more.
 */
using UnityEngine;

public class HUDMessage : MonoBehaviour
{
	public bool dontDisplayMessages = false;
	
	public void ForceDismissMessage()
	{
		foreach(Renderer messageRenderer in GetComponentsInChildren<Renderer>())
		{
			messageRenderer.enabled = false;
		}
	}
}
