/*
 * Drives the hero's legacy Animation component and swaps between the gun and teddy models. A timed
 * play crossfades a clip on a layer and runs a callback from a coroutine after a set time. The
 * grenade return and hanging off both wait through that same coroutine.
 */
using UnityEngine;
using System.Collections;

public class PlayerAnimation : MonoBehaviour
{
	public GameObject gunModel;
	public GameObject teddyModel;
	public AnimationClip bonusBulletsAnimation;
	public AnimationClip grenadeReturnAnimation;
	
	public System.Action onJump;
	public System.Action onGrounded;
	
	public bool grenadeThrown;
	
	/**Plays the clip on the layer and calls back after the given time*/
	public void PlayTimedAnimation(int layer, string clipName, System.Action<object> callback, float time)
	{
		// Setting the layer on the clip's state before the crossfade makes the fade happen on that
		// layer.
		animation[clipName].layer = layer;
		animation.CrossFade(clipName);
		StartCoroutine(CallAfter(time, callback));
	}
	
	public void PlayTimedAnimation(int layer, string clipName, System.Action callback, float time)
	{
		PlayTimedAnimation(layer, clipName, delegate(object parameter) { callback(); }, time);
	}
	
	IEnumerator CallAfter(float time, System.Action<object> callback)
	{
		// WaitForSeconds counts scaled game time; if the object is deactivated first, the callback
		// never runs.
		yield return new WaitForSeconds(time);
		callback(null);
	}
	
	public void PlayGrenadeReturn(System.Action onReturned)
	{
		grenadeThrown = false;
		// Plays on layer 2 and waits the clip's full length before calling onReturned.
		PlayTimedAnimation(2, grenadeReturnAnimation.name, onReturned, grenadeReturnAnimation.length);
	}
	
	public void SetGrenadeThrown()
	{
		grenadeThrown = true;
	}
	
	public void ShowGun()
	{
		gunModel.SetActive(true);
		teddyModel.SetActive(false);
	}
	
	public void ShowTeddy()
	{
		gunModel.SetActive(false);
		teddyModel.SetActive(true);
	}
	
	public void StartBonusBullets()
	{
		animation.CrossFade(bonusBulletsAnimation.name);
	}
	
	/**Blends the player onto the attach point and calls back when it hangs there*/
	public void HangingOff(Transform attachPoint, float blendTime, System.Action onFinished)
	{
		StartCoroutine(CallAfter(blendTime, delegate(object parameter)
		{
			// After blendTime the hero is placed on the attach point in one step, then onFinished
			// runs.
			transform.position = attachPoint.position;
			onFinished();
		}));
	}
}
