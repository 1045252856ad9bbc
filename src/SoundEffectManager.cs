/*
 * Plays the bullet-deflect sound at a point through the AudioSource of the instance that ran Awake
 * last.
 */
using UnityEngine;

public class SoundEffectManager : MonoBehaviour
{
	public AudioClip bulletDeflect;
	
	static SoundEffectManager instance;
	
	void Awake()
	{
		instance = this;
	}
	
	public static void BulletDeflect(Vector3 position)
	{
		// The manager's own object is moved to the point, so its AudioSource plays from there.
		instance.transform.position = position;
		SafeAudio.PlayOneShot(instance.audio, instance.bulletDeflect, 1f);
	}
}
