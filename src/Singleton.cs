/*
 * Shared device state: whether the device's own music player is playing (never, on this build).
 */
public class Singleton
{
	public static Singleton instance = new Singleton();

	public bool iPodPlaying;
}
