/*
 * Holds one GameObject reference, nukeObject, assigned from outside.
 */
using UnityEngine;

public class NukeObject : MonoBehaviour
{
	public GameObject nukeObject;
}
