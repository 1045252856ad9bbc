/*
 * Holds the tuning for an enemy's gunfire: bullet and danger-bullet prefabs with their spawn
 * points, spray and burst sizes, firing rate, the share of danger shots and the warning effect.
 * CharlieHatActivator raises dangerShotPercentage on every CharlieShooting of an enemy that gets
 * its hat back, and it never lowers it.
 */
using UnityEngine;

public class CharlieShooting : MonoBehaviour
{
	public GameObject target;
	public GameObject heroNode;
	public Transform bulletSpawn;
	public GameObject bulletPrefab;
	public GameObject dangerEffect;
	public Transform dangerEffectSpawn;
	public GameObject dangerBulletPrefab;
	public float dangerShotPercentage;
	public GameObject muzzleFlashEffect;
	public int maxBulletsPerSpray;
	public int minBulletsPerSpray;
	public int bulletsPerBurst;
	public float bulletsPerSecond;
	public AnimationClip shootDetailAnimation;
	private int bulletsLeftInSpray;
	public float dangerEffectLength;
	public int prepareShotIndex;
	public bool firstShotAlwaysDangerShot;
	public float bulletSpawnRotation;
	private float modeDifficultyScale;
	private PlayerMovement playerMovement;
	private float shotDelay;
	private Transform dynamicBin;
	private bool canDangerShoot;
	private GameObject dangerEffectInstance;
	private bool hadDangerEffect;
	private Camera cam;
	private bool hasShot;
	
	void Awake()
	{
	}
	
	private void PrepareShotInternal()
	{
	}
	
	private void PrepareShot(int index)
	{
	}
	
	private void SpawnDangerShotWarning()
	{
	}
	
	private void ShootDanger()
	{
	}
	
	private void ShootHarmless()
	{
	}
	
	private void SafelyRemoveDangerEffect()
	{
	}
	
	void OnKill(bool gameOver)
	{
	}
}
