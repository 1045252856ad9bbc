/*
 * What AnalyticsManager needs from an analytics service.
 */
using System.Collections.Generic;

public interface AnalyticsImplementation
{
	/// <summary>
	/// Session calls: start (with the application ID), idle, resume and end.
	/// </summary>
	void OnStartSession(string applicationID);
	void OnIdle();
	void OnResume();
	void OnEndSession();
	/// <summary>
	/// Page views and events carry a value, a detail, and either one parameter string or a
	/// dictionary of parameters.
	/// </summary>
	void OnPageView(string eventValue, string eventDetail, string parameter);
	void OnEvent(string eventName, string eventValue, string eventDetail, string parameter);
	void OnEventSection(string eventName, string eventValue, string eventDetail, string section);
	void OnEvent(string eventName, string eventValue, string eventDetail, Dictionary<string, string> parameters);
	/// <summary>
	/// Store item events take the same parameter dictionary as the event overload above.
	/// </summary>
	void OnStoreItemEvent(string eventName, string eventValue, string eventDetail, Dictionary<string, string> parameters);
}
