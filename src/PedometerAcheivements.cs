/// <summary>
/// Static counters of kills and successful deflects, shared game-wide.
/// </summary>
public static class PedometerAcheivements
{
	public static int kills;
	public static int successfulDeflects;
}
