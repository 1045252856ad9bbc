/*
 * A component with no members; adding it changes no behaviour.
 */
using UnityEngine;

public class StoreItemNotificationUI : MonoBehaviour
{
}
