/*
 * Holds the active Restrictions in one static field, null until assigned.
 */
using UnityEngine;

public class RestrictionSettings : MonoBehaviour {
	public static Restrictions currentRestrictions = null;
}
