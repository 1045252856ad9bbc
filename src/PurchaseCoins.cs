using UnityEngine;

public class PurchaseCoins : MonoBehaviour 
{
	public int coinNumber;
	
	void OnStoreItemPurchased(StoreItem storeItem)
	{
		Wallet.AddCoins(coinNumber);
		SaveGameManager.Trigger(SaveGameManager.onStoreItemPurchasedEvent, true);
	}
}
