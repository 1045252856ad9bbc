/*
 * Holds the editor quality override key, a cached quality and flag.
 */
using UnityEngine;

public class Qualities : MonoBehaviour {
	public const string editorQualityOverrideKey = "editorQualityOverride";
	
	private static Quality calculatedQuality;
	private static bool qualityCalculated = false;
}
