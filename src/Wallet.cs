/*
 * Keeps the coin count, the coin-mint bonus and the names of claimed awards in static fields, so
 * they outlive any single Wallet. The most recently awoken instance supplies the audio source and
 * the listener list. Every award and mint path ends in AddCoins, which plays a coin sound and
 * sends "CoinsAdded" with the new total to each listener. Persistence has two matching forms,
 * binary and a string list. Both write tagged sections closed by ID_WALLET_END, and both readers
 * loop over tags until one they don't know.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class Wallet : MonoBehaviour {

	const string ID_COINS ="ID_COINS" ;
	const string ID_AWARDS ="ID_AWARDS" ;
	const string ID_COIN_MINT ="ID_COIN_MINT" ;
	const string ID_WALLET_END ="ID_WALLET_END" ;
	const string walletFileName ="/Wallet.dat" ;

	public AudioClip coinsSound ;
	public AudioClip coinSound ;
	public AudioSource audioSource ;
	public bool clearWalletData ;

	static int coins ;
	static int coinMintValue ;
	// Coin mints bought in advance (PurchaseCoinMint).
	static int coinMintStock ;
	static List<string> awards =new List<string>() ;
	List<GameObject> walletListeners =new List<GameObject>() ;

	/// <summary>
	/// Only the latest Awake is kept; before any Awake, adds still change the totals but play no
	/// sound and notify nobody.
	/// </summary>
	static Wallet walletInstance =null ;

	// Told the new total after each add that reaches the listeners.
	public static event System.Action<int> OnBalanceChanged ;

	public static int GetCoins() {
		return coins ;
	}

	public static int GetCoinMintValue() {
		return coinMintValue ;
	}

	public static void AddCoinMintStock( int stock ) {
		coinMintStock +=stock ;
	}

	public static void SetClaimedAwards( List<string> newAwards ) {
		awards =newAwards ?? new List<string>() ;
	}

	public static void SetCoinMintValue( int newValue ) {
		coinMintValue =newValue ;
	}

	public static void SetCoins( int newValue ) {
		coins =newValue ;
	}

	public static void AddListener( GameObject listener ) {
		// Calls made before a Wallet exists are dropped; a duplicate or null listener is skipped.
		if( walletInstance !=null && listener !=null && !walletInstance.walletListeners.Contains( listener ) ) {
			walletInstance.walletListeners.Add( listener ) ;
		}
	}

	public static void ActivateCoinMint( int level ) {
		coinMintValue =level ;
	}

	public static void DeactivateCoinMint( int level ) {
		// Clears only a matching level: with mint 3 active, DeactivateCoinMint(2) leaves 3.
		if( coinMintValue ==level ) {
			coinMintValue =0 ;
		}
	}

	void Awake() {
		walletInstance =this ;
		if( audioSource ==null ) audioSource =GetComponent<AudioSource>() ;
		// clearWalletData wipes the shared statics on every Awake of a Wallet that has it set.
		if( clearWalletData ) {
			coins =0 ;
			coinMintValue =0 ;
			coinMintStock =0 ;
			awards =new List<string>() ;
		}
		SaveGameManager.RegistrationHelper( ref SaveGameManager.onLevelEndedEvent, SaveWallet ) ;
	}

	void OnDestroy() {
		SaveGameManager.onLevelEndedEvent -= SaveWallet ;
	}

	public static void AddCoinWithMint( int initialValue ) {
		AddCoinWithMint( initialValue, true ) ;
	}

	public static void AddCoinWithMint( int initialValue, bool playSound ) {
		// With a mint of 2, AddCoinWithMint(5) adds 7 coins.
		AddCoins( initialValue +coinMintValue, playSound ) ;
	}

	public static void AwardCoins( string awardName, int newCoins ) {
		AwardCoins( awardName, newCoins, true ) ;
	}

	public static void AwardCoins( string awardName, int newCoins, bool playSound ) {
		// Each award name pays once; a repeat call adds no coins and plays no sound.
		if( awards.Contains( awardName ) ) return ;
		awards.Add( awardName ) ;
		AddCoins( newCoins, playSound ) ;
	}

	public static void AddCoin() {
		AddCoins( 1 ) ;
	}

	public static void AddCoins( int newCoins ) {
		AddCoins( newCoins, true ) ;
	}

	public static void AddCoins( int newCoins, bool playSound ) {
		coins +=newCoins ;
		if( walletInstance ==null ) return ;

		if( playSound && walletInstance.audioSource !=null ) {
			// A gain above one picks coinsSound; one, zero or a negative amount picks coinSound.
			AudioClip clip =newCoins >1 ? walletInstance.coinsSound : walletInstance.coinSound ;
			if( clip !=null ) walletInstance.audioSource.PlayOneShot( clip ) ;
		}

		foreach( GameObject listener in walletInstance.walletListeners ) {
			if( listener !=null ) {
				// Listeners get the running total, not the amount just added.
				listener.SendMessage( "CoinsAdded", coins, SendMessageOptions.DontRequireReceiver ) ;
			}
		}
		if( OnBalanceChanged !=null ) OnBalanceChanged( coins ) ;
	}

	// Written to a file under Application.persistentDataPath and read back by the game's first load.
	public static void SaveWallet() {
		BinaryWriter writer =new BinaryWriter( File.Open( Application.persistentDataPath +walletFileName, FileMode.Create ) ) ;
		Write( ref writer ) ;
		writer.Close() ;
	}

	// The level's end save.
	void SaveWallet( string playerID, string deviceID, bool playerIDAuthenticated ) {
		SaveWallet() ;
	}

	public static void LoadWallet( string playerID, string deviceID, bool playerIDAuthenticated ) {
		if( !File.Exists( Application.persistentDataPath +walletFileName ) ) return ;
		BinaryReader reader =new BinaryReader( File.OpenRead( Application.persistentDataPath +walletFileName ) ) ;
		Read( ref reader ) ;
		reader.Close() ;
	}

	public static void Write( ref BinaryWriter writer ) {
		writer.Write( ID_COINS ) ;
		writer.Write( coins ) ;
		writer.Write( ID_AWARDS ) ;
		writer.Write( awards.Count ) ;
		foreach( string award in awards ) {
			writer.Write( award ) ;
		}
		writer.Write( ID_COIN_MINT ) ;
		writer.Write( coinMintValue ) ;
		writer.Write( ID_WALLET_END ) ;
	}

	/// <summary>
	/// Tags may come in any order. ID_WALLET_END, or any tag not listed, ends the loop after that
	/// tag has been read.
	/// </summary>
	public static void Read( ref BinaryReader reader ) {
		while( true ) {
			string id =reader.ReadString() ;
			switch( id ) {
				case ID_COINS:
					coins =reader.ReadInt32() ;
					break ;
				case ID_AWARDS:
					int count =reader.ReadInt32() ;
					// An awards section replaces the list instead of adding to it.
					awards =new List<string>() ;
					for( int i =0 ; i <count ; i++ ) {
						awards.Add( reader.ReadString() ) ;
					}
					break ;
				case ID_COIN_MINT:
					coinMintValue =reader.ReadInt32() ;
					break ;
				default:
					return ;
			}
		}
	}

	/// <summary>
	/// Uses the same order and tags as Write, with numbers stored as text.
	/// </summary>
	public static void Save( ref List<string> saveList ) {
		saveList.Add( ID_COINS ) ;
		saveList.Add( coins.ToString() ) ;
		saveList.Add( ID_AWARDS ) ;
		saveList.Add( awards.Count.ToString() ) ;
		foreach( string award in awards ) {
			saveList.Add( award ) ;
		}
		saveList.Add( ID_COIN_MINT ) ;
		saveList.Add( coinMintValue.ToString() ) ;
		saveList.Add( ID_WALLET_END ) ;
	}

	/// <summary>
	/// index is shared with the caller and is left just past the closing tag, so the caller can go
	/// on reading later sections; int.Parse throws on a value that isn't a number.
	/// </summary>
	public static void Load( ref int index, string[] elements ) {
		while( index <elements.Length ) {
			string id =elements[index++] ;
			switch( id ) {
				case ID_COINS:
					coins =int.Parse( elements[index++] ) ;
					break ;
				case ID_AWARDS:
					int count =int.Parse( elements[index++] ) ;
					awards =new List<string>() ;
					for( int i =0 ; i <count ; i++ ) {
						awards.Add( elements[index++] ) ;
					}
					break ;
				case ID_COIN_MINT:
					coinMintValue =int.Parse( elements[index++] ) ;
					break ;
				default:
					return ;
			}
		}
	}
}
