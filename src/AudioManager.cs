/*
 * The audio source for interface and 2D effect sounds: the one on the audio controller
 * (AudioControllerSingleton), or on an object of its own when there is no controller.
 */
using UnityEngine;

public static class AudioManager
{
	static AudioSource audioSource;
	
	public static AudioSource GetAudio()
	{
		if(audioSource == null)
		{
			Component controller = (Component)Object.FindObjectOfType(typeof(AudioControllerSingleton));
			GameObject audioObject = controller != null ? controller.gameObject : new GameObject("AudioManager");
			audioSource = audioObject.GetComponent<AudioSource>();
			if(audioSource == null)
			{
				audioSource = audioObject.AddComponent<AudioSource>();
			}
		}
		return audioSource;
	}
}
