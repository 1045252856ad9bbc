/*
 * Holds the editor content override key, a cached content value and its calculated flag.
 */
using UnityEngine;

public class Contents : MonoBehaviour {
	public const string editorContentOverrideKey = "editorContentOverride";
	
	private static Content calculatedContent;
	private static bool contentCalculated = false;
}
