// Whether levels are played for achievement targets and for mini goals.
public static class UseAchievementTargets {
	public static bool useAchievementTargets = true;
	public static bool useMiniGoals = true;
}
