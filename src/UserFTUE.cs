// The player's first-time-user experience step.
public static class UserFTUE {
	public static FTUEGameMode GameMode;
}
