using UnityEngine;

public class StatCounter : MonoBehaviour {

    public TextMesh hudElement;
    public FastDigits fastDigits;
    public string statName;
    public StatisticsManager.StatID statID;
	
	private bool infinity;

	private int count;

	public bool resetOnLevelLoad;
	
	private void Awake() {
	}
	
	private void OnLevelWasLoaded(int levelIndex) {
	}
	
	private void SetHudText() {
	}
	
	public void SetCountIgnoreText(int value) {
	}
	
	public bool Infinity {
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
	
	public void AddCount(int addition) {
	}
	
	public void SetCount (int newCount) {
	}
}
