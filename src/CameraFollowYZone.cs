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
	}
	
	void Update()
	{
		if (followTillEndOfJump && delayedEndFollow && heroMovement.isJumping == false)
        {
            follower.StopFollowing(CachedUniqueTagObjectMap.FindWithUniqueTag(followerObjectTag).transform.position);

            delayedEndFollow = false;
        }
	}

	void OnTriggerEnter(Collider otherCollider)
	{
	}

	void OnTriggerExit(Collider otherCollider)
	{
	}
}
