/*
 * Holds the settings for a collected coin, including blend speed, start delay, repeat count,
 * collect node, value and camera tag. It also keeps its blend, blinker, camera and picked-up
 * state.
 */
using UnityEngine;

public class CoinPickedUp : MonoBehaviour
{
	public float blendSpeed;
	public float startDelay;
	public int repeat;
	public Transform collectNode;
	public int coinsValue;
	public string cameraTag;
	private float blend;
	private BlinkerParameters blinker;
	private Camera cam;
	private bool pickedUp;
	
	void Start()
	{
	}
	
	private void Collect()
	{
	}
	
	void Update()
	{
	}
}
