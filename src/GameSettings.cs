/*
 * The player's settings: master volume, sound and music mutes and screen resolution, stored in
 * PlayerPrefs (a stored 1 means muted), plus the air strikes held and whether a timebomb run is on.
 */
using UnityEngine;

public class GameSettings
{
	public const string MusicMuteKey = "MusicMute";
	public const string SoundMuteKey = "SoundMute";
	private const string MasterVolumeKey = "MasterVolume";
	private const string ResolutionKey = "Resolution";

	public static int airStrikes;
	public static bool timebombInProgress;

	private static GameSettings instance;

	public static GameSettings GetInstance()
	{
		if (instance == null)
			instance = new GameSettings();
		return instance;
	}

	public float MasterVolume
	{
		get { return PlayerPrefs.GetFloat(MasterVolumeKey, 1.0f); }
	}

	public bool AllSoundMute
	{
		get { return PlayerPrefs.GetInt(SoundMuteKey, 0) == 1; }
	}

	public bool MusicMute
	{
		get { return PlayerPrefs.GetInt(MusicMuteKey, 0) == 1; }
	}

	public string Resolution
	{
		get { return PlayerPrefs.GetString(ResolutionKey, "Low"); }
	}
}
