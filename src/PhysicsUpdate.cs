/*
 * Turns off automatic physics stepping and advances physics by each frame's deltaTime from Update.
 */
using UnityEngine;

public class PhysicsUpdate : MonoBehaviour 
{
	
	void Update () 
	{
		Physics.autoSimulation = false;
		Physics.Simulate(Time.deltaTime);
	}
}
