/*
 * The audio source for interface sounds: the one on the audio controller (AudioControllerSingleton),
 * or on an object of its own when there is no controller.
 */
using UnityEngine;

public static class AudioManager
{
	static AudioSource audioSource;
	
	public static AudioSource GetAudio()
	{
		if(audioSource == null)
		{
			Object[] controllers = Object.FindObjectsOfType(typeof(AudioControllerSingleton));
			GameObject audioObject = controllers.Length > 0 ? ((Component)controllers[0]).gameObject : new GameObject("AudioManager");
			audioSource = audioObject.GetComponent<AudioSource>();
			if(audioSource == null)
			{
				audioSource = audioObject.AddComponent<AudioSource>();
			}
		}
		return audioSource;
	}
}
