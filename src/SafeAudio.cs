/*
 * Plays a one-shot clip only when both the source and the clip are set.
 */
using UnityEngine;

public static class SafeAudio
{
	public static void PlayOneShot(AudioSource source, AudioClip clip, float volume)
	{
		if(source != null && clip != null)
		{
			source.PlayOneShot(clip, volume);
		}
	}
}
