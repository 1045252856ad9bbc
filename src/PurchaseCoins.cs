/*
 * On a store purchase, adds coinNumber coins, saves the wallet and fires the store-purchase save
 * event.
 */
using UnityEngine;

public class PurchaseCoins : MonoBehaviour 
{
	public int coinNumber;
	
	void OnStoreItemPurchased(StoreItem storeItem)
	{
		Wallet.AddCoins(coinNumber);
		Wallet.SaveWallet();
		SaveGameManager.Trigger(SaveGameManager.onStoreItemPurchasedEvent, true);
	}
}
