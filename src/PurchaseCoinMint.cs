/*
 * On a store purchase or refund, adds 5 coin mint stock if the mint value has reached level. It
 * then saves the wallet and fires the store-purchase save event.
 */
using UnityEngine;

public class PurchaseCoinMint : MonoBehaviour 
{
	public int level;
	
	void OnStoreItemPurchased(StoreItem item)
	{
		GrantCoinMint();
	}
	
	void OnStoreItemRefunded(int quantity)
	{
		GrantCoinMint();
	}
	
	void GrantCoinMint()
	{
		if(Wallet.GetCoinMintValue() >= level)
		{
			Wallet.AddCoinMintStock(5);
		}
		
		Wallet.SaveWallet();
		SaveGameManager.Trigger(SaveGameManager.onStoreItemPurchasedEvent, true);
	}
}
