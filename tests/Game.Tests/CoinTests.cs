/*
 * Drives the coin economy: the static Wallet balance, its coin mint, its two save formats, and the
 * scripts that pay into it or sell from it. Each test resets the engine, and most build a fresh
 * Wallet through NewWallet, so each starts from an empty balance. Balances are read through
 * Wallet.GetCoins after direct calls, SendMessage purchases or pickups, and some private state is
 * read by reflection. One test saves to a temporary folder and rebuilds the persistent data to act
 * out a restart.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;
using static Scene;

public class CoinTests
{
	// Hears the messages the store sends to an item's object.
	public class StoreItemRecorder : MonoBehaviour
	{
		public StoreItem selected;
		public int purchased;
		void OnStoreItemSelected(StoreItem storeItem) { selected = storeItem; }
		void OnStoreItemPurchased(StoreItem storeItem) { purchased++; }
	}

	// A live Wallet from a prefab with clearWalletData set, so its Awake wipes the shared totals.
	static Wallet NewWallet()
	{
		GameObject prefab = Engine.Prefab("Wallet");
		Wallet walletPrefab = prefab.AddComponent<Wallet>();
		walletPrefab.audioSource = prefab.AddComponent<AudioSource>();
		walletPrefab.coinSound = new AudioClip();
		walletPrefab.coinsSound = new AudioClip();
		walletPrefab.clearWalletData = true;
		return ((GameObject)Object.Instantiate(prefab)).GetComponent<Wallet>();
	}

	static List<string> Saved()
	{
		List<string> saveList = new List<string>();
		Wallet.Save(ref saveList);
		return saveList;
	}

	static StoreItem Item(string itemID)
	{
		foreach (StoreItem storeItem in StoreManager.storeItems)
		{
			if (storeItem.ItemID == itemID) return storeItem;
		}
		return null;
	}

	[Fact]
	public void WalletAwardsMintAndDisplay()
	{
		Engine.Reset();
		Wallet wallet = NewWallet();
		GameObject displayPrefab = Engine.Prefab("WalletDisplay");
		FastDigits digitsPrefab = displayPrefab.AddComponent<FastDigits>();
		digitsPrefab.useScrollSound = new AudioClip();
		digitsPrefab.awardSound = new AudioClip();
		displayPrefab.AddComponent<WalletDisplay>().fastDigits = digitsPrefab;
		GameObject display = (GameObject)Object.Instantiate(displayPrefab);
		FastDigits digits = display.GetComponent<FastDigits>();
		Assert.True(digits.dispalyDirty);
		Engine.Step(0.1f);

		Wallet.AwardCoins("FIRST", 60);
		// The same award id paid twice counts once: the balance is 60, not 120, and the coins
		// sound plays a single time.
		Wallet.AwardCoins("FIRST", 60);
		Assert.Equal(60, Wallet.GetCoins());
		Assert.True(digits.useSoundEffects);
		Assert.Contains(digits.awardSound, AudioManager.GetAudio().playedOneShots);
		Assert.Equal(new AudioClip[] { wallet.coinsSound }, wallet.audioSource.playedOneShots.ToArray());

		Wallet.ActivateCoinMint(2);
		Wallet.DeactivateCoinMint(1);
		// After ActivateCoinMint(2) and DeactivateCoinMint(1), this call of 50 adds 52 to the 60
		// already held, giving the 112 asserted below; the display then uses its scroll sound and
		// no award sound.
		Wallet.AddCoinWithMint(50);
		Assert.Equal(112, Wallet.GetCoins());
		Assert.False(digits.useSoundEffects);
		Assert.Null(digits.awardSound);
		Assert.Contains(digits.useScrollSound, AudioManager.GetAudio().playedOneShots);

		// The flag is cleared by hand and the display kept across the load, so a true value after
		// the next frame can only come from the level change.
		digits.dispalyDirty = false;
		Object.DontDestroyOnLoad(display);
		Application.LoadLevel(1);
		Engine.Step(0.1f);
		Assert.True(digits.dispalyDirty);
	}

	[Fact]
	public void BinaryAndListSavesRoundTrip()
	{
		Engine.Reset();
		NewWallet();
		Wallet.AddCoins(42, false);
		Wallet.AwardCoins("A", 1, false);
		Wallet.AwardCoins("B", 1, false);
		// Before saving, the balance is 42 + 1 + 1 = 44; the mint level and its stock are saved as
		// well and compared through Saved.
		Wallet.ActivateCoinMint(3);
		Wallet.AddCoinMintStock(5);
		List<string> saved = Saved();

		MemoryStream stream = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(stream);
		Wallet.Write(ref writer);
		// A marker written after the wallet's bytes: reading it back intact proves Read consumed
		// exactly what Write produced.
		writer.Write("NEXT_SECTION");
		// A fresh wallet wipes the totals, so the equality below can only come from the stream.
		NewWallet();
		stream.Position = 0;
		BinaryReader reader = new BinaryReader(stream);
		Wallet.Read(ref reader);
		Assert.Equal(saved, Saved());
		Assert.Equal("NEXT_SECTION", reader.ReadString());

		NewWallet();
		List<string> elements = new List<string>(saved);
		elements.Add("NEXT_SECTION");
		int index = 0;
		Wallet.Load(ref index, elements.ToArray());
		Assert.Equal(saved, Saved());
		// Load must leave the index just past the wallet's own elements, on the marker and not
		// beyond it.
		Assert.Equal(saved.Count, index);
		// A is already in the loaded award list, so this award pays nothing and the balance stays
		// at 44.
		Wallet.AwardCoins("A", 10);
		Assert.Equal(44, Wallet.GetCoins());
	}

	[Fact]
	public void PickupsPromptAndRewardsCreditTheOneBalance()
	{
		Engine.Reset();
		NewWallet();
		NotificationManager notifications = new GameObject("Notifications").AddComponent<NotificationManager>();
		Engine.Step(0.1f);

		GameObject coin = new GameObject("Coin");
		ParticleGravityController gravity = coin.AddComponent<ParticleGravityController>();
		gravity.isSuctionActive = true;
		PickupBonusCoins pickup = coin.AddComponent<PickupBonusCoins>();
		pickup.coins = 600;
		pickup.PickedUp();
		// Picking up the same coin a second time adds nothing: 600, not 1200, and the coin ends
		// deactivated with its suction off.
		pickup.PickedUp();
		Assert.Equal(600, Wallet.GetCoins());
		Assert.False(coin.activeSelf);
		Assert.False(gravity.isSuctionActive);

		// The notification manager's private queue of items the balance can now buy; after 600
		// coins the test expects CHAPTER_1 alone in it.
		Queue<StoreItem> affordable = (Queue<StoreItem>)typeof(NotificationManager)
			.GetField("affordableStoreItems", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
			.GetValue(notifications);
		Assert.Equal(new StoreItem[] { Item("CHAPTER_1") }, affordable.ToArray());

		GameObject menus = new GameObject("Menus");
		UIMenuManager manager = menus.AddComponent<UIMenuManager>();
		UIMenu prompt = Child<UIMenu>(menus, "Prompt");
		LegacyAwardPrompt legacy = new GameObject("Legacy").AddComponent<LegacyAwardPrompt>();
		legacy.uiManager = manager;
		legacy.promptMenu = prompt;
		legacy.ShowPrompt();
		Assert.Same(prompt, manager.currentMenu);

		new GameObject("FreeCoins").AddComponent<FreeCoins>().Reward();
		// FreeCoins is expected to pay 25, taking 600 to 625.
		Assert.Equal(625, Wallet.GetCoins());
		FreeStoreItem freeItem = new GameObject("FreeItem").AddComponent<FreeStoreItem>();
		freeItem.storeItemID = "COINS_1000";
		// A frame passes before Reward so the free item has started; the 1000-coin item then takes
		// the balance from 625 to 1625.
		Engine.Step(0.1f);
		freeItem.Reward();
		Assert.Equal(1625, Wallet.GetCoins());
	}

	// The persistent data as the game's first scene has it: the level data and the wallet.
	static void PersistentData()
	{
		GameObject data = new GameObject("_PersistantDataManager");
		data.AddComponent<PersistantLevelDataManager>();
		data.AddComponent<Wallet>();
		Engine.Step(0.1f);
	}

	static void PickUpCoins(int coins)
	{
		GameObject coin = new GameObject("Coin");
		coin.AddComponent<ParticleGravityController>();
		PickupBonusCoins pickup = coin.AddComponent<PickupBonusCoins>();
		pickup.coins = coins;
		pickup.PickedUp();
	}

	[Fact]
	public void BoughtCoinsAndCoinsOfAnEndedLevelComeBackAtTheNextStart()
	{
		Engine.Reset();
		// A real temporary folder serves as the data path, so saves outlast the engine resets
		// below as they would a restart.
		string folder = Directory.CreateTempSubdirectory().FullName;
		// Acts out a restart: wipe the world, point at the same folder, zero the static balance so
		// only loaded data can restore it, then wake the persistent data.
		void NextStart()
		{
			Engine.Reset();
			Application.persistentDataPath = folder;
			Wallet.SetCoins(0);
			PersistentData();
		}
		NextStart();
		StoreItem coinPack = Item("COINS_1000");
		// The purchase message gives 1000 and the pick-up 600, so 1600 before leaving the level.
		coinPack.gameObject.SendMessage("OnStoreItemPurchased", coinPack);
		PickUpCoins(600);
		Assert.Equal(1600, Wallet.GetCoins());

		// The level was left without ending: only the purchase was saved.
		NextStart();
		Assert.Equal(1000, Wallet.GetCoins());
		PickUpCoins(600);
		// Saving at the level's end keeps the pick-up too: after the restart, 1000 bought plus 600
		// picked up give 1600.
		StoreKit.TransactionManager.SaveAllTransactions(true);
		NextStart();
		Assert.Equal(1600, Wallet.GetCoins());
		Directory.Delete(folder, true);
	}

	[Fact]
	public void CoinMintAddsStockOnlyAtItsLevel()
	{
		Engine.Reset();
		NewWallet();
		// The stock is private and static, so it is read by reflection after each purchase.
		System.Reflection.FieldInfo stock = typeof(Wallet).GetField("coinMintStock", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
		StoreItem mint = Item("COIN_MINT");
		mint.gameObject.SendMessage("OnStoreItemPurchased", mint);
		// Bought with no mint active, the mint adds no stock; once the mint is active, the same
		// purchase adds 5.
		Assert.Equal(0, stock.GetValue(null));

		Wallet.ActivateCoinMint(1);
		mint.gameObject.SendMessage("OnStoreItemPurchased", mint);
		Assert.Equal(5, stock.GetValue(null));

		// A bonus callout with the mint on spawns its coins in maxCount shares, then stops.
		GameObject coin = Engine.Prefab("BonusCoin");
		coin.AddComponent<Reward>();
		GameObject calloutObject = Inactive("Callout");
		BonusCoinsRewardCallout callout = calloutObject.AddComponent<BonusCoinsRewardCallout>();
		callout.coinValueText = calloutObject.AddComponent<TextMesh>();
		callout.coinSpawn = calloutObject.transform;
		callout.powerup = new BonusCoinsRewardCallout.Powerup { coin = coin, coinDefaultValue = 1 };
		callout.maxCount = 5;
		calloutObject.SetActive(true);
		// 10 coins over maxCount 5 shares gives five Reward coins worth 2 each, as asserted after
		// a second of frames.
		callout.Initialise(10, true);
		Engine.Run(1f);
		Assert.Equal(new[] { 2, 2, 2, 2, 2 }, System.Array.ConvertAll(calloutObject.GetComponentsInChildren<Reward>(), reward => reward.value));
	}

	[Fact]
	public void StoreMenuFindsShippedItems()
	{
		Engine.Reset();
		StoreMenu store = new GameObject("Store").AddComponent<StoreMenu>();
		// Items are looked up by ID; an unknown ID gives null.
		StoreItem chapter = store.GetStoreItem("CHAPTER_3");
		Assert.Equal("Chapter 3", chapter.title);
		Assert.Equal(1500, chapter.costInCoins);
		Assert.Null(store.GetStoreItem("NO_SUCH_ITEM"));
		StoreItem patrons = store.GetStoreItemByName(StoreMenu.PATRONS_CLUB);
		Assert.Equal(StoreItem.Category.Modes, patrons.category);

		StoreItemRecorder recorder = patrons.gameObject.AddComponent<StoreItemRecorder>();
		// Previewing switches the menu to the item's own category and sends OnStoreItemSelected to
		// the item's object.
		store.PreviewItem(patrons);
		Assert.Equal(StoreItem.Category.Modes, store.displayCategory);
		Assert.Same(patrons, recorder.selected);

		// The store items survive a level load as the same objects; only Engine.Reset builds new
		// ones.
		Application.LoadLevel(1);
		Assert.Same(chapter, Item("CHAPTER_3"));
		Engine.Reset();
		Assert.NotNull(Item("CHAPTER_3"));
		Assert.NotSame(chapter, Item("CHAPTER_3"));
	}
}
