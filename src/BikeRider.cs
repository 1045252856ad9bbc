/*
 * Keeps the rider on the bike by copying the bike's position and rotation every Update, in the
 * editor too. It registers this object with the rider's Health in Awake; on OnKill it stops its
 * FollowXYZ once and freezes the bike.
 */
using UnityEngine;

[ExecuteInEditMode]
public class BikeRider : MonoBehaviour
{
	public GameObject rider;
	
	public FollowRotationXYZ followRotation;
	public FollowXYZ followPosition;
	
	public MonoBehaviour[] disableBehaviours;
	
	public Rigidbody rigidbodyNode;
	public BlinkerParameters blinkerParameters;

	Health health;
	
	void Awake()
	{
		health = rider.GetComponent<Health>();
		health.AddListener(gameObject);
	}
	
	void Update()
	{	
		if(rider == null)
		{
			return;
		}
		
		rider.transform.position = transform.position;
		rider.transform.rotation = transform.rotation;
	}
	
	void OnKill(bool gameOver)
	{
		Vector3 localImpactForce = transform.InverseTransformDirection(rigidbody.velocity * rigidbody.mass);
		
		FollowXYZ followXYZ = GetComponent<FollowXYZ>();
		// Unlike BikeDeath, this expects a FollowXYZ on this object.
		if(followXYZ.outsideStopped == false)
		{
			followXYZ.StopFollowing();
			followXYZ.outsideStopped = true;
		}
		
		// Stop the bike
		rigidbody.isKinematic = true;
	}
}
