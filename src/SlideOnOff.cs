using UnityEngine;

public partial class SlideOnOff : MonoBehaviour {
	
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
				realTimeSlideOffTimer -= Time.deltaTime;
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
	}
}
