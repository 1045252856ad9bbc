/*
 * Opens store, publisher and social pages from menu buttons. Each action is an instance method
 * that only forwards to a static twin, so UI events can target a component while other code calls
 * the statics without one. The pages that exist in this build go through Application.OpenURL,
 * which hands the address to the platform. The App Store, iOS, Mac help and remaining static
 * methods have empty bodies here, so calling them opens nothing.
 */
using UnityEngine;
using System.Security.Cryptography;

public class LaunchWebPages : MonoBehaviour
{
	
  public static void LaunchAppStorePageStatic ()
 	{
 		//Do nothing in the android build
 	}
	public void LaunchGooglePlayStorePage() 
	{
		LaunchGooglePlayStorePageStatic();
    }
	
		public static void LaunchGooglePlayStorePageStatic() 
	{
        Application.OpenURL("market://details?id=YOUR_APP_ID");
    }

		public void LaunchiOSStorePage() 
	{
		//Do nothing in the android build
	}
	
	public static void LaunchiOSStorePageStatic() 
	{
		//Do nothing in the android build
	}
	
	public void LaunchAppStorePage() 
	{
		//This can not be run from the Main Menu as it breaks us out
		//of the UI camera distortion. Just to be on the safe side
		//call the static version.
		LaunchAppStorePageStatic();
    }

		
    public static void LaunchLanriVikMoreGamesStatic() 
	{
        Application.OpenURL("http://store.publisher.example/apps/arcade.html");
    }

	public void LaunchLanriVikMoreGames() 
	{
        LaunchLanriVikMoreGamesStatic();
    }

    public static void LaunchPriraRiaGamesStatic() 
	{
        Application.OpenURL("http://www.studio.example/");
    }

    public void LaunchPriraRiaGames() 
	{
        LaunchPriraRiaGamesStatic();
    }
	
		
    public static void LaunchFacebookPageStatic() 
	{
        Application.OpenURL("https://www.facebook.com/ExampleGame");
    }

    public void LaunchFacebookPage() 
	{
        LaunchFacebookPageStatic();
    }

    public static void LaunchTwitterFeedStatic() 
	{
        Application.OpenURL("https://twitter.com/ExampleGame");
    }

    public void LaunchTwitterFeed() 
	{
        LaunchTwitterFeedStatic();
    }
	
	
	public void LaunchMacHelpAndTips() 
	{
        LaunchMacHelpAndTipsStatic();
    }
	
	/// <summary>
	/// Private, so only the LaunchMacHelpAndTips instance method can reach it; the same holds for
	/// LaunchSteamGreenlightStatic below.
	/// </summary>
	private static void LaunchMacHelpAndTipsStatic() 
	{
        //Do nothing in the android build
	}
	
	public void LaunchSteamGreenlight() 
	{
        LaunchSteamGreenlightStatic();
    }
	
	private static void LaunchSteamGreenlightStatic() 
	{
        //Do nothing in the Android build.
	}
}
