// The score mode chosen in the menus and the one being played, kept across level loads.
public static class PersistantGameModeManager {
	public static GameModes menuGameMode = GameModes.Classic;
	public static GameModes currentGameMode = GameModes.Classic;
}
