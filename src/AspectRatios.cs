/*
 * Holds width-to-height ratios for common screen shapes, for example 4:3 as 1.3333334, and a 0.03
 * tolerance for matching them.
 */
using UnityEngine;

public class AspectRatios : MonoBehaviour {
	private const float ratioTolerance = 0.03f;
	private const float aspect4By3Ratio = 1.3333334f;
	private const float aspect5by4Ratio = 1.25f;
	private const float aspect16By9Ratio = 1.7777778f;
	private const float aspect16By10Ratio = 1.6f;
	private const float aspect3by2Ratio = 1.5f;
	private const float aspectCustom1024x600 = 1.7066667f;
	private const float aspectCustom800x480 = 1.6666666f;
}
