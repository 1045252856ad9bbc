using UnityEngine;

public partial class SlideOnOff : UIElement {
	
	public AnimationClip slideOn;
	public AnimationClip slideOff;
	public AudioClip slideOnSound;
	public AudioClip slideOffSound;
	public bool automaticSlideOff = false;
	public float additionalOnTime = 0f;
	public bool forceSampleOnSlideOn = false;
	public bool resetOnEnable = false;
	public InvokerComponent slideOnInvoke;
	public InvokerComponent slideOffInvoke;
	public bool crossfadeOff = false;
	public bool realTime = false;
	
	private float realTimeSlideOffTimer;

	private string slideOnName;
	private string slideOffName;
	
	public bool ignoreDoubleSlides;
	
	// Played after the slide on (a medal animation, for instance).
	public AnimationClip animationClip;

	private void Awake() {
		if (slideOn != null) {
			slideOnName = slideOn.name;
		}
		
		if (slideOff != null) {
			slideOffName = slideOff.name;
		}
	}
	
	private void Update() {
		if (realTime) {
			if (realTimeSlideOffTimer > 0f) {
				realTimeSlideOffTimer -= Time.unscaledDeltaTime;
				if (realTimeSlideOffTimer <= 0f) {
					SlideOff();
				}
			}
		}
	}
	
	private void OnEnable() {
		ResetAtStartOfOn();
	}
	
	// Generic function for resetting animation at the start of OFF
	public void ResetAtStartOfOff() {
		ResetAt(slideOffName, 0f);
	}
	
	// Generic function for resetting animation at the end of OFF
	public void ResetAtEndOfOff() {
		ResetAt(slideOffName, 1f);
	}
	
	// Generic function for resetting animation at the start of ON
	public void ResetAtStartOfOn() {
		ResetAt(slideOnName, 0f);
	}
	
	// Generic function for resetting animation at the end of ON
	public void ResetAtEndOfOn() {
		ResetAt(slideOnName, 1f);
	}
	
	private void ResetAt(string animationName, float normalizedTime) {
		if (animationName == null) {
			return;
		}
		AnimationState state = animation[animationName];
		state.enabled = true;
		state.weight = 1f;
		state.normalizedTime = normalizedTime;
		animation.Sample();
		state.enabled = false;
	}
	
	public void ShowElement() {
		if (ignoreDoubleSlides && animation.IsPlaying(slideOnName)) {
			return;
		}
		isVisible = true;
		if (forceSampleOnSlideOn) {
			ResetAtStartOfOn();
		}
		animation.Play(slideOnName);
		if (animationClip != null) {
			animation.AddClip(animationClip, animationClip.name);
			animation.PlayQueued(animationClip.name);
		}
		SafeAudio.PlayOneShot(audio, slideOnSound, 1f);
		if (slideOnInvoke != null) {
			slideOnInvoke.Invoke();
		}
		if (automaticSlideOff) {
			float onTime = slideOn.length + additionalOnTime;
			if (realTime) {
				realTimeSlideOffTimer = onTime;
			} else {
				Invoke("SlideOff", onTime);
			}
		}
	}
	
	// Back to the start of the slide on, off screen.
	public void HideElement() {
		isVisible = false;
		ResetAtStartOfOn();
	}
	
	public void SlideOff() {
		isVisible = false;
		if (crossfadeOff) {
			animation.CrossFade(slideOffName);
		} else {
			animation.Play(slideOffName);
		}
		SafeAudio.PlayOneShot(audio, slideOffSound, 1f);
		if (slideOffInvoke != null) {
			slideOffInvoke.Invoke();
		}
	}
}
