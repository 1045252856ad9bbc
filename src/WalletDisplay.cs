/*
 * Drives a FastDigits coin counter from the Wallet's CoinsAdded message and a CoinsSpent message.
 * Above 100 total coins, or on any spend, per-digit sounds are turned off and one scroll sound
 * plays at 0.95 volume. A level load marks the display dirty, and the next Update passes that on
 * to FastDigits.
 */
using UnityEngine;

public class WalletDisplay : MonoBehaviour {

	public SlideOnOff slideOnOff ;
	public FastDigits fastDigits ;

	public TextMesh text ;
	bool displayDirty =false ;

	void Start () {
		Wallet.AddListener( gameObject ) ;
	}

	void OnEnable() {
		SetValues() ;
	}

	void OnLevelWasLoaded( int levelIndex ) {
		displayDirty =true ;
	}

	void SetValues() {
		fastDigits.SetDisplayDirty() ;
	}

	public void CoinsAdded( int totalCoins ) {
		fastDigits.useSoundEffects =true ;
		fastDigits.TestForAwards() ;
		// With a total of 150, TestForAwards still runs with sounds on; then sounds go off and the
		// award sound is cleared.
		if( totalCoins >100 ) {
			fastDigits.useSoundEffects =false ;
			fastDigits.awardSound =null ;
			AudioManager.GetAudio().PlayOneShot( fastDigits.useScrollSound, 0.95f ) ;
		}
	}

	public void CoinsSpent( int totalCoins ) {
		fastDigits.useSoundEffects =false ;
		fastDigits.awardSound =null ;
		AudioManager.GetAudio().PlayOneShot( fastDigits.useScrollSound, 0.95f ) ;
	}

	void Update () {
		if( displayDirty ) {
			displayDirty =false ;
			fastDigits.dispalyDirty =true ;
		}
	}
}
