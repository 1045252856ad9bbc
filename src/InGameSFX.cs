/*
 * Plays a 2D clip once at full volume through SafeAudio, on AudioManager's shared source.
 */
using UnityEngine;

public static class InGameSFX
{
	public static void play2DEffect(AudioClip clip)
	{
		SafeAudio.PlayOneShot(AudioManager.GetAudio(), clip, 1f);
	}
}
