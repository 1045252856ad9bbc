/*
 * One item of the store, on its own object under the store items that StoreDataLoader builds. The
 * purchase handlers beside it (PurchaseCoins, PurchaseCoinMint, AnalyticsEventTrigger) get
 * OnStoreItemPurchased and OnStoreItemSelected.
 */
using UnityEngine;

public class StoreItem : MonoBehaviour {
	public enum Category {
		Chapters,
		Modes,
		Coins
	}
	
	public string ItemID;
	public string itemName;
	public string title;
	public Category category;
	// 0 means the item is bought with money through the app store.
	public int costInCoins;
	public Texture iconImage;
}
