using UnityEngine;

namespace InputHandling
{
	// Base of the behaviours that charge up while their input is held.
	public class ChargedBehaviorBase : MonoBehaviour
	{
	}
}
