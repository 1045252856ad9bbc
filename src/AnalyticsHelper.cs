/*
 * Reports mission events under a section taken from the scene index, with the current mastery
 * difficulty id attached as a custom parameter.
 */
using System.Collections.Generic;

public class AnalyticsHelper
{
	public enum Condition
	{
		Start,
		Restart,
		Retry,
		Failed,
		Continued,
		Accomplished
	}
	
	static Dictionary<string, string> storeItemParameters = null;
	static Dictionary<string,string> customParameters = null;
	static Dictionary<string,string> sectionParameter = null;

	static bool initialised = false;
	
	static void InitialiseParameters()
	{
		storeItemParameters = new Dictionary<string, string>();
		
		sectionParameter = new Dictionary<string, string>();

		customParameters = new Dictionary<string,string>();
		
		sectionParameter["Section"] = null;			
		
		initialised = true;
	}
	
	public static void ReportMissionEvent( int sceneIndex, Condition condition )
	{
		// The dictionaries are created on the first report; later calls reuse the same static
		// instances.
		if( initialised == false )
			InitialiseParameters();
		
		string section = "Other";

		// Chapters one to five map to "Level 1" to "Level 5"; any other scene index falls back to
		// "Other".
		if( LevelProgress.IsChapterOneSceneIndex(sceneIndex) )
			section = "Level 1";
		else if( LevelProgress.IsChapterTwoSceneIndex(sceneIndex) )
			section = "Level 2";
		else if( LevelProgress.IsChapterThreeSceneIndex(sceneIndex) )
			section = "Level 3";
		else if( LevelProgress.IsChapterFourSceneIndex(sceneIndex) )
			section = "Level 4";
		else if( LevelProgress.IsChapterFiveSceneIndex(sceneIndex) )
			section = "Level 5";
		else
			section = "Other";

		sectionParameter["Section"] = section;
		
		// A chapter two scene with Retry gives "Level 2 Retry", sent with value "Retry" and detail
		// "Level 2".
		string eventName = section + " " + condition.ToString();

		MasteryLevelData masteryLevel = MasteryLevelData.GetCurrentData();

		// The shared dictionary is reused each call; only the "Diff" key is set here, so it
		// carries the latest id.
		customParameters["Diff"] = masteryLevel.id.ToString();

		AnalyticsManager.OnEventWithCustomParameters(eventName, condition.ToString(), section, customParameters);
	}
}
