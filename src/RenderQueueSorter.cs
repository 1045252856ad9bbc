/*
 * Groups materials under a render queue number; a static flag records whether queues are set.
 */
using UnityEngine;

public class RenderQueueSorter : MonoBehaviour {
	[System.Serializable]
	public class QueueGroup {
		public int queue;
		public Material[] materials;
	}
	
	public QueueGroup[] queueGroups;
	
	private static bool queuesSet = false;
}
