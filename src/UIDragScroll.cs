using UnityEngine;

// Lets a list of menu items be dragged along movementAxis once it is made moveable.
public class UIDragScroll : MonoBehaviour {
	public Vector3 movementAxis;
	public bool moveable;
	
	public void SetMoveable(bool canMove) {
		moveable = canMove;
	}
}
