using UnityEngine;

// The HUD's zoom and free aim control; ChopperReached switches it off at the end of a level.
public class FreeAim : MonoBehaviour
{
}
