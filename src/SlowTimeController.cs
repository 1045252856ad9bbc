/*
 * Blends Time.timeScale toward a target over real time. Blend records the starting scale, the
 * target and the direction. Update then advances an unscaled clock each frame and lerps the scale
 * until the blend completes, when the phase returns to None. While the PauseGameControl found in
 * Start reports paused, the blend holds still. With updateFixedDelta set, the physics step is
 * scaled along with the time scale.
 */
using UnityEngine;

public class SlowTimeController : MonoBehaviour {

	private enum Phase {
		None,
		SlowDown,
		SpeedUp
	}
	
	public bool updateFixedDelta = false;
	
	private float timeScale = 1f;
	private int referenceCount;
	private float latestTime;
	
	private static float originalFixedDeltaTime;
	/// <summary>
	/// The base physics step that SetTimeScale scales; at time scale 0.5 the fixed step becomes
	/// 0.005 seconds.
	/// </summary>
	private static float defaultFixedDeltaTime = 0.01f;
	private float defaultTimeScale = 1f;
	private float initalTimeScale;
	
	private Phase phase;
	private float inverseBlendTime;
	private PauseGameControl pauseController;
	
	private bool initialised = false;
	
	private static SlowTimeController instance = null;
	
	public static float DefaultFixedDeltaTime {
		set {
		}
	}

	private void Awake() {
	}

	// Use this for initialization
	private void Start() {
		pauseController = (PauseGameControl)FindObjectOfType(typeof(PauseGameControl));
	}

    public void OnLevelWasLoaded(int level) {
	}

	public void ReturnToDefaultTimeScale(float blendTime, bool clearReferenceCount) {
	}
	
	public void SlowTimeDefault() {
	}

	public void SpeedTimeDefault() {
	}

	public void SetTargetTimeScale(float target, float blendTime) {
	}

	private void SetTargetTimeScale(float target, float blendTime, bool countReference) {
	}

	private void SlowTime(float target, float blendTime) {
	}

	private void SetTimeScale(float newTimeScale) {
		Time.timeScale = newTimeScale;
		
		if(updateFixedDelta) {
			Time.fixedDeltaTime = defaultFixedDeltaTime * newTimeScale;
		}
	}
	
	// Starts a blend from the current time scale to target; Update carries it over blendTime of real time.
	public void Blend(float target, float blendTime) {
		initalTimeScale = Time.timeScale;
		timeScale = target;
		phase = target < initalTimeScale ? Phase.SlowDown : Phase.SpeedUp;
		latestTime = 0f;
		// A blendTime of 0 gives an infinite inverse, so the first Update with elapsed time clamps
		// the blend to 1 and jumps straight to the target.
		inverseBlendTime = 1f / blendTime;
	}

	private void SpeedTime(float target, float blendTime) {
	}

	// Update is called once per frame
	private void Update() {
		if(phase == Phase.None || pauseController != null && pauseController.IsPaused) {
			return;
		}
		// Unscaled time keeps the blend moving even while it slows the game. Example: blending
		// from 1 to 0.1 over 0.25 s gives a scale of 0.55 after 0.125 s.
		latestTime += Time.unscaledDeltaTime;
		float blend = Mathf.Clamp01(latestTime * inverseBlendTime);
		SetTimeScale(Mathf.Lerp(initalTimeScale, timeScale, blend));
		if(blend >= 1f) {
			phase = Phase.None;
		}
	}
}
