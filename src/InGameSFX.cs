using UnityEngine;

public static class InGameSFX
{
	static AudioSource source;
	
	public static void play2DEffect(AudioClip clip)
	{
		if(source == null)
		{
			source = new GameObject("InGameSFX").AddComponent<AudioSource>();
			source.spatialBlend = 0f;
		}
		SafeAudio.PlayOneShot(source, clip, 1f);
	}
}
