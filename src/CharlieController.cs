/*
 * Holds the AnimatingObject this controller is linked to.
 */
using UnityEngine;

public class CharlieController : MonoBehaviour
{
	public AnimatingObject animatingObject;
}
