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
}
