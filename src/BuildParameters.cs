/*
 * Holds platform, content, quality and debug settings as inspector fields, alongside static fields
 * of the same types and a staticsSet flag.
 */
using UnityEngine;

public class BuildParameters : MonoBehaviour {
	public static Platform platform;
	public static Content content;
	public static Quality quality;
	public static DebugConfig debugConfig;
	public static bool staticsSet;
	
	public Platform platformSetting;
	public Content contentSetting;
	public Quality qualitySetting;
	public DebugConfig debugConfigSetting;
}
