/*
 * Spawns an award message at the barrel and sends an ExplosionAward when it is damaged by a
 * barrel-award shot, or by a dynamic-barrel shot when a chain reaction prefab is set, which is
 * then spawned at this transform too.
 */
using UnityEngine;

public class BarrelAwards : MonoBehaviour
{
	public GameObject chainReaction;
	
	Transform rigidbodyNode;
		
	void Awake()
	{
		rigidbodyNode = rigidbody.transform;
	}
	
	void OnDamaged(Health.OnDamagedParameters parameters)
	{
		if(parameters.shotType == Shootable.ShotType.BarrelAward)
		{
			// coin effect
			GameObject message = Skinning.GetPrefab(TKAssetManager.PrefabBarrelAward);
			SpawnAward(message, rigidbodyNode.position);
		}
		else if(chainReaction && parameters.shotType == Shootable.ShotType.BarrelDynamic)
		{
			// coin effect
			GameObject message = Skinning.GetPrefab(TKAssetManager.PrefabBarrelReward);
			SpawnAward(message, rigidbodyNode.position);

			GameObject reaction = (GameObject)GameObject.Instantiate(chainReaction, transform.position, transform.rotation);
		}
	}
	
	void SpawnAward(GameObject message, Vector3 worldPosition)
	{
		InGameMessage.Spawn(message,worldPosition);
		
		// Both award paths send the same ExplosionAward accolade.
		Main.SendAward(Accolade.AccoladeIndex.ExplosionAward);
	}
}
