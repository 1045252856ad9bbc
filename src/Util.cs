using UnityEngine;
using System;
using System.Collections;

public static class Util {
	public static IEnumerator LoadLevelSingle(string levelName, float minLoadDelay, bool showLoadingScreen) {
		return LoadLevelSingle(levelName, minLoadDelay, showLoadingScreen, null);
	}
	
	public static IEnumerator LoadLevelSingle(string levelName, float minLoadDelay, bool showLoadingScreen, LoadingScreenOptions options) {
		return LoadLevelSingle(delegate { Application.LoadLevel(levelName); }, minLoadDelay, options);
	}
	
	public static IEnumerator LoadLevelSingle(int levelIndex, float minLoadDelay, bool showLoadingScreen) {
		return LoadLevelSingle(delegate { Application.LoadLevel(levelIndex); }, minLoadDelay, null);
	}
	
	// Loads the level alone after at least minLoadDelay real seconds, then, a frame later (once the
	// level's objects have started), runs the post load action.
	static IEnumerator LoadLevelSingle(Action loadLevel, float minLoadDelay, LoadingScreenOptions options) {
		float loadEndTime = Time.realtimeSinceStartup + minLoadDelay;
		while(Time.realtimeSinceStartup < loadEndTime) {
			yield return null;
		}
		loadLevel();
		yield return null;
		if(options != null && options.postLoadAction != null) {
			options.postLoadAction();
		}
	}
}
