using UnityEngine;

// Switches between scenes: a continuous scene is loaded on top of the current one.
public class SwitchScenes : MonoBehaviour {
	private bool continuous;
	
	public void SwitchContinuousScene(bool active) {
		continuous = active;
	}
	
	public void SwitchContinuousScene(Scenes scene) {
		Application.LoadLevel(scene.ToString());
	}
	
	public void LoadLevel(int levelIndex) {
		if(continuous) {
			Application.LoadLevelAdditive(levelIndex);
		}
		else {
			Application.LoadLevel(levelIndex);
		}
	}
}
