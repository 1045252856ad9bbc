/*
 * A component with no members; it only marks the object it sits on.
 */
using UnityEngine;

public class PlayerCoverController : MonoBehaviour
{
}
