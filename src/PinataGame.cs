/*
 * Counts kills on the instance that ran Awake last, which GetInstance returns.
 */
using UnityEngine;

public class PinataGame : MonoBehaviour
{
	public int kills;
	
	static PinataGame instance;
	
	void Awake()
	{
		instance = this;
	}
	
	public static PinataGame GetInstance()
	{
		return instance;
	}
	
	public void TallyPiñataKill(Vector3 position)
	{
		++kills;
	}
}
