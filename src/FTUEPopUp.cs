// The first-time-user popup; passedLevel tells it the first level has been played through.
public static class FTUEPopUp {
	public static bool passedLevel;
}
