/*
 * Wraps the engine's pointer input in one shared instance, for the left mouse button and the
 * touches. IsPressed and WasPressed check the mouse, the touches or both, by query type; only the
 * mouse produces a press-down. WasDoubleTapped records the real time of each press it is called
 * on, so it only sees a double tap if it is called on both presses. GetActiveDatas refills one
 * reused list on each call, so its result must be read before the next call.
 */
using UnityEngine;
using System.Collections.Generic;

namespace InputHandling
{
	// The game's view of the engine's pointer input: the left mouse button and the touches.
	public class Controls
	{
		/// <summary>
		/// Shared instance; the press times below live in it, so every caller sees the same
		/// double-tap history.
		/// </summary>
		public static Controls instance = new Controls();

		const float doubleTapTime = 0.3f;

		InputData mouseData = new InputData();
		List<InputData> activeDatas = new List<InputData>();
		int lastPressFrame = -1;
		float lastPressTime = -1f;
		float previousPressTime = -1f;

		public bool IsPressed(InputType inputType, InputControlFilter filter)
		{
			return (inputType != InputType.Touch && Input.GetMouseButton(0)) || (inputType != InputType.Mouse && Input.touchCount > 0);
		}

		public bool WasPressed(InputType inputType, InputControlFilter filter)
		{
			return inputType != InputType.Touch && Input.GetMouseButtonDown(0);
		}

		public bool WasDoubleTapped(InputType inputType, InputControlFilter filter)
		{
			if(!WasPressed(inputType, filter))
			{
				return false;
			}
			// Repeat calls in one frame record the press once. For example, presses at 1.00 s and
			// 1.25 s differ by 0.25 s, which is under 0.3 s, so this is a double tap.
			if(lastPressFrame != Time.frameCount)
			{
				lastPressFrame = Time.frameCount;
				previousPressTime = lastPressTime;
				lastPressTime = Time.realtimeSinceStartup;
			}
			return previousPressTime >= 0f && lastPressTime - previousPressTime < doubleTapTime;
		}

		public Vector3 ActivePosition()
		{
			// The first touch wins over the mouse; its Vector2 position becomes a Vector3 with z =
			// 0.
			return Input.touchCount > 0 ? (Vector3)Input.touches[0].position : Input.mousePosition;
		}

		public Vector2 MousePosition()
		{
			return new Vector2(Input.mousePosition.x, Input.mousePosition.y);
		}

		// The mouse, then one entry per touch.
		public List<InputData> GetActiveDatas(InputType inputType, InputControlFilter filter)
		{
			activeDatas.Clear();
			if(inputType != InputType.Touch)
			{
				mouseData.position = Input.mousePosition;
				// The mouse entry is listed even when the button is up, with enabled false; it is
				// the same object on every call.
				mouseData.enabled = Input.GetMouseButton(0);
				mouseData.hasBeenProcessed = false;
				activeDatas.Add(mouseData);
			}
			if(inputType != InputType.Mouse)
			{
				for(int i = 0; i < Input.touchCount; i++)
				{
					InputData touchData = new InputData();
					touchData.position = Input.touches[i].position;
					touchData.enabled = true;
					activeDatas.Add(touchData);
				}
			}
			return activeDatas;
		}
	}
}
