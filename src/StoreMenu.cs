/*
 * Runs the store menu. The lookups shown scan StoreManager's item list by ID or by name and return
 * the first match, or null when nothing matches. PreviewItem switches the displayed category to
 * the item's own and sends the item's object a selection message.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class StoreMenu : MonoBehaviour {
	//Prefabs.
	public GameObject storeMenuItem;
	public UIMenu storeMenu;
	public UIMenuManager uiManager;
	public UIMenu loadingMenu;
	
	private StoreItem[] storeItems;
	public Transform storeItemParent;
	public UIDragScroll scroller;
	
	public bool startActive;
	
	//Display options.
	public StoreItem.Category displayCategory;
	
	private List<StoreMenuItem> storeItemsList;
	private List<StoreItem> categoryItems;
	
	public TextMesh coinsDisplay;
	
	private bool initialised;
	private bool destroyMenuOnDeactivate;
	private bool showLoadingScreen;
	private bool testLoadingScreen;
	private bool testMenuDestroy;
	
	public const string PATRONS_CLUB = "PatronsClub";
	
	public StoreItem GetStoreItem(string itemID)
	{
		// Each lookup first stores the manager's current array in storeItems, then scans it in
		// order.
		storeItems = StoreManager.storeItems;
		foreach(StoreItem storeItem in storeItems)
		{
			if(storeItem.ItemID == itemID)
			{
				return storeItem;
			}
		}
		return null;
	}
	
	public StoreItem GetStoreItemByName(string itemName)
	{
		storeItems = StoreManager.storeItems;
		foreach(StoreItem storeItem in storeItems)
		{
			if(storeItem.itemName == itemName)
			{
				return storeItem;
			}
		}
		return null;
	}
	
	// Shows the item's category and selects the item.
	public void PreviewItem(StoreItem storeItem)
	{
		displayCategory = storeItem.category;
		// DontRequireReceiver means no error is raised when nothing on the item's object handles
		// OnStoreItemSelected.
		storeItem.gameObject.SendMessage("OnStoreItemSelected", storeItem, SendMessageOptions.DontRequireReceiver);
	}
}
