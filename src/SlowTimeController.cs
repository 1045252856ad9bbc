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
		timeScale = newTimeScale;
		Time.timeScale = newTimeScale;
		
		if(updateFixedDelta) {
			Time.fixedDeltaTime = defaultFixedDeltaTime * newTimeScale;
		}
	}
	
	// Called each frame: moves the time scale a frame's share of blendTime toward target.
	public void Blend(float target, float blendTime) {
		SetTimeScale(Mathf.Lerp(Time.timeScale, target, Time.unscaledDeltaTime / blendTime));
	}

	private void SpeedTime(float target, float blendTime) {
	}

	// Update is called once per frame
	private void Update() {
	}
}
