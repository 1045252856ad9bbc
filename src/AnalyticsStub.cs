using System.Collections.Generic;

public class AnalyticsStub : AnalyticsImplementation
{
    public void OnStartSession(string applicationID)
    {
    }
    public void OnIdle()
    {
    }
    public void OnResume()
    {
    }

    public void OnEndSession()
    {
    }

    public void OnPageView(string eventValue, string eventDetail, string parameter)
    {
    }

    public void OnEvent(string eventName, string eventValue, string eventDetail, string parameter)
    {
    }

    public void OnEventSection(string eventName, string eventValue, string eventDetail, string section)
    {
    }

    public void OnEvent(string eventName, string eventValue, string eventDetail, Dictionary<string, string> parameters)
    {
    }

    public void OnStoreItemEvent(string eventName, string eventValue, string eventDetail, Dictionary<string, string> parameters)
    {
    }
}
