/*
 * Gives the audio source a random pitch between minPitch and maxPitch in Awake, and plays it in
 * Start when playOnStart is set.
 */
using UnityEngine;

public class RandomPitch : MonoBehaviour 
{
	public float minPitch;
	public float maxPitch;
	public bool playOnStart;
	
	void Awake()
	{
		audio.pitch = Random.Range(minPitch, maxPitch);
	}
	
	void Start()
	{
		if(playOnStart)
		{
			audio.Play();
		}
	}
}
