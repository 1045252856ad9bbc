/*
 * Holds one set of transition-to-menu parameters as an inspector field.
 */
using UnityEngine;

public class ShowMenu : MonoBehaviour {
	public TransitionToMenuParameters options;
}
