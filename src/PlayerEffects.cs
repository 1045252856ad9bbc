using UnityEngine;

// Effects on the hero; SetTimeScale sets the speed the game runs at.
public class PlayerEffects : MonoBehaviour
{
	public void SetTimeScale(float timeScale)
	{
		Time.timeScale = timeScale;
	}
}
