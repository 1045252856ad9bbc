/*
 * Blows up a bomb on its first collision: spawns an effect from the implosion pool at its
 * position, sends a BonkedAward and kills its own Health with five times its maximum hit points.
 * LateUpdate pins it to its PathNodeManager's cached position each frame, so physics cannot move
 * it.
 */
using UnityEngine;

public class Bomb : MonoBehaviour
{
    public GameObject explosionEffect = null;
	
	private bool canExplode = true;

	void OnCollisionEnter(Collision collision)
	{
		// Reads the first contact, so the collision must report at least one.
		ContactPoint point = collision.contacts[0];
		Vector3 pos = point.point;
		
		Explode(collision.impactForceSum);
	}
	
	void Start()
	{
		canExplode = true;
	}
	
	void LateUpdate()
	{
		//Do not move
		transform.position = gameObject.GetComponent<PathNodeManager>().CachedPosition;
	}
	
    void Explode(Vector3 impact)
    {
        // Only the first explosion goes through; Start resets the flag.
        if (canExplode == false)
            return;

        ServicedGameObject electricExplosionService = ServicedGameObject.GetServicedGameObject(TKSceneManager.Implosion);

        if (explosionEffect != null)
        {
            GameObject explosion = (GameObject)electricExplosionService.Spawn(explosionEffect);

            explosion.transform.position = gameObject.transform.position;
        }

        Main.SendAward(Accolade.AccoladeIndex.BonkedAward);

        Health health = gameObject.GetComponent<Health>();

        Shootable.ShootableParameters shootableParameters = new Shootable.ShootableParameters();

        shootableParameters.sourceCollider = gameObject.collider;
        shootableParameters.sourceHealth = health;
        shootableParameters.sourceTransform = gameObject.transform;
        // Five times full health: 20 max hit points gives 100 damage.
        shootableParameters.damagePoints = health.maxHitPoints * 5;
        shootableParameters.impact = gameObject.rigidbody.velocity;
        shootableParameters.impactPoint = gameObject.transform.position;
        shootableParameters.shotDirection = new Vector3(0, 1, 0);

        health.hitPoints = 0;
        health.OnKill(shootableParameters, false);

        canExplode = false;
    }
}
