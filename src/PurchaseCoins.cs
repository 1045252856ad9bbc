using UnityEngine;

public class PurchaseCoins : MonoBehaviour 
{
	public int coinNumber;
	
	void OnStoreItemPurchased(StoreItem storeItem)
	{
		LocalWallet.ModifyPremiumCurrency(coinNumber);
		SaveGameController.Save();
	}
}
