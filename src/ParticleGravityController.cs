using UnityEngine;

// Says whether a pickup's particles are sucked in.
public class ParticleGravityController : MonoBehaviour
{
	public bool isSuctionActive;
}
