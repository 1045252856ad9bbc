/*
 * Raises OnStopPlaying in the first frame after its animation stops, once per stop; with no
 * animation it never raises it.
 */
using UnityEngine;

public class AnimatingObject : MonoBehaviour
{
	/**Falling speed used to time drops*/
	public static float testVelocity = 10f;
	
	public event System.Action OnStopPlaying;
	
	bool wasPlaying;
	
	void Update()
	{
		bool playing = animation != null && animation.isPlaying;
		if(wasPlaying && !playing && OnStopPlaying != null)
		{
			OnStopPlaying();
		}
		wasPlaying = playing;
	}
}
