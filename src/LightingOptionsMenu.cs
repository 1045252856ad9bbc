/*
 * Lighting options: whether the player switched the lights off.
 */
using UnityEngine;

public class LightingOptionsMenu : MonoBehaviour
{
	public bool lightsAreOff;
}
