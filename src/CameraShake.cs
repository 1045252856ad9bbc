/*
 * Keeps an idle clip and a list of per-animation name and scale pairs for ShakeCamera.
 */
using UnityEngine;
using System.Collections.Generic;

public class CameraShake : MonoBehaviour
{
	public AnimationClip idle;

	List<AnimationScale> animationScales;
	
    private class AnimationScale
    {
        public string animaitonName;
        public float scale;
    }
	
	public void ShakeCamera(AnimationClip shakeAnimation, float scale)
	{
	}
	
	void SetLayers()
	{
	}
	
	void Start()
	{
	}
}
