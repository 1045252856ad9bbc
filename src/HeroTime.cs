/*
 * Timesbomb has an empty body, so calling it changes nothing.
 */
using UnityEngine;

public class HeroTime : MonoBehaviour
{
	public void Timesbomb()
	{
	}
}
