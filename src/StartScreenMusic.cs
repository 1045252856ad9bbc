/*
 * A MonoBehaviour holding a menu music clip and MusicController and PlaySound references, with a
 * PlayMenuMusic method.
 */
using UnityEngine;

public class StartScreenMusic : MonoBehaviour {

	public AudioClip menuMusic;
	
	private MusicController musicController;
	private PlaySound playSound;

	private void Awake() {
	}

	public void PlayMenuMusic() {
	}
}
