/*
 * Carries a score and a multiplier, which starts at 1.
 */
using UnityEngine;

public class SpecialMessage : MonoBehaviour
{
	public int score;
	public int multiplier = 1;
}
