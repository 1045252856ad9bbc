/*
 * The store items, and handing one out: that sends OnStoreItemPurchased to the item's object.
 */
using UnityEngine;

public static class StoreManager
{
	public static StoreItem[] storeItems
	{
		get { return StoreDataLoader.Load(); }
	}
	
	// Hands the item out once, without payment.
	public static void MakeStoreItemPurchaseableOnce(StoreItem storeItem)
	{
		storeItem.gameObject.SendMessage("OnStoreItemPurchased", storeItem, SendMessageOptions.DontRequireReceiver);
	}
}
