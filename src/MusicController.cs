/*
 * Single music player kept across scene loads. It has one AudioSource for tracks and another for
 * one-shot sounds, fade-in, fade-out and level-start delay lengths, and a FadeState for the fade
 * in progress. LeaderboardLauncher calls LeaderboardsActivated on it before opening the online
 * views.
 */
using UnityEngine;
using System.Collections.Generic;

public class MusicController : MonoBehaviour 
{
    private static MusicController musicControllerInstance = null;
	
	public AudioClip defaultTrack; // for menu
	public AudioSource musicSource;
	public AudioSource oneShotSoundSource;
	
	public float fadeOutLength;
	public float fadeInLength;
	public float startLevelFadeOutDelay;
	private bool musicMuted;
	
	public AudioClip[] ignoreActivatedClips;
	private System.Collections.Generic.List<AudioClip> ignoreActivatedList;
	
	private bool activated;
	public bool Activated 
	{
		set { activated = value; }
	}
	
	
	private float internalFadeInLength;
	private float internalFadeOutLength;
	
	private AudioClip nextTrack;
	private bool loopNext;
	private float nextInternalFadeInLength;
	
	private enum FadeState 
	{
		None,
		FadeOut,
		FadeIn,
		FadeOutIn
	};
	
	private float musicVolume;
	private float fadeScale;
	
	private LevelData currentLevelData;
	
	private FadeState fadeState;
	private PersistantLevelDataManager levelDataManager;
	private PauseGameControl pauseController;
	
	private bool autoStartDefaultTrack;
	
	private bool leaderboardsActivated;
	
	public enum TrackMode
	{
		PlayNormal,
		PlayOne
	};
	
	public TrackMode trackMode;
	
	public enum MusicMix
	{
		DEFAULT,
		AFRICA
	};
	
	private MusicMix currentMix;
	public MusicMix CurrentMix
	{
		get { return currentMix; }
	}
	
	public AudioSource MusicAudioSource
	{
		get { return musicSource; }
	}
	
	public static MusicController GetMusicController()
	{
		return musicControllerInstance;
	}
	
	//Standard Unity methods
	
	void OnEnable()
	{
	}
	
	void Awake ()
	{
		// Only the first controller is stored and marked DontDestroyOnLoad, so it survives scene
		// loads; a later controller leaves the stored instance unchanged.
		if(musicControllerInstance == null)
		{
			DontDestroyOnLoad(gameObject);
			musicControllerInstance = this;
        }
		
		// The list is built only when clips are assigned, so with an empty array
		// ignoreActivatedList stays null.
		if(ignoreActivatedClips.Length > 0)
		{
			ignoreActivatedList = new List<AudioClip>(ignoreActivatedClips);
		}
		
		// Every Awake starts deactivated; within this class, the write-only Activated property is
		// the only other way to change the flag.
		activated = false;
		
		musicVolume = musicSource.volume;
		fadeScale = 1.0f;
	}
	
	void OniPodPlaybackStateChanged(bool iPodPlaying)
	{
	}
	
	private void PlayMusic()
    {
    }

	void OnLevelWasLoaded(int index)
	{
		// The level's ambience on the kept audio system starts with the level.
		AmbientSoundController ambientSoundController = GetComponent<AmbientSoundController>();
		if(ambientSoundController != null)
		{
			ambientSoundController.Activated = true;
		}
	}
	
	public void ResetDefaultTrackFromLevelData() 
	{
	}
	
	public void PlayDefaultTrack()
	{        	
	}
	
	public void FadeInDefaultTrackImediate()
	{
    }
	
	public void SetDefaultTrack(AudioClip newTrack)
	{	
	}
	
	public void FadeInDefaultTrack()
	{
    }
	
	public void StopAndPlayOneShot(AudioClip newTrack, float resumeFadeLength)
    {
    }
	
	private void MuteMusic()
    {
    }
	
	private void UnMuteMusic()
    {
    }
	
	public void ResumeTrack()
    {
    }
	
	public void FadeInNewTrackDelayed(AudioClip newTrack, float delay, bool loop)
	{   
    }
	
	public void FadeInNewTrack(AudioClip newTrack, bool loop)
	{
    }
	
	private void FadeInNextTrack()
    {
    }
	
	public void CutToNewTrack(AudioClip newTrack, bool loop)
	{   
    }
	
	public void CutToNewTrack(AudioClip newTrack, bool loop, bool ignoreIfTrackIsAlreadyPlaying)
	{
    }
	
	private void CutToNextTrack()
    {
    }
	
	public void FadeIn(AudioClip newTrack)
	{
    }
	
	public void LeaderboardsActivated(bool leaderboardsActive)
	{
		leaderboardsActivated = leaderboardsActive;
	}
	
	public void AutoStartDefaultTrack(bool autoStart)
	{
	}
	
	public void FadeOut()
	{
		internalFadeOutLength = fadeOutLength;
		fadeState = FadeState.FadeOut;
    }
	
	public void StopMusic()
	{
		fadeState = FadeState.None;
		musicSource.Stop();
	}
	
    public void FadeInDefaultTrackEndOfLoop(float fadeLegnth)
    {
    }
	
	public void CutToDefaultTrackEndOfLoop()
    {
    }
	
	public void CutToNewTrackEndOfLoop(AudioClip newTrack, bool loop)
    {
    }
	
	void Update ()
	{
		if(fadeState == FadeState.FadeOut)
		{
			fadeScale = Mathf.Max(0.0f, fadeScale - Time.deltaTime / internalFadeOutLength);
			SetMusicVolume();
			
			if(fadeScale == 0.0f)
			{
				StopMusic();
			}
		}
    }
	
	void SetMusicVolume()
    {
		musicSource.volume = musicVolume * fadeScale;
    }
}
