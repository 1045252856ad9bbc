using UnityEngine;

// Rotation counterpart of FollowXYZ, set on a BikeRider.
public class FollowRotationXYZ : MonoBehaviour
{
}
