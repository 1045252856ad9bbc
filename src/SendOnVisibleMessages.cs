using UnityEngine;

public class SendOnVisibleMessages : MonoBehaviour {

	public GameObject target;

	/// <summary>
	/// Forwards the renderer's visibility callbacks to target under the names OnBecomeVisible and
	/// OnBecomeInvisible.
	/// </summary>
	void OnBecameVisible()
	{
		// DontRequireReceiver is not passed, so target needs a matching method.
		target.SendMessage("OnBecomeVisible");
	}
	
	void OnBecameInvisible()
	{
		target.SendMessage("OnBecomeInvisible");
	}
}
