/*
 * Holds the editor debug config override key plus a cached debug config and flag.
 */
using UnityEngine;

public class DebugConfigs : MonoBehaviour {
	public const string editorDebugConfigOverrideKey = "editorDebugConfigOverride";
	
	private static DebugConfig calculatedDebugConfig;
	private static bool debugConfigCalculated = false;
}
