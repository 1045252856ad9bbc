/*
 * A MonoBehaviour holding two alternative splash animations and a private chosen one, an off
 * animation, audio components, a sound fade time, animation components, a camera and a platform
 * list. It keeps an off time and a fading flag.
 */
using UnityEngine;

public class SplashScreen : MonoBehaviour {
	public AnimationClip lanriVikSplashScreenAnimation;
	public AnimationClip priraRiaSplashScreenAnimation;
	private AnimationClip splashScreenAnimation;
	public AnimationClip splashScreenOffAnimation;
	public AudioListener splashAudioListener;
	public AudioSource audioComponent;
	public float extraSoundfadeTime = 1.8514f;
	
	public Animation animationComponent;
	public Animation loadingAnimationComponent;
	
	public AnimationClip loadOff;
	
	public Camera splashCamera;
	
	public Platform[] lanriVikPlatforms;
	
	private float splashOffTime;
	
	private bool fading;

	private void Start() {
	}

	private void LateUpdate() {
	}

	private void Disable() {}
}
