using UnityEngine;

public class MusicCue : MonoBehaviour 
{
	
	public AudioClip musicIntro;
	public AudioClip musicIntro2;
	public AudioClip musicLoop;
	
	public AudioClip themeMusicLeadIn;
	public AudioClip themeMusicLoop;
	
	MusicController musicController;
	
	void Start ()
	{
		musicController = MusicController.GetMusicController();
	}
	
	void WorldCompleteMusic ()
	{
#if UNITY_IPHONE
		EtceteraBinding.playLocalSound(musicIntro.name);
        EtceteraBinding.playLocalSoundWithResumeDelay(musicLoop.name, musicIntro.length);
#else	
		musicController.FadeOut ();
#endif
	}
	
	void FadeMusic ()
	{
		musicController.FadeOut ();
	}

	void TriggerMusicCue ()
	{	
	}
	
	void ResetDefaultMusicTrack ()
	{	
	}

	void CutToNewTrackEndOfLoop (AudioClip newTrack, bool loop)
    {
    }
}
