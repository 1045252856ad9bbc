/*
 * Draws bullet tracers as segments of one VectorLine, using a fixed ring of maxTracers slots. Each
 * spawn moves lastTracerIndex round-robin, discards whatever held that slot, records the tracer's
 * starting age, sets its points and updates it at once. Update ages each live slot by
 * Time.deltaTime. A tracer first scrolls by scrollCurve over tracerScrollTime, then fades by
 * fadeCurve over tracerFadeTime, and is discarded when its age reaches the sum of the two. Awake
 * runs Initialise, which sizes every array, so spawns depend on it having run.
 */
using UnityEngine;

//----------------------------------------
// SharedBulletTracer
//----------------------------------------

public class SharedBulletTracer : MonoBehaviour, SharedRenderer {

	// params
	public string sharedName = RendererSharedNames.SharedBulletTracer;
	public float lineWidth = 0.1f;
	public float textureVisiblePercentage = 0.2f;
	public float tracerScrollTime = 0.025f;
	public AnimationCurve scrollCurve;
	public float tracerFadeTime = 0.05f;
	public AnimationCurve fadeCurve;
	public Material lineMaterial = null;
	public Material lineMaterialDeluxe = null;
	/// <summary>
	/// Size of the slot ring; with the default 5, the sixth spawn reuses slot 0 and discards
	/// whatever tracer is still there.
	/// </summary>
	public int maxTracers = 5;
	/// <summary>
	/// Must be at least 1, since Initialise caches its reciprocal in inverseSegments.
	/// </summary>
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
	/// <summary>
	/// Slot used by the most recent spawn; Initialise sets it to maxTracers - 1 so the first spawn
	/// wraps to slot 0.
	/// </summary>
	private int lastTracerIndex;

	// line object
	private VectorLine vectorLine;

	//----- CACHED -----
	private float tracerLifeTime;
	private float inverseSegments;

	private float scrollCurveTime;
	private float fadeCurveTime;

	public string SharedName {
		get { return sharedName; }
	}

	private void Initialise() {
		// Age at which a tracer is finished: with the defaults, 0.025 + 0.05 = 0.075 seconds.
		tracerLifeTime = tracerScrollTime + tracerFadeTime;
		inverseSegments = 1f / tracerSegments;
		tracerT = new float[maxTracers];
		tracerScrollT = new float[maxTracers];
		tracerFadeT = new float[maxTracers];
		tracerTextureIndex = new int[maxTracers];
		startAnchor = new BulletTracerAnchor[maxTracers];
		for (int i = 0; i < maxTracers; i++) {
			// An age equal to the lifetime marks a slot as free, so Update skips every slot until
			// it is spawned.
			tracerT[i] = tracerLifeTime;
		}
		lastTracerIndex = maxTracers - 1;
	}

	private void Awake() {
		Initialise();
	}

	public void Spawn(Transform source, Vector3 start, Vector3 end, float timeSinceShot) {
		SpawnTracer(start, end, timeSinceShot);
	}

	void SpawnTracer(int lineIndex, Vector3 start, Vector3 end, float timeSinceShot) {
		// timeSinceShot becomes the starting age, so a late tracer starts partway through its
		// scroll; a value at or above tracerLifeTime leaves the slot idle for Update.
		tracerT[lineIndex] = timeSinceShot;
		SetPointsOnLine(start, end, lineIndex);
		UpdateTracer(lineIndex);
	}
	public void SpawnTracer(Vector3 _start, Vector3 _end, float timeSinceShot) {
		// Advances the ring and frees the slot first, releasing any anchor left by the tracer
		// being overwritten. Example with maxTracers 5: index 4 becomes (4 + 1) % 5 = 0.
		DiscardTracer(lastTracerIndex = (lastTracerIndex + 1) % maxTracers);
		SpawnTracer(lastTracerIndex, _start, _end, timeSinceShot);
	}
	public void SpawnTracer(BulletTracerAnchor _startAnchor, Vector3 end, float timeSinceShot) {
		SpawnTracer(_startAnchor.transform.position, end, timeSinceShot);
		// Assigned after the spawn, because only then does lastTracerIndex point at the new slot;
		// assigning earlier would tag the previous slot.
		startAnchor[lastTracerIndex] = _startAnchor;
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
		// Resetting the age to the lifetime frees the slot; any anchor is marked inactive and
		// released.
		tracerT[index] = tracerLifeTime;
		if (startAnchor[index] != null) {
			startAnchor[index].AnchorActive = false;
			startAnchor[index] = null;
		}
	}
	
	// Scrolls the tracer along its line, then fades it, by the curves over its age.
	void UpdateTracer(int lineIndex) {
		tracerScrollT[lineIndex] = scrollCurve.Evaluate(Mathf.Clamp01(tracerT[lineIndex] / tracerScrollTime));
		// The fade input stays 0 until the scroll time has passed. With the defaults at age 0.05,
		// the scroll input clamps to 1 and the fade input is (0.05 - 0.025) / 0.05 = 0.5.
		tracerFadeT[lineIndex] = fadeCurve.Evaluate(Mathf.Clamp01((tracerT[lineIndex] - tracerScrollTime) / tracerFadeTime));
		SetUVsOnLine(lineIndex);
		SetColoursOnLine(lineIndex);
	}
	
	void Update() {
		for (int i = 0; i < maxTracers; i++) {
			if (tracerT[i] < tracerLifeTime) {
				tracerT[i] += Time.deltaTime;
				// A tracer that crosses its lifetime in this frame is discarded rather than
				// updated.
				if (tracerT[i] >= tracerLifeTime) {
					DiscardTracer(i);
				}
				else {
					UpdateTracer(i);
				}
			}
		}
	}
}
