/*
 * Keeps the chosen quality level in PlayerPrefs.
 */
using UnityEngine;

public static class SettingsContainer
{
	private const string QualityLevelKey = "QualityLevel";

	// The saved level, or the current one when none was saved.
	public static int LoadQualityLevel()
	{
		return PlayerPrefs.GetInt(QualityLevelKey, QualitySettings.GetQualityLevel());
	}

	// Saves the level and returns it for QualitySettings.
	public static int SetQualityLevel(int quality)
	{
		PlayerPrefs.SetInt(QualityLevelKey, quality);
		return quality;
	}
}
