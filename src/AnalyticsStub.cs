/*
 * The game's stand-in for the analytics service: nothing is sent anywhere; each call is kept in
 * received as one line ("Event name|value|detail|parameter").
 */
using System.Collections.Generic;

public class AnalyticsStub : AnalyticsImplementation
{
    /// <summary>
    /// Static and shared by every instance; entries are only added, so the list grows with each
    /// call in call order.
    /// </summary>
    public static List<string> received = new List<string>();

    public void OnStartSession(string applicationID)
    {
        received.Add("StartSession " + applicationID);
    }
    public void OnIdle()
    {
        received.Add("Idle");
    }
    public void OnResume()
    {
        received.Add("Resume");
    }

    public void OnEndSession()
    {
        received.Add("EndSession");
    }

    public void OnPageView(string eventValue, string eventDetail, string parameter)
    {
        received.Add("PageView " + eventValue + "|" + eventDetail + "|" + parameter);
    }

    public void OnEvent(string eventName, string eventValue, string eventDetail, string parameter)
    {
        // A null parameter leaves nothing after the last bar, since string concatenation treats
        // null as empty.
        received.Add("Event " + eventName + "|" + eventValue + "|" + eventDetail + "|" + parameter);
    }

    public void OnEventSection(string eventName, string eventValue, string eventDetail, string section)
    {
        received.Add("EventSection " + eventName + "|" + eventValue + "|" + eventDetail + "|" + section);
    }

    /// <summary>
    /// Uses the same "Event" prefix as the single-parameter form; {"Diff": "2"} from
    /// AnalyticsHelper gives "Event Level 1 Start|Start|Level 1|Diff=2".
    /// </summary>
    public void OnEvent(string eventName, string eventValue, string eventDetail, Dictionary<string, string> parameters)
    {
        received.Add("Event " + eventName + "|" + eventValue + "|" + eventDetail + "|" + Join(parameters));
    }

    public void OnStoreItemEvent(string eventName, string eventValue, string eventDetail, Dictionary<string, string> parameters)
    {
        received.Add("StoreItemEvent " + eventName + "|" + eventValue + "|" + eventDetail + "|" + Join(parameters));
    }

    /// <summary>
    /// Joins pairs as "key=value" with commas in the dictionary's enumeration order; an empty
    /// dictionary gives an empty string, and the dictionary must not be null.
    /// </summary>
    static string Join(Dictionary<string, string> parameters)
    {
        List<string> pairs = new List<string>();
        foreach (KeyValuePair<string, string> pair in parameters)
        {
            pairs.Add(pair.Key + "=" + pair.Value);
        }
        return string.Join(",", pairs.ToArray());
    }
}
