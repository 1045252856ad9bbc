/// <summary>
/// A serializable key that combines platform, content, quality and debug config, with all four
/// values set through its constructor.
/// </summary>
[System.Serializable]
public class Restrictions {
	public Platform platform;
	public Content content;
	public Quality quality;
	public DebugConfig debugConfig;
	
	public Restrictions(Platform _platform, Content _content, Quality _quality, DebugConfig _debugConfig){
		platform = _platform;
		content = _content;
		quality = _quality;
		debugConfig = _debugConfig;
	}
}
