using UnityEngine;

// The coin value a spawned reward carries.
public class Reward : MonoBehaviour
{
	public int value;
}
