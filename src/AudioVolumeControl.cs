/*
 * Applies master volume, global mute and music mute from GameSettings at start, and flips either
 * mute when asked.
 */
using UnityEngine;

public class AudioVolumeControl : MonoBehaviour
{
	public string musicSourceTag;
	MusicController musicSource = null;
	public string ambientSourceTag;
	AmbientSoundController ambientSource = null;
	
	bool muteAllSound;
	bool muteMusic;
	float volume;
		
	void Start()
	{
		volume = GameSettings.GetInstance().MasterVolume;
		muteAllSound = GameSettings.GetInstance().AllSoundMute;
		muteMusic = GameSettings.GetInstance().MusicMute;
		
		SetVolume(volume);
		MuteAllSound(muteAllSound);
		MuteMusic(muteMusic);
	}
	
	void ToggleMusicMute()
	{
		muteMusic = GameSettings.GetInstance().MusicMute;
		// Writes 0 when the setting read as muted and 1 when not, then applies the opposite of
		// what was read; ToggleAllSoundMute does the same for all sound.
		PlayerPrefs.SetInt(GameSettings.MusicMuteKey, muteMusic ? 0 : 1);

        MuteMusic(!muteMusic);
	}
	
	void MuteMusic(bool mute)
	{
		// The music controller is looked up by tag once and cached; a missing source only logs a
		// warning.
		if (musicSource == null)
			musicSource = CachedUniqueTagObjectMap.FindWithUniqueTag(musicSourceTag).GetComponent<MusicController>();
		
		if(musicSource != null && musicSource.MusicAudioSource != null)
			musicSource.MusicAudioSource.mute = mute;
		else
			Debug.LogWarning("Music Mute control has no configured Music Source");
	}
	
	void ToggleAllSoundMute()
	{
		muteAllSound = GameSettings.GetInstance().AllSoundMute;
		PlayerPrefs.SetInt(GameSettings.SoundMuteKey, muteAllSound ? 0 : 1);
        
        MuteAllSound(!muteAllSound);
	}
	
	void MuteAllSound(bool mute)
	{
		// Unmuting restores the volume read in Start, not the listener's current volume.
		AudioListener.volume = mute ? 0 : volume;
	}
	
	void SetVolume(float volume)
	{
		AudioListener.volume = volume;
	}
}
