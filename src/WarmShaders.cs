/*
 * Removes itself from its GameObject at the end of its first frame.
 */
using UnityEngine;

public class WarmShaders : MonoBehaviour {

	public WarmShaders() {

	}

	static public  void WarmAllShaders() {
	}
	
	void LateUpdate () {
		Destroy( this ) ;
	}

}
