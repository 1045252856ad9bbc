/*
 * Runs in edit mode, holding a store menu item, store item and update flag.
 */
using UnityEngine;

[ExecuteInEditMode]
public class StoreItemEditTimeViewer : MonoBehaviour {
	public StoreMenuItem menuItem;
	public StoreItem storeItem;
	public bool updateWithSelected;
}
