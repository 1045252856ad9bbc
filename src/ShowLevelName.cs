/*
 * A MonoBehaviour tied to a TextMesh, keeping an originalText string and handling level loads.
 */
using UnityEngine;

public class ShowLevelName : MonoBehaviour {

	public TextMesh textMesh;
	
	private string originalText;

	private void Start() {
	}

	private void OnLevelWasLoaded(int levelIndex) {
	}
}
