/*
 * On a kill, stops this object's FollowXYZ once, freezes the rigidbody as kinematic and disables
 * each listed behaviour.
 */
using UnityEngine;

public class BikeDeath : MonoBehaviour
{
	public MonoBehaviour[] disableBehaviours;
	
	void OnKill(bool gameOver)
	{
		Vector3 localImpactForce = transform.InverseTransformDirection(rigidbody.velocity * rigidbody.mass );
		
		FollowXYZ followXYZ = GetComponent<FollowXYZ>();
		// outsideStopped guards against stopping twice, and a missing FollowXYZ is skipped.
		if(followXYZ && followXYZ.outsideStopped == false)
		{
			followXYZ.StopFollowing();
			followXYZ.outsideStopped = true;
		}
		
		// Stop the bike
		rigidbody.isKinematic = true;
		
		foreach(MonoBehaviour behaviour in disableBehaviours)
		{
			behaviour.enabled = false;
		}
	}
}
