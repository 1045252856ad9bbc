/*
 * Holds one action and runs it on FireCallback; firing with none set does nothing.
 */
using UnityEngine;
using System;

public class MessageCallback : MonoBehaviour {
	Action callback;

	public void SetCallback(Action newCallback) {
		callback = newCallback;
	}

	public void FireCallback() {
		if(callback != null) {
			callback();
		}
	}
}
