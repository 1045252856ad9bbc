// The first-time-user experience step the player is at.
public enum FTUEGameMode {
	None,
	PlayLevelCore1
}
