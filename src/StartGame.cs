/*
 * A MonoBehaviour with an animation clip, player movement and music source, handling OnStartGame.
 */
using UnityEngine;

public class StartGame : MonoBehaviour {

	public AnimationClip startGameAnimamtion;
	public PlayerMovement heroMovement;
	public AudioSource musicSource;
	
	private void OnStartGame() {
	}
}
