using UnityEngine;

// Marks a chopper whose reach does not end the level through ChopperReached.
public class ChopperInstaReach : MonoBehaviour
{
}
