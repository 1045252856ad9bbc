/*
 * Holds the editor platform override key plus a cached platform and flag.
 */
using UnityEngine;

public class Platforms : MonoBehaviour {
	public const string editorPlatformOverrideKey = "editorPlatformOverride";
	
	private static Platform calculatedPlatform;
	private static bool platformCalculated = false;
}
