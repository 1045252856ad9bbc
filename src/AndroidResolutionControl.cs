/*
 * Switches the display between 1280x720 and 854x480 based on the game's resolution setting,
 * keeping the chosen size in static fields shared by all instances. LateUpdate reapplies that size
 * whenever the screen width drifts from it; the toggles mark which size is in use, and the prompt
 * menus are shown when the setting is high.
 */
using System;
using UnityEngine;

public class AndroidResolutionControl : MonoBehaviour
{
    public UIToggle[] resolutionToggles;
	
	static int currentSetWidth = 0;
	static int currentSetHeight = 0;
	
	public UIMenu lowFrameRatePrompt;
	public UIMenu[] proptMenus;
	
	bool focusChangedRes = false;
	
	void Awake()
	{
		// Replaces whatever the inspector assigned with every UIToggle below this object, inactive
		// ones included.
		resolutionToggles = gameObject.GetComponentsInChildren<UIToggle>(true);
	}

	void Start()
	{
		UpdateToggleStates();
	}
	
	void UpdateToggleStates()
	{
		foreach (UIToggle toggle in resolutionToggles)
		{
			if(toggle.gameObject.name.Contains("High"))
			{
				toggle.SetActive(currentSetWidth == 1280);
				
				if((currentSetWidth == 1280) && GameSettings.GetInstance().Resolution.ToLower().Contains("high"))
				{
					lowFrameRatePrompt.ForceActive();
				}
			}
			else if(toggle.gameObject.name.Contains("Low"))
			{
				toggle.SetActive(currentSetWidth != 1280);
			}
		}
	}
	
	static void SetResolution(int width, int height)
	{
		currentSetWidth = width;
		currentSetHeight = height;
		
		Screen.SetResolution(width, height, true);
	}
	
	public static void SetNativeResolution()
	{
		// Keeps native width with a 16:9 height: 1920 wide gives 1920 x 0.5625 = 1080.
		SetResolution(Screen.currentResolution.width, (int)(Screen.currentResolution.width * 0.5625f));
	}
	
	void OnApplicationFocus(bool focus)
	{
		if(focus && focusChangedRes)
		{
			focusChangedRes = false;
			SetNativeResolution();
		}
    }
	
    void OnEnable()
    {
        bool showWarning = GameSettings.GetInstance().Resolution.ToLower().Contains("high");
		
        foreach(UIMenu menu in proptMenus)
        {
            menu.SetActive(showWarning);
        }
    }

	public static void SetResolutionToCurrentSetting( bool forceSet )
	{
		// A stored width of 1280 counts as already high, so only a forced call changes it.
		if (currentSetWidth == 1280 && forceSet == false )
			return;

		// The setting is matched case-insensitively; any value containing "high" selects 1280x720.
		if(GameSettings.GetInstance().Resolution.ToLower().Contains("high"))
		{
			currentSetWidth = 1280;
			currentSetHeight = 720;
		}
		else
		{
			currentSetWidth = 854;
			currentSetHeight = 480;
		}
		
		SetResolution(currentSetWidth, currentSetHeight);
	}
	
	void LateUpdate()
	{
		// Only the width is compared, so a change in height alone is not corrected.
		if(Screen.width != currentSetWidth)
		{
			SetResolution(currentSetWidth, currentSetHeight);
		}
	}
	
	void ToggleResolution()
	{
		if(currentSetWidth == 1280)
		{
			SetLowRes();
		}
		else
		{
			SetHighRes();
		}
	}
	
	public void SetHighRes()
	{
		SetResolution(1280, 720);
	}
	
	public void SetLowRes()
	{
		SetResolution(854, 480);
	}
}
