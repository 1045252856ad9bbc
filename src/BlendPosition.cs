/*
 * Coroutines that move a transform's localPosition toward a target over time seconds, one step per
 * yielded frame, then set it exactly to the target. When time is not positive, they end at once
 * without moving or snapping.
 */
using UnityEngine;
using System.Collections;

static public class BlendPosition {

	/// <summary>
	/// Each step is remaining distance times i/time times deltaTime, where i counts frames from 0,
	/// so the first frame doesn't move. At time 1 and 0.02 s frames, frame 10 covers 20% of what
	/// remains.
	/// </summary>
	static public IEnumerator LocalLinearDeltaPosition( float time, Transform subject, float x, float y, float z ) {
		if( time >float.Epsilon ) {
		float source =Time.time ;
		float destination =source +time ;
		int i =0 ;
			// The check uses <=, so a frame landing exactly on the end time still steps before the
			// snap.
			while( Time.time <=destination ) {
				subject.localPosition +=new Vector3(
					( x -subject.localPosition.x ) *i /time *Time.deltaTime,
					( y -subject.localPosition.y ) *i /time *Time.deltaTime,
					( z -subject.localPosition.z ) *i++ /time *Time.deltaTime
				) ;
				yield return 0;
			}
		subject.localPosition =new Vector3( x, y, z ) ;
		}
	}		

	/// <summary>
	/// Steps by remaining distance times i/time times deltaTime, as above: at steady frames i times
	/// deltaTime is the time passed, so a step covers less than what remains.
	/// </summary>
	static public IEnumerator LocalLinearPosition( float time, Transform subject, float x, float y, float z ) {
		if( time -float.Epsilon >0 ) {
		int i =0 ;
		float source =Time.time ;
		float destination =source +time ;
			while( Time.time <destination ) {
				subject.localPosition +=new Vector3(
					( x -subject.localPosition.x ) *i /time *Time.deltaTime,
					( y -subject.localPosition.y ) *i /time *Time.deltaTime,
					( z -subject.localPosition.z ) *i /time *Time.deltaTime
				) ;
				i++ ;
				yield return  0;
			}
			subject.localPosition =new Vector3( x, y, z ) ;
		}
	}		

	static public IEnumerator LocalLinearPosition( float time, Transform subject, Vector3 target ) {
		if( time -float.Epsilon >0 ) {
			int i =0 ;
			float source =Time.time ;
			float destination =source +time ;
			while( Time.time <destination ) {
				// Covers the share i/time times deltaTime of the remaining distance each frame, as the
				// overload above.
				subject.localPosition +=( ( target -subject.localPosition ) *i /time *Time.deltaTime ) ;
				i++ ;
				yield return 0;
			}
			subject.localPosition =target ;
		}
	}
}
