using UnityEngine;

// The hero's leap ability; ChopperReached switches it off at the end of a level.
public class super : MonoBehaviour
{
}
