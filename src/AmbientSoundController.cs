/*
 * Plays an ambient clip for each loaded level and crossfades it when the level data changes.
 * OnLevelWasLoaded picks the next clip from the level data manager, PlayAmbientSound starts it at
 * zero volume, and Update watches the manager's LevelData to fade out, swap the clip and fade back
 * in. Playback is held back while the iPod flag is set, and the newest instance replaces any older
 * one.
 */
using UnityEngine;

public class AmbientSoundController : MonoBehaviour
{
	enum FadeState
	{
		None,
		FadeOut,
		FadeIn,
	}
	
	float volume = 0;
	/// <summary>
	/// Volume change per second: at 40 and a 0.016 s frame each step is 0.64, so a fade from 1 goes
	/// 1, 0.36, 0 in two frames.
	/// </summary>
	public float fadeSpeed = 40f;
	AudioClip nextClip;
	
	/// <summary>
	/// Until set true through Activated, a fade-in holds at its current volume and does not start
	/// playback.
	/// </summary>
	bool activated = false;
	public bool Activated
	{
		set { activated = value; }
	}
	
	PersistantLevelDataManager levelDataManager;
	FadeState fadeState = FadeState.None;
	LevelData currentLevelData;
	
	static AmbientSoundController ambientSoundControllerInstance = null;
	
	void Awake()
	{
		// Newest wins: an older controller is destroyed and this one takes the static slot.
		if (ambientSoundControllerInstance != null)
		{
			ambientSoundControllerInstance.Destroy();
		}
		
		ambientSoundControllerInstance = this;
	}
	
	void OniPodPlaybackStateChanged(bool iPodPlaying)
	{
		if (iPodPlaying)
		{
			MusicController musicController = CachedUniqueTagObjectMap.FindWithUniqueTag("MusicController").GetComponent<MusicController>();
			musicController.Destroy();
			
			audio.Stop();
		}
		else
		{
			PlayAmbientSound();
		}
	}
	
	void PlayAmbientSound()
	{
		MusicController musicController = CachedUniqueTagObjectMap.FindWithUniqueTag("MusicController").GetComponent<MusicController>();

		if (musicController == null || nextClip == null)
		{
			return;
		}
		
		// Play a nice bit of ambience of each level.
		if (levelDataManager && (Singleton.instance.iPodPlaying == false))
		{
			if (musicController.trackMode == MusicController.TrackMode.PlayNormal)
			{
				audio.loop = true;
			}
			else if (musicController.trackMode == MusicController.TrackMode.PlayOne)
			{
				audio.loop = false;
			}
			
			audio.clip = nextClip;
			audio.volume = 0;
			
			// Don't play the ambient track when in the AFRICA musicMix
			if (musicController.CurrentMix == MusicController.MusicMix.AFRICA)
			{
				return;
			}

			audio.Play();
		}
	}
	
	void OnLevelWasLoaded(int levelIndex)
	{
		levelDataManager = EnvironmentHelper.FindLevelDataManager();
		if ((Singleton.instance.iPodPlaying == false) && levelDataManager != null)
		{
			nextClip = levelDataManager.GetAmbientTrack();
		}
		else if ((Singleton.instance.iPodPlaying == true) && audio.isPlaying)
		{
			audio.Stop();
		}
		
		PlayAmbientSound();
	}
	
	void Update()
	{	
		if (levelDataManager != null)
		{
			// A new LevelData reference starts a fade-out; currentLevelData starts null, so the
			// first frame with a manager also starts one.
			if (currentLevelData != levelDataManager.LevelData)
			{
				fadeState = FadeState.FadeOut;
				
				currentLevelData = levelDataManager.LevelData;
			}
		}
		
		if (fadeState != FadeState.None)
		{
			if (fadeState == FadeState.FadeOut)
			{				
				volume = Mathf.Max(0, volume - (fadeSpeed * Time.deltaTime));
				audio.volume = volume;
				
				// At silence the old clip stops and nextClip is swapped in, so the fade-in
				// continues with the new track.
				if (volume == 0)
				{
					fadeState = FadeState.FadeIn;
					audio.Stop();
					
					if (nextClip != null)
						audio.clip = nextClip;
				}
			}
			else if (fadeState == FadeState.FadeIn)
			{
				// Returning here keeps the state at FadeIn, so the fade resumes once activated is
				// set.
				if (activated == false)
					return;
				
				if (!audio.isPlaying && !EnvironmentHelper.IsInAMainMenu())
				{
					//Play the new ambient track.
					audio.Play();
				}

				volume = Mathf.Min(1.0f, volume + (fadeSpeed * Time.deltaTime));
								
				// Boss levels settle at 0.7 instead of full volume; clearing the state here ends
				// the fade before the full-volume check below.
				if (levelDataManager != null && levelDataManager.LevelData is BossLevelData && volume >= 1.0f)
				{
					volume = 0.7f;
					fadeState = FadeState.None;
				}
				
				audio.volume = volume;
				
				if (volume == 1.0f)
				{
					fadeState = FadeState.None;
				}
				
			}
		}
	}
}
