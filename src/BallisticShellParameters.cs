/*
 * Manages one pooled shell and an optional trajectory line spawned at a spawn point. A shell is
 * spawned under the spawn point, then fired either at once toward a target or later by FireShell,
 * after being moved under a dynamic bin. Update removes the shell once its flight time is over and
 * the trajectory line once its launch delay is over, and the fired flag blocks another FireShell
 * until then.
 */
using System;
using UnityEngine;

[Serializable]
public partial class BallisticShellParameters
{
    private const float DefaultFlightTime = 3f;
    private const float DefaultLaunchDelay = 1f;
	
	public GameObject shell;
    public float flightTime;
    public float launchDelay;
	
	public GameObject trajectoryLine;
	
    private GameObject shellInstance;
    private GameObject trajectoryLineInstance;

    private bool fired;


    void OnDisable() // awesome fix for issue with enable/disable
    {
        if (shellInstance == null)
            return;

        shellInstance.Destroy();
        shellInstance = null;
    }

    public void SpawnShell(Transform spawnPoint)
    {
        if (shell == null)
            return;

        ServicedGameObject serviceBallisticShell = ServicedGameObject.GetServicedGameObject(TKSceneManager.BallisticShell);

        shellInstance = (GameObject)serviceBallisticShell.Spawn(shell.transform, spawnPoint.position, spawnPoint.rotation);
        shellInstance.SetParent(spawnPoint);
    }

	public void SpawnTrajectoryLine(Transform spawnPoint)
    {
        if (trajectoryLine == null)
            return;

        ServicedGameObject serviceBallisticShell = ServicedGameObject.GetServicedGameObject(TKSceneManager.BallisticShell);

        trajectoryLineInstance = (GameObject)serviceBallisticShell.Spawn(trajectoryLine.transform, spawnPoint.position, spawnPoint.rotation);
        trajectoryLineInstance.SetParent(spawnPoint);
    }

    public void FireShellInstant(Vector3 target, Transform spawnPoint, Transform dynamicBin)
    {
        // Spawns on demand, so an instant fire needs no earlier SpawnShell call.
        if (shellInstance == null)
            SpawnShell(spawnPoint);

        BallisticProjectile ballisticShell = shellInstance.GetComponent<BallisticProjectile>();
        ballisticShell.spawnPoint = spawnPoint;

        // Zero means unset: 0 becomes a 3 s flight time and a 1 s launch delay, and the new values
        // stay in the serialized fields.
        if (flightTime == 0f)
            flightTime = DefaultFlightTime;

        if (launchDelay == 0f)
            launchDelay = DefaultLaunchDelay;

        shellInstance.transform.parent = dynamicBin;

        ballisticShell.Fire(target, true);

        fired = true;
    }

    public void FireShell(Transform dynamicBin)
    {
        // Needs shellInstance from an earlier SpawnShell, and does nothing after a fire until
        // Update resets fired.
        if (fired)
            return;

        BallisticProjectile ballisticShell = shellInstance.GetComponent<BallisticProjectile>();

        // A projectile already launched elsewhere is left where it is, and fired stays false.
        if (ballisticShell.Fired == false)
        {
            shellInstance.SetParent(dynamicBin);

            ballisticShell.Fire();

            fired = true;
        }
    }

    public void Update()
    {
        if (shellInstance == null)
            return;

        if (!fired)
            return;

        BallisticProjectile ballisticShell = shellInstance.GetComponent<BallisticProjectile>();

        if (ballisticShell.FlightTimeOver)
        {
            // DestroyShell does not clear the reference, so it is cleared here to let the next
            // fire spawn a new shell.
            DestroyShell();

            shellInstance = null;
            fired = false;
        }

        if (ballisticShell.LaunchDelayOver)
        {
            DestroyTrajectoryLine();
        }
    }

    public void DestroyShell()
    {
        if (shellInstance != null)
		{
			shellInstance.Destroy();
		}
    }
}

public partial class BallisticShellParameters
{
	public GameObject bulletRoot;
	public float force;
	public float up;
	public Animation throwPrepAnimation;
	public Animation throwAnimation;
	public GameObject grenadeReleaseEffect;
	public GameObject grenadeDetonateEffect;
	public float grenadeDetnateAboveGround;
	
	public void DestroyTrajectoryLine()
	{
		// Clearing the reference makes repeated calls harmless.
		if(trajectoryLineInstance != null)
		{
			trajectoryLineInstance.Destroy();
			trajectoryLineInstance = null;
		}
	}
}
