using System;

public static class GameMappings {
	// A game mode's name ("Arcade", "Survival"...) to the mode.
	public static GameMode MapGameModeFromGameName(string gameName) {
		return (GameMode)Enum.Parse(typeof(GameMode), gameName);
	}
}
