/*
 * Keeps an integer count for a statistic and mirrors it onto the HUD. Each write through Count
 * refreshes the TextMesh and marks any FastDigits display dirty. Increment, AddCount and SetCount
 * all write through Count.
 */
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
		if (hudElement != null) {
			hudElement.text = count.ToString();
		}
		if (fastDigits != null) {
			fastDigits.SetDisplayDirty();
		}
	}
	
	public void SetCountIgnoreText(int value) {
	}
	
	public bool Infinity {
		set {
		}
	}
	
	public int Count {
		get { return count; }
		set {
			// No clamping: a negative value passed to AddCount can take the count below zero.
			count = value;
			SetHudText();
		}
	}
	
	public void Increment() {
		Count = count + 1;
	}
	
	public void Decrement() {
	}
	
	public void AddCount(int addition) {
		Count = count + addition;
	}
	
	public void SetCount (int newCount) {
		Count = newCount;
	}
}
