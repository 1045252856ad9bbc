/*
 * Shows a coin total and, when minting is on, spawns one pooled coin per frame, each carrying part
 * of the total until it is used up. The first maxCount coins share the total evenly, with a jitter
 * that narrows as they spawn; after that, each coin carries up to coinDefaultValue to pay out the
 * remainder.
 */
using UnityEngine;

public class BonusCoinsRewardCallout : SpawnObject 
{
	[System.Serializable]
	public class Powerup
	{
		public GameObject coin;
		public int coinDefaultValue;
	}
	
	public TextMesh coinValueText;
	public Transform coinSpawn;
	public Powerup powerup;
	
	int coins;
	
	public int maxCount;
	
	bool useCoinMint;
	int usedCoinValue;
	int valuePerSpawnedCoin;
	int leftOverCoins;
	bool first;
	
	int coinCount;
	
	public void Initialise ( int _coins, bool _useCoinMint )
	{
		coins = _coins;
		coinValueText.text = _coins.ToString();		
		useCoinMint = _useCoinMint;
		
		first = true;
	}
	
	 public override void Update()
    {
        ServicedGameObject serviceBonusCoin = ServicedGameObject.GetServicedGameObject(TKSceneManager.BonusCoin);

        // Stops once coins reaches 0; a total below maxCount gives 0 per coin and leaves coins
        // unchanged for the first maxCount frames.
        if (coins > 0 && useCoinMint)
        {
            int max = maxCount;
            int diff = max - coinCount;
			
            if (first)
            {
                first = false;

                // Integer split: 105 coins over maxCount 10 gives 10 per coin with 5 left for the
                // later branch; maxCount must be above 0.
                valuePerSpawnedCoin = coins / max;
                leftOverCoins = coins - (valuePerSpawnedCoin * max);
                usedCoinValue = leftOverCoins;
            }

            if (coinCount < max)
            {
                GameObject powerupInstance = (GameObject)serviceBonusCoin.Spawn(powerup.coin);

                powerupInstance.transform.parent = transform;
				powerupInstance.transform.localScale = Vector3.one;
                // The offset lies within plus or minus diff, so with maxCount 10 the first coin
                // lands within 10 of the spawn point and the tenth within 1.
                powerupInstance.transform.localPosition = new Vector3((coinSpawn.localPosition.x + ((diff * 2 * Random.value)) - diff), (coinSpawn.localPosition.y + ((diff * 2 * Random.value)) - diff), 0.0f);
				powerupInstance.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
                powerupInstance.layer = Layer.Awards;

                Reward reward = powerupInstance.GetComponent<Reward>();

                if (usedCoinValue < valuePerSpawnedCoin)
                {
                    usedCoinValue = leftOverCoins = valuePerSpawnedCoin;
                }

                reward.value = valuePerSpawnedCoin;
                coins -= reward.value;
            }
            else
            {
                GameObject powerupInstance = (GameObject)serviceBonusCoin.Spawn(powerup.coin);

                powerupInstance.transform.parent = transform;
                powerupInstance.transform.localPosition = new Vector3((coinSpawn.localPosition.x + ((diff * 4 * Random.value)) - diff), (coinSpawn.localPosition.y + ((diff * 4 * Random.value)) - diff), 0.0f);
				powerupInstance.transform.localScale = Vector3.one;
				powerupInstance.transform.localEulerAngles = new Vector3(0.0f, 0.0f, 0.0f);
                powerupInstance.layer = Layer.Awards;

                Reward reward = powerupInstance.GetComponent<Reward>();

                // With coinDefaultValue 1, the 5 left in the example above become five more coins
                // of 1.
                reward.value = Mathf.Min(powerup.coinDefaultValue, coins);
                coins -= reward.value;
            }
			
			usedCoinValue -= powerup.coinDefaultValue;
			
			coinCount++;
        }
    }

    public void Spawn(Transform coinSpawn)
    {
    }
}
