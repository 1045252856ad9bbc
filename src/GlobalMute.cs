/*
 * The current music and sound mute states, as GameSettings holds them.
 */
public static class GlobalMute
{
	public static bool musicMute
	{
		get { return GameSettings.GetInstance().MusicMute; }
	}

	public static bool soundMute
	{
		get { return GameSettings.GetInstance().AllSoundMute; }
	}
}
