/*
 * Finds the tracks transform by name, either searchTansform itself or its direct child. Once
 * found, it waits a few frames, then loops the AudioSource on this GameObject (else the audio
 * node) as a 3D sound, stores it in the tracks' TracksMotor.motor, and removes this component.
 * Awake makes sure an audio node exists, parented at this object's origin unless it is on this
 * object. OnSpawn and OnKill switch the node's 3D blend and enabled state.
 */
using UnityEngine;

public class VehicalEngineSound : MonoBehaviour {
	public string tracksObjectName;	
	public float maxEnginePitch;		
	public float maxoutSpeed;			
	public float blendSpeed;			

	public float volume					=1;

	public bool enabledOnStart			=true;
	public bool stopOnKill				=true;

	public Transform searchTansform;
	public AudioSource audioNode;

	// We need access to the tracks object 
	// since it has info on our speed and accel.
	Transform 		tracksBody;
	float 			lastPitch		= 0f;
	float 			lastVolume		= 0f;
	int 			startFrame		= 0;

	void Awake () {
		// When no AudioSource is assigned or present, a child named VEHICLE_ENGINE is created to
		// carry one.
		if (audioNode == null) audioNode = GetComponent<AudioSource>();
	
		if (audioNode == null) {
			// If we have no audio source set, add a new one
			audioNode = new GameObject("VEHICLE_ENGINE").AddComponent<AudioSource>();
		}

		if (audioNode.transform != transform) {
			audioNode.transform.parent = transform;		
			audioNode.transform.localPosition = Vector3.zero;
		}
	}
	
	void Start() {
		OnSpawn();
	}

	void OnSpawn() {
		// Start also routes through OnSpawn, so a spawn applies enabledOnStart again.
		enabled = enabledOnStart;
		if (audioNode != null && enabled) {
			audioNode.enabled = true;
			audioNode.spatialBlend = 1;
		}
	}

	void OnKill(bool gameOver) {
		if (stopOnKill && audioNode != null) {
			audioNode.enabled = false;
			audioNode.spatialBlend = 0;
		}
	}

	void Update() {
		if (searchTansform != null) {
			// the tracks object name test...
			if (tracksBody == null) {	

				// The name test checks the transform itself first, then Find looks only at direct
				// children; while nothing matches, the message prints every frame.
				if (searchTansform.name == tracksObjectName)
					tracksBody = searchTansform;
				else {
					if (searchTansform.childCount != 0) {
						Transform tracksChild = searchTansform.Find(tracksObjectName);
						if (tracksChild != null) tracksBody = tracksChild;
						else {
							print("Engine script could not find tracks: " + name);
						}
					}	
				}
			}
			else {
				
				// first frame, skip the update until the tracks are sent to the pool
				if (startFrame > 1) {
					// has been 2 frames...
					if (GetComponent<AudioSource>() != null) audioNode = GetComponent<AudioSource>();
					audioNode.loop 	= true;
					audioNode.Play();
					
					audioNode.spatialBlend	= 1;
										
					// After this line the motor holds the source and this component destroys
					// itself, so this block runs at most once.
					tracksBody.GetComponent<TracksMotor>().motor = audioNode;
					
					Destroy(this);
				}
				else 
					startFrame ++;
			}
		}
	}

	void OnDisable () {
		// A component disabled before its tracks are found is removed and never hands off audio.
		if (searchTansform != null && tracksBody == null) {	
			Destroy(this);
		}
	}
	
	void OnEnable() {
	}
}
