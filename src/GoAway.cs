/*
 * A component holding one beep clip, shared by all instances through a static field.
 */
using UnityEngine;

public class GoAway : MonoBehaviour
{
	public static AudioClip beep;
}
