/*
 * An on/off UI toggle. Setting it sends the message to the target, unless the caller
 * asks for no notification.
 */
using UnityEngine;

public class UIToggle : MonoBehaviour
{
	public bool isOn;
	public GameObject target;
	public string message;

	public void SetState(bool on, bool notify)
	{
		isOn = on;

		if (notify && target != null)
			target.SendMessage(message, SendMessageOptions.DontRequireReceiver);
	}

	public void SetActive(bool on)
	{
		SetState(on, true);
	}

	public void Active()
	{
		SetState(true, true);
	}

	public void DeactiveWithoutNotify()
	{
		SetState(false, false);
	}
}
