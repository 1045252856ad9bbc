using UnityEngine;

// The end-of-level screen transition; A_Animate plays its animation.
public class EndScreenSceneTransition : MonoBehaviour
{
	public void A_Animate()
	{
		animation.Play();
	}
}
