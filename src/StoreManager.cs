/*
 * Purchases of the store items. An item with a coin price is bought from the Wallet; any other goes
 * through the app store. A purchase sends OnStoreItemPurchased to the item's object.
 */
using UnityEngine;

public static class StoreManager
{
	public static StoreItem[] storeItems
	{
		get { return StoreDataLoader.Load(); }
	}
	
	public static void PurchaseStoreItem(StoreItem storeItem)
	{
		if(storeItem.costInCoins > 0)
		{
			if(Wallet.GetCoins() >= storeItem.costInCoins)
			{
				Wallet.AddCoins(-storeItem.costInCoins);
				StoreItemPurchased(storeItem);
			}
		}
		else
		{
			AppStore.Purchase(storeItem.ItemID, delegate(bool purchased) {
				if(purchased)
				{
					StoreItemPurchased(storeItem);
				}
			});
		}
	}
	
	// Hands the item out once, without payment.
	public static void MakeStoreItemPurchaseableOnce(StoreItem storeItem)
	{
		StoreItemPurchased(storeItem);
	}
	
	static void StoreItemPurchased(StoreItem storeItem)
	{
		storeItem.gameObject.SendMessage("OnStoreItemPurchased", storeItem, SendMessageOptions.DontRequireReceiver);
	}
}
