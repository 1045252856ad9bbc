/*
 * On Start, asks the assigned FollowXYZ camera follower to recalibrate after the load, if one is
 * set.
 */
using UnityEngine;

public class BackgroundLevelTransition : MonoBehaviour
{
	public FollowXYZ cameraFollow;
	
	static BackgroundLevelTransition backgroundInstance = null;
	
	void Start()
	{
		if (cameraFollow != null)
			cameraFollow.PostLoadCalibration();
	}
}
