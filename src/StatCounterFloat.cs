/*
 * Keeps a float statistic for a HUD TextMesh and shows it as a whole number. AddCount refreshes
 * the text, while SetCountIgnoreText changes the value and leaves the text as it was.
 */
using UnityEngine;

public class StatCounterFloat : MonoBehaviour {

    public TextMesh hudElement;
    public FastDigits fastDigits;
	
	public string statName;
	
	private bool infinity;
	
	private float floatValue;
	
	public bool resetOnLevelLoad = false;
	
	private void Awake() {
	}
	
	private void OnLevelWasLoaded(int levelIndex) {
	}
	
	private void SetHudText() {
		if (hudElement != null) {
			// Mathf.RoundToInt rounds halves to even, so 2.5 shows 2 and 3.5 shows 4.
			hudElement.text = Mathf.RoundToInt(floatValue).ToString();
		}
	}
	
	public void SetCountIgnoreText(float value) {
		floatValue = value;
	}
	
	public bool Infinity {
		set {
		}
	}
	
	public float Value {
		set {
		}
	}
	
	public int Count {
		set {
		}
	}
	
	public void Increment() {
	}
	
	public void Decrement() {
	}
	
	public void AddCount(float addition) {
		floatValue += addition;
		SetHudText();
	}
}
