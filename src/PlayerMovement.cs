/*
 * Holds the hero's movement flags and references; GetLastGrounded returns the current isGrounded
 * value.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
	public enum MovementState
	{
		Running,
		RemoteMount
	}
	
	public CharacterController characterController;
	public GameObject healthCube;
	public bool isGrounded = true;
	public bool isJumping;
	public bool stickying;
	public bool notPulled;
	public bool separateAimDirection;
	public float nextRunStart;
	
	public bool GetLastGrounded()
	{
		return isGrounded;
	}
}
