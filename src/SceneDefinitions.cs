/*
 * Holds static scene name lists for the full, lite and publisher demo sets.
 */
using UnityEngine;

public class SceneDefinitions : MonoBehaviour {
	public static string[] fullScenes = null;
	public static string[] liteScenes;
	public static string[] publisherDemoScenes;
}
