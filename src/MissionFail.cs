// Told when a level is finished after the mission's start score changed; nothing acts on it yet.
public static class MissionFail
{
	public static void OnLevelFinished()
	{
	}
}
