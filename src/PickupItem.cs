/*
 * Base of the pickups. PickedUp runs once: it spawns the two pickup effects, hands their instances to
 * PickedUpSpecific, sends OnPickedUp to the object and disables it. OnPostLoadSpecific runs when the
 * UISpawner has loaded.
 */
using UnityEngine;

public class PickupItem : MonoBehaviour, UISpawner.PostLoadMessage
{
	public GameObject effect1;
	public GameObject effect2;
	
	protected bool pickedUp;
	protected ParticleGravityController particleGravityController;
	
	public virtual void Awake()
	{
		particleGravityController = GetComponentInChildren<ParticleGravityController>();
		UISpawner.RegisterPostLoad(this);
	}
	
	public void OnPostLoad()
	{
		OnPostLoadSpecific();
	}
	
	protected virtual void OnPostLoadSpecific()
	{
	}
	
	public virtual void PickedUp()
	{
		if(pickedUp)
		{
			return;
		}
		pickedUp = true;
		
		PickedUpSpecific(SpawnEffect(effect1), SpawnEffect(effect2));
		gameObject.SendMessage("OnPickedUp", null, SendMessageOptions.DontRequireReceiver);
		Disable();
	}
	
	public virtual void Disable()
	{
		gameObject.SetActive(false);
	}
	
	protected virtual void PickedUpSpecific(GameObject effect1Instance, GameObject effect2Instance)
	{
	}
	
	GameObject SpawnEffect(GameObject effect)
	{
		if(effect == null)
		{
			return null;
		}
		return (GameObject)Instantiate(effect, transform.position, transform.rotation);
	}
}
