/*
 * Keeps the current game phase in static fields shared by all instances; SetNewPhase also stores
 * its name with underscores as spaces (On_Mission becomes "On Mission"), while SetNewPhaseStatic
 * updates only the enum.
 */
using UnityEngine;

public class AnalyticsGamePhase : MonoBehaviour
{
	public enum GamePhase
	{
		Main_Menu_Screens,
		On_Mission,
		End_Mission_Screens,
		Pause_Screens
	}
	
	static GamePhase currentPhase = GamePhase.Main_Menu_Screens;
	
	private static string currentPhaseString;
	
	public static void SetNewPhaseStatic(GamePhase newPhase)
	{
		currentPhase = newPhase;
	}
	
	public void SetNewPhase(GamePhase newPhase)
	{
		currentPhase = newPhase;
		
		currentPhaseString = currentPhase.ToString().Replace("_", " ");
	}
}
