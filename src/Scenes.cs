// Scenes loaded by name.
public enum Scenes {
	LevelComplete
}
