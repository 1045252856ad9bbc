/*
 * Holds queues of completed achievements, completed mini goals and affordable store items,
 * alongside three notification UIs. Start subscribes CoinsSpent to
 * CurrencyManager.OnBalanceChanged and OnStoreDataLoaded to StoreDataLoader.OnStoreDataLoaded, so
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
        CurrencyManager.OnBalanceChanged += CoinsSpent;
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
    }

    private void OnStoreDataLoaded()
    {
    }

    public void ClearAffordableItems()
    {
    }
}
