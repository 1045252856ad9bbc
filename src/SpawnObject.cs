using UnityEngine;

public class SpawnObject : MonoBehaviour {

	// Describe behaviour of spawn object
	public enum SpawnOn {
		Start,			// Alwasy spawn on start - cannot be repeated
		Timeout,		// Sapwn on a timer (delay & interval) - intended for repeated spawns
		Death,			// Spawn on death of the host object - must use parent health
		Collision,		// Spawn on collision with attached rigidbody (must be rigidbody attached to host object)
		Trigger,		// Spawn on trigger with attached rigidbody (must be rigidbody attached to host object)
		DeathTimeout,
		CustomEvent,	// Spawn when an event is called
		OnShot
	} 
	
	// spawn object
	public GameObject spawnObject;
	
	public float delay = 0f;
	
	public Transform spawnTransform;
	public bool useRotation;
	
	public bool parentToSpawnNode;
	
	public Rigidbody rigidbodyNode;
    public bool preserveMomentium;
	
	public bool spawnOnce;
	private bool spawnedOnce = false;
	
	public bool dontCollideWithSpawner;

	// Spawn numbers
	public int count = 1;
	public float interval = 1f;
    public bool useRealtimeDelta;

	private bool killTriggered;
	
	public SpawnOn spawnOn;
	
	protected int spawnedCount;
	private float spawnNext;
	
	public void Awake() {
	}
	
	private void Start() {
	}
	
	private void OnShot(Shootable.OnShotParameters shotParameters) {
	}
	
	public virtual void Update() {
	}
	
	private void OnCollisionEnter() {
	}
	
	private void OnTriggerEnter() {
	}
	
	private void OnKill(bool gameOver) {
	}

	private void TimeOutSpawn() {
	}
}
