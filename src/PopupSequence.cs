/*
 * Shows a list of popups one after another. SpawnNext spawns popupSequence[nextIndex] at the child
 * named spawnNodes[nextIndex] through the show-once spawner, and once the list is used up it
 * invokes onSequenceFinished. Update watches the current popup's layer: it notes when the popup
 * reaches PlayerUI, and after the popup leaves that layer it spawns the next one. StartSequence
 * and SequenceStarted do the same thing.
 */
using UnityEngine;

public class PopupSequence : MonoBehaviour 
{
	public GameObject[] popupSequence;
	
	/// <summary>
	/// This array is indexed in step with popupSequence, so it needs at least as many entries.
	/// </summary>
	public string[] spawnNodes;
	
	public ShowOncePopupSpawner popupSpawner;
	
	public float sequenceStartDelay;
	
	public InvokerComponent onSequenceFinished;

	public InvokerComponent onSequenceStart;
	
	int nextIndex = 0;

	GameObject currentPopup;

	/// <summary>
	/// A popup only counts as closed after it has been seen on PlayerUI, so one that spawns off
	/// that layer does not advance the sequence at once.
	/// </summary>
	bool curremtPopupBeenActive = false;

	int disabledLayer = 0;
	
	public bool sequenceStarted = false;
	
	void Awake()
	{
		disabledLayer = LayerMask.NameToLayer("Disabled");
	}
	
	void StartSequence()
	{
		sequenceStarted = true;

		SpawnNext();
		onSequenceStart.Invoke();
	}

	
	void SequenceStarted()
	{
		sequenceStarted = true;
		
		SpawnNext();
		onSequenceStart.Invoke();
	}
	
	void SpawnNext()
	{
		if(nextIndex < popupSequence.Length)
		{
			Transform spawnNodeTransform = transform.FindChild(spawnNodes[nextIndex]);
			currentPopup = popupSpawner.SpawnPopup(popupSequence[nextIndex], spawnNodeTransform.position, spawnNodeTransform.rotation, true);
			nextIndex++;
			curremtPopupBeenActive = false;
		}
		else
		{
			onSequenceFinished.Invoke();
		}
	}

	void Update()
	{
		if(currentPopup != null) 
		{
			if(!curremtPopupBeenActive)
			{
				//previously disabled - now we need to enable
				if(currentPopup.layer == Layers.PlayerUI)
				{
					curremtPopupBeenActive = true;
				}
				
			}
			else
			{
				//previously enabled - now we need to disable it
				if(currentPopup.layer != Layers.PlayerUI)
				{
					curremtPopupBeenActive = false;
					SpawnNext();
				}
			}
		}
	}

}
