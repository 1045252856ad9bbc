/*
 * An empty component type for the mini goal notification UI.
 */
using UnityEngine;

public class InGameMiniGoalNotificationUI : MonoBehaviour
{
}
