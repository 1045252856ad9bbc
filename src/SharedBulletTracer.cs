using UnityEngine;

//----------------------------------------
// SharedBulletTracer
//----------------------------------------

public class SharedBulletTracer : MonoBehaviour {

	// params
	public float lineWidth = 0.1f;
	public float textureVisiblePercentage = 0.2f;
	public float tracerScrollTime = 0.025f;
	public AnimationCurve scrollCurve;
	public float tracerFadeTime = 0.05f;
	public AnimationCurve fadeCurve;
	public Material lineMaterial = null;
	public Material lineMaterialDeluxe = null;
	public int maxTracers = 5;
	public int tracerSegments = 3;

	// object/material/etc params
	private float updateSpeed;
	// tracer parameters
	private float[] tracerT;
	private float scrollSpeed;
	private float[] tracerScrollT;
	private float fadeSpeed;
	private float[] tracerFadeT;
	private int[] tracerTextureIndex;
	// line info
	private BulletTracerAnchor[] startAnchor;
	private int lastTracerIndex;

	// line object
	private VectorLine vectorLine;

	//----- CACHED -----
	private float tracerLifeTime;
	private float inverseSegments;

	private float scrollCurveTime;
	private float fadeCurveTime;

	private void Initialise() {
	}

	private void Awake() {
	}
	void SpawnTracer(int lineIndex, Vector3 start, Vector3 end, float timeSinceShot) {
	}
	public void SpawnTracer(Vector3 _start, Vector3 _end, float timeSinceShot) {
	}
	public void SpawnTracer(BulletTracerAnchor _startAnchor, Vector3 end, float timeSinceShot) {
	}

	void SetPointsOnLine(Vector3 _start, Vector3 _end, int lineIndex) {
	}
	void SetPointsOnSegment(int lineIndex, int segmentIndex, Vector3 segmentStart, Vector3 segmentEnd) {
	}
	
	void SetUVsOnLine(int lineIndex) {
	}
	void SetUVsOnSegment(int lineIndex, int segmentIndex, float startX, float endX) {
	}
	
	void SetColoursOnLine(int lineIndex) {
	}
	void SetColoursOnSegment(int lineIndex, int segmentIndex, float t) {
	}
	
	void DiscardTracer(int index) {
	}
	
	void UpdateTracer(int lineIndex) {
	}
	
	void Update() {
	}
}
