using UnityEngine;

// The settings object of a level scene ("LevelSettings"), initialised when the level is preloaded.
public class ApplicationSettings : MonoBehaviour {
	public void Init() {
	}
}
