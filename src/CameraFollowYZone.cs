/*
 * Turns a camera follower on while the hero is inside this trigger zone and stops it when the hero
 * leaves, optionally waiting until a jump in progress ends.
 */
using UnityEngine;

public class CameraFollowYZone : MonoBehaviour
{
	public string followerObjectTag;
	FollowXYZ follower;

	public string heroTag;
	PlayerMovement heroMovement;
	GameObject hero;
	
	public bool followTillEndOfJump = false;

	bool delayedEndFollow = false;

	void Awake()
	{
		// Both tags must resolve to objects in the scene at Awake.
		follower = CachedUniqueTagObjectMap.FindWithUniqueTag(followerObjectTag).GetComponent<FollowXYZ>();
		hero = CachedUniqueTagObjectMap.FindWithUniqueTag(heroTag);
		heroMovement = hero.GetComponent<PlayerMovement>();
	}
	
	void Update()
	{
		// Completes a stop that OnTriggerExit deferred, once the hero is no longer jumping.
		if (followTillEndOfJump && delayedEndFollow && heroMovement.isJumping == false)
        {
            follower.StopFollowing(CachedUniqueTagObjectMap.FindWithUniqueTag(followerObjectTag).transform.position);

            delayedEndFollow = false;
        }
	}

	void OnTriggerEnter(Collider otherCollider)
	{
		if(otherCollider.tag != heroTag) return;
		
		// Re-entering cancels a pending deferred stop.
		delayedEndFollow = false;
		follower.enabled = true;
	}

	void OnTriggerExit(Collider otherCollider)
	{
		if(otherCollider.tag != heroTag) return;
		
		if(followTillEndOfJump && heroMovement.isJumping)
		{
			delayedEndFollow = true;
		}
		else
		{
			follower.StopFollowing(CachedUniqueTagObjectMap.FindWithUniqueTag(followerObjectTag).transform.position);
		}
	}
}
