using UnityEngine;

public class QualitySettignsControl : MonoBehaviour 
{
	public UIToggle[] qualityToggles;
	
	int aaLevel = 2;
	
	void Start()
	{
		// load our last renderers of save - unity settings hold this as 0 for medium, 1 for high, 2 for low
		QualitySettings.currentLevel = SettingsContainer.LoadQualityLevel();
	}
	
	void SetAALevel(int level)
	{
	}
	
	void SetQuality(int quality)
	{
		SettingsContainer.SetQualityLevel(quality);
		QualitySettings.SetQualityLevel(SettingsContainer.SetQualityLevel(quality));
	}
}
