/*
 * Holds queues of completed achievements, completed mini goals and affordable store items,
 * alongside three notification UIs. Start subscribes CoinsSpent to
 * Wallet.OnBalanceChanged and OnStoreDataLoaded to StoreDataLoader.OnStoreDataLoaded, so
 * balance changes and store loads reach this object from then on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class NotificationManager : MonoBehaviour
{
    public InGameAchievementNotificationUI achievementNotification;
    public InGameMiniGoalNotificationUI miniGoalNotification;
    public StoreItemNotificationUI storeItemNotification;

    private Queue<InGameAchievement> completedAchievements;
    private Queue<InGameAchievement> completedMiniGoals;
    private Queue<StoreItem> affordableStoreItems;

    // Standard Unity3D Methods

    void Start()
    {
        Wallet.OnBalanceChanged += CoinsSpent;
        StoreDataLoader.OnStoreDataLoaded += OnStoreDataLoaded;

    }

    // Public Methods
    public void ShowNotification(InGameAchievement achievement)
    {
    }

    public void ShowNotification(StoreItem storeItem)
    {
    }

    private void Update()
    {
    }

    public void CoinsSpent(int coins)
    {
        // Read first: loading the store data calls back in here.
        StoreItem[] storeItems = StoreManager.storeItems;
        affordableStoreItems = new Queue<StoreItem>();
        foreach (StoreItem storeItem in storeItems)
        {
            if (storeItem.costInCoins > 0 && storeItem.costInCoins <= coins)
            {
                affordableStoreItems.Enqueue(storeItem);
            }
        }
    }

    private void OnStoreDataLoaded()
    {
        CoinsSpent(Wallet.GetCoins());
    }

    public void ClearAffordableItems()
    {
    }
}
