/*
 * Declares one static stat counter field and has no behaviour.
 */
using UnityEngine;

public class QuickGet : MonoBehaviour 
{
	static StatCounter bodyCounter;

}
