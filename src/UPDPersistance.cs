/*
 * Names the game whose data is kept.
 */
public static class UPDPersistance
{
	public static string gameName;

	public static void Initialise(string name)
	{
		gameName = name;
	}
}
