/*
 * A sound player component.
 */
using UnityEngine;

public class PlaySound : MonoBehaviour
{
}
