// The player's rich presence on a platform service; none is attached in this build, so Clear has
// nothing to clear.
public static class RichPresenceController
{
	public static void Clear()
	{
	}
}
