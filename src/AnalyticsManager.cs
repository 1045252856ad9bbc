using UnityEngine;
using System.Collections.Generic;

public class AnalyticsManager : MonoBehaviour
{
	static AnalyticsManager instance;
	
    bool focused = true;

	static AnalyticsImplementation analytics;
	
	void Awake()
	{
		if (instance == null)
		{
			instance = this;	
			
			analytics = new AnalyticsStub();
			
#if UNITY_IPHONE && (!UNITY_EDITOR)
			analytics = new AnalyticsiOS();
#endif
			
#if UNITY_ANDROID && (!UNITY_EDITOR)
			analytics = new AnalyticsAndroid();
#endif

            StartSession();

			DontDestroyOnLoad(gameObject);
			
			return;
		}
		else if ( instance != this)
		{
			Destroy(gameObject);
			return;
		}
		
	}
	
	void StartSession()
	{
		analytics.OnStartSession("YOUR_ANALYTICS_APP_ID");
	}
	
	public static void OnEventSection(string eventName, string eventValue, string eventDetail, string eventSection)
	{
		if (analytics != null )
			analytics.OnEventSection(eventName, eventValue, eventDetail, eventSection);
	}
	
	public static void OnEventWithCustomParameter(string eventName, string eventValue, string eventDetail, string customParameter)
	{
		if (analytics != null )
		{
			analytics.OnEvent(eventName, eventValue, eventDetail, customParameter);
		}
	}

	public static void OnEventWithCustomParameters(string eventName, string eventValue, string eventDetail, Dictionary<string,string> customParameters )
	{
		if (analytics != null )
		{
			analytics.OnEvent(eventName, eventValue, eventDetail, customParameters);
		}
	}
	
	public static void OnStoreItemEvent( string eventName, string eventValue, string eventDetail, Dictionary<string,string> customParameters )
	{
		if (analytics != null )
		{
			analytics.OnStoreItemEvent(eventName, eventValue, eventDetail, customParameters);
		}
	}
	
	public static void OnPageViewWithCustomParameter(string eventValue, string eventDetail, string section)
	{
		if (analytics != null )
			analytics.OnPageView(eventValue, eventDetail, section);
	}
	
	void OnApplicationPause(bool pause)
	{
		if (analytics == null)
			return;

		if (pause == false && !focused)
		{
			analytics.OnResume();
			focused = true;
		}
		else if (pause == true && focused)
		{
			analytics.OnIdle();
			focused = false;
		}
	}

	void OnApplicationQuit()
	{
		if (analytics == null)
			return;

		analytics.OnEndSession();
	}
}
