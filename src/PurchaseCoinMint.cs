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
		LocalWallet.SaveData wallet = LocalWallet.GetWallet();
		
		if(wallet.coinMintEnabled >= level)
		{
			wallet.coinMintStock += 5;
		}
		
		LocalWallet.SaveWallet(wallet);
		SaveGameController.Save();
	}
}
