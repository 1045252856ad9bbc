/*
 * The scene's input manager.
 */
using UnityEngine;

public class InputManager : MonoBehaviour
{
	public static InputManager GetInputManager()
	{
		return (InputManager)FindObjectOfType(typeof(InputManager));
	}
}
