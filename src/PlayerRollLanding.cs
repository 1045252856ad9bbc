using UnityEngine;

// The hero's roll on landing.
public class PlayerRollLanding : MonoBehaviour
{
}
