/*
 * Scene-wide hub: GetInstance returns the Main that ran Awake last, which holds the item data;
 * static helpers wrap engine time and count awards.
 */
using UnityEngine;

public class Main : MonoBehaviour
{
	/**Data of the consumable items*/
	public InventoryManager ItemFactory;
	
	static Main instance;
	
	public static int FrameCounter
	{
		get { return Time.frameCount; }
	}
	
	public static float GameTime
	{
		get { return Time.time; }
	}
	
	void Awake()
	{
		instance = this;
	}
	
	public static Main GetInstance()
	{
		return instance;
	}
	
	public static float GetFramerateIndependentDeltaTime()
	{
		return Time.deltaTime;
	}
	
	public static void SendAward(Accolade.AccoladeIndex award)
	{
		// Adds one to the award's count, at the index of its enum value.
		++Accolade.awarded[(int)award];
	}
}
