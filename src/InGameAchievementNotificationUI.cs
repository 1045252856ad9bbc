/*
 * An empty component type for the achievement notification UI.
 */
using UnityEngine;

public class InGameAchievementNotificationUI : MonoBehaviour
{
}
