/*
 * Shows its set pieces when triggered, either by something entering the trigger collider or by
 * Activate(true). Trigger acts only in play mode; with disableOnTrigger, it also moves each piece
 * to the Disappearer layer. In the editor, Update shows or hides every piece on each frame
 * according to activeInEditMode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SetPieceTrigger : MonoBehaviour 
{
	public GameObject[] setPieces;
	
	public bool activeInEditMode;
	
	public bool disableOnTrigger;
	
	void Awake()
	{
		if(Application.isPlaying)
		{
			return;
		}
	}
	
	public void Trigger()
	{
		if(Application.isPlaying)
		{
			foreach(GameObject setPiece in setPieces)
			{
				setPiece.SetActive(true);
				
				if(disableOnTrigger)
				{
					setPiece.layer = Layers.Disappearer;
				}
				
			}
		}
	}
	
	// Shows the set pieces, or hides them again.
	public void Activate(bool activate)
	{
		if(activate)
		{
			Trigger();
		}
		else
		{
			// Hiding runs whether or not the game is playing, unlike Trigger.
			foreach(GameObject setPiece in setPieces)
			{
				setPiece.SetActive(false);
			}
		}
	}
	
	void OnTriggerEnter()
	{

		Trigger();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(!Application.isPlaying)
		{
			if(activeInEditMode)
			{
				foreach(GameObject setPiece in setPieces)
				{
					setPiece.SetActive(true);
				}
			}
			else
			{
				foreach(GameObject setPiece in setPieces)
				{
					setPiece.SetActive(false);
				}
			}
		}
	}
}
