/*
 * Grants a set bundle of combo multiplier, combo hits, combo time, score and coins when Score
 * runs. This happens in Start for ScoreWhen.Start, on an OnPickedUp message for OnPickedup, or by
 * a direct call for Custom. Each part applies only when its value is above zero. Combo parts also
 * need a ComboCounter instance.
 */
using UnityEngine;

public class ScoreOnStart : MonoBehaviour 
{
	public enum ScoreWhen {Start, Custom, OnPickedup}

	public int comboMultiplierAddition = 0;
	public int comboHitsAddition = 0;
	public int scoreAddition = 0;
	public int coinsAddition = 0;
	
	public TextMesh multiplierText;
	
	public TextMesh additionText;

	public float additionComboTime = 0;
	
	public ScoreWhen scoreWhen;

	public int priority;
	
	ComboCounter comboCounter;
	ScoreCounter scoreCounter;

	Wallet wallet;

	void Awake() 
	{
		comboCounter = ComboCounter.instance;
		// The scene needs an object named ScoreMasterCounter that carries a ScoreCounter.
		scoreCounter = GameObject.Find("ScoreMasterCounter").GetComponent<ScoreCounter>();
	}
	public void Score()
	{
		if(comboCounter != null)
		{
			if(comboMultiplierAddition > 0) comboCounter.AddMultiplier(comboMultiplierAddition);
			if(comboHitsAddition > 0) comboCounter.AddCombo(comboHitsAddition);
			if(additionComboTime > 0) comboCounter.AddComboTime(additionComboTime);
		}
		
		if(scoreAddition > 0) scoreCounter.AddScore(scoreAddition);
		
		if(coinsAddition > 0) Wallet.AddCoins(coinsAddition);
	}
	
	void Start () 
	{
		if(scoreWhen == ScoreWhen.Start)
		{
			Score();
		}
		
		// This is fetched again after Score, so scoring in Start uses the counter found in Awake.
		comboCounter = ComboCounter.instance;
	}
	
	void OnPickedUp()
	{
		if(scoreWhen == ScoreWhen.OnPickedup)
		{
			Score();
		}
	}
}
