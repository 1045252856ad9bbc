using UnityEngine;

// This class represents a reward given out via promotion

public class PromotionReward : MonoBehaviour 
{
	public string description; // Text to display for this promotion
	public Texture icon; // Texture to show for this promotion

	public virtual void Reward(){} // Function called to reward the given promotion
}

public class FreeStoreItem : PromotionReward
{
	public string storeItemID = string.Empty; // Store item to hand out for free
	
	StoreItem freeItem = null;
	
	void Start()
	{
		StoreItem[] storeItems = StoreManager.storeItems;
		foreach(StoreItem storeItem in storeItems)
		{
			if(storeItem.ItemID == storeItemID)
			{
				freeItem = storeItem;
			}
		}
	}
	
	public override void Reward()
	{
		StoreManager.MakeStoreItemPurchaseableOnce(freeItem);
		SaveGameManager.Trigger(SaveGameManager.onStoreItemPurchasedEvent, true);
	}
}

public class FreeCoins : PromotionReward
{
	public int freeCoins = 25; // Coins to hand out for free
	
	public override void Reward()
	{
		Wallet.AddCoins(freeCoins);
	}
}
