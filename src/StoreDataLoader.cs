/*
 * The store items shipped with the game. Load builds them once (again after they were destroyed) as
 * objects kept across level loads, then tells OnStoreDataLoaded.
 */
using UnityEngine;
using System;

public static class StoreDataLoader
{
	public static event Action OnStoreDataLoaded;
	
	/// <summary>
	/// The built set, reused until its items are destroyed.
	/// </summary>
	static StoreItem[] storeItems;
	
	public static StoreItem[] Load()
	{
		// A destroyed StoreItem compares equal to null in Unity, so once the objects are gone, for
		// example because the root was destroyed, the items are built again.
		if(storeItems != null && storeItems[0] != null)
		{
			return storeItems;
		}
		
		Transform root = new GameObject("StoreItems").transform;
		// Keeps the items alive across scene loads.
		UnityEngine.Object.DontDestroyOnLoad(root.gameObject);
		
		for(int chapter = 1; chapter <= 5; chapter++)
		{
			// Chapter n costs n × 500 coins; for example, chapter 3 costs 1500.
			Add(root, "CHAPTER_" + chapter, "Chapter" + chapter, "Chapter " + chapter, StoreItem.Category.Chapters, chapter * 500);
		}
		Add(root, "PATRONS_CLUB", StoreMenu.PATRONS_CLUB, "Patrons Club", StoreItem.Category.Modes, 0);
		Add(root, "MODE_ARCADE", "Arcade", "Arcade Mode", StoreItem.Category.Modes, 1000);
		Add(root, "MODE_SURVIVAL", "Survival", "Survival Mode", StoreItem.Category.Modes, 2000);
		// Coin entries cost nothing in coins and carry a purchase component that holds the amount.
		Add(root, "COINS_1000", "Coins1000", "1000 Coins", StoreItem.Category.Coins, 0).AddComponent<PurchaseCoins>().coinNumber = 1000;
		Add(root, "COINS_5000", "Coins5000", "5000 Coins", StoreItem.Category.Coins, 0).AddComponent<PurchaseCoins>().coinNumber = 5000;
		Add(root, "COIN_MINT", "CoinMint", "Coin Mint", StoreItem.Category.Coins, 0).AddComponent<PurchaseCoinMint>().level = 1;
		
		// The items are read back in hierarchy order, so index 0 is the first chapter item, the
		// one the cache check tests.
		storeItems = root.GetComponentsInChildren<StoreItem>();
		// Raised only after a fresh build, not when the cached set is returned.
		if(OnStoreDataLoaded != null)
		{
			OnStoreDataLoaded();
		}
		return storeItems;
	}
	
	static GameObject Add(Transform root, string itemID, string itemName, string title, StoreItem.Category category, int costInCoins)
	{
		GameObject itemObject = new GameObject(itemName);
		itemObject.transform.parent = root;
		StoreItem storeItem = itemObject.AddComponent<StoreItem>();
		storeItem.ItemID = itemID;
		storeItem.itemName = itemName;
		storeItem.title = title;
		storeItem.category = category;
		storeItem.costInCoins = costInCoins;
		return itemObject;
	}
}
