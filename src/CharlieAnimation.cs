/*
 * Holds the setup for a pop-out character: spawn, shoot, idle and despawn clips, fixed and random
 * spawn delays, a wait range, no-auto-aim layer objects, cached animation names and state flags.
 * OnKill disables the component, which stops Unity calling its Update.
 */
using UnityEngine;

public class CharlieAnimation : MonoBehaviour
{
	enum STATE
	{
		INVISIBLE,
		SPAWNING,
		IDLE
	}

	#region Spawning and Idle
	public float spawnDelay = 0.0f;
	public float randomSpawnDelay = 0.0f;
	public bool imediatelyVisible = false;
	public bool disableBeforeSpawn = true;
	
	public AnimationClip spawnAnimation;
	public AnimationClip shootAnimation;
	public AnimationClip idleAnimation;
	public AnimationClip despawnAnimation;
	
	public float maxWait;
	public float minWait;
	
	public bool deactivateAfterPopout = false;
	
	public bool stopAnimationsOnDespawn;
	
	public GameObject[] noAutoAimLayerObject;
	public LayerMask noAutoAimLayer;
	
	public bool loopingShoot = false;
	
	Animation animationNode;
	
	int noAutoAimLayerIndex;
	int defaultLayer;
	bool defaultLayerSet = false;
	
	int disableLayer;
	
	public bool activated = false;
	public bool stopSpawn;
	
	string spawnAnimationName;
	string shootAnimationName;
	string idleAnimationName;
	string despawnAnimationName;

    /// <summary>
    /// A zero-size box at the origin, shared by all instances.
    /// </summary>
    static Bounds fakeAnimationBounds = new Bounds(Vector3.zero, Vector3.zero);
	
	float updateSpawnDelay = 0.5f;
	
	bool spawned = false;
	
	
	public void Awake()
	{
	}

	public void OnFollowXYZAttach()
	{
	}
	
	public void Initialise()
	{
	}
	
	public void Despawn()
	{
	}
	
	void Disable()
	{
	}
	
	public void SetStarted()
	{
	}
	
	void ReturnLayersToNormal()
	{
	}
	
	void Enable()
	{
	}

	public void StartSpawn()
	{
	}
	
	void Update()
	{		
	}
	
	void Spawn()
	{		
	}
	
	void Idle()
	{
	}
	
	void PopOut()
	{
	}

	public void ResumePopout()
	{
	}

	/// <summary>
	/// The gameOver flag is ignored; any kill disables this behaviour.
	/// </summary>
	void OnKill(bool gameOver)
	{
		enabled = false;
	}

	
	void PrepareShot(int dummy)
	{
	}

	void Deactivate()
	{
	}
	
	#endregion
}
