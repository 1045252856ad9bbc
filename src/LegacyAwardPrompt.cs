/*
 * Shows a reward prompt as the new root menu and, in the same call, credits coinsReward to the
 * player's currency balance.
 */
using UnityEngine;

public class LegacyAwardPrompt : MonoBehaviour 
{
    
	public UIMenuManager uiManager;
	public UIMenu promptMenu;
	private UIMenu returnMenu;

	private int coinsReward;
	private string legacyAwardName;

    public static bool testLegacyLoadAward;

    public static bool testLegacyLoad = false;


    private void AwardCoins()
    {
        Wallet.AddCoins(coinsReward);
    }

	
	public void ShowPrompt()
	{
		promptMenu.Show(true);
		uiManager.SetRootMenu(promptMenu, true);
		// Runs on every ShowPrompt call, so showing the prompt twice credits the reward twice.
		AwardCoins();
    }
	
	public void ReturnToMenu()
	{
		UIMenu.NavigateBackwardsTo(promptMenu);
	}
}
