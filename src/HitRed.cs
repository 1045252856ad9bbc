/// <summary>
/// Keeps a shared kill count in kills, which ResetKills sets back to zero.
/// </summary>
public static class HitRed
{
	public static int kills;
	
	public static void ResetKills()
	{
		kills = 0;
	}
}
