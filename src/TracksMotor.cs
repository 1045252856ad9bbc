/*
 * A vehicle's tracks; holds the engine sound handed over by VehicalEngineSound.
 */
using UnityEngine;

public class TracksMotor : MonoBehaviour
{
	public AudioSource motor;
}
