/*
 * The first-time-user hint overlay. Its rule forceHideAfterNumberOfPlayerDeaths can hide it for good:
 * DisableForever does so at once and keeps the choice in PlayerPrefs.
 */
using UnityEngine;

public class FTUEHintOverlay : MonoBehaviour
{
	public class HideRule
	{
		public void DisableForever(System.Type overlayType)
		{
			PlayerPrefs.SetInt(overlayType.Name + "DisabledForever", 1);
		}
	}
	
	public static HideRule forceHideAfterNumberOfPlayerDeaths = new HideRule();
}
