using UnityEngine;

// The level timer on the HUD's LevelTimerCounter.
public class Timer : MonoBehaviour
{
}
