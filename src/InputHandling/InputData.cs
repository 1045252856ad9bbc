using UnityEngine;

namespace InputHandling
{
	// One pointer (the mouse or a touch): where it is and whether it is pressed.
	public class InputData
	{
		public Vector3 position;
		public bool enabled;
		public bool hasBeenProcessed;
	}
}
