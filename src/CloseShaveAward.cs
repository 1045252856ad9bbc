/*
 * Holds the danger bullet layer mask, time threshold, award object and cover controller used for a
 * close-shave award on trigger entry.
 */
using UnityEngine;

public class CloseShaveAward : MonoBehaviour
{
	public LayerMask dangerBulletLayer;
	public float closeShaveTimeThreshold;
	public GameObject closeShaveAward;
	private PlayerCoverController coverController;
	
	void Awake()
	{
	}
	
	void OnTriggerEnter(Collider otherCollider)
	{
	}
}
