using System;

// How Util.LoadLevelSingle shows a load and what runs once the level is in.
public class LoadingScreenOptions {
	public delegate void CancelCallback();
	
	public bool showScreen;
	public string cancelString;
	public CancelCallback cancelPressed;
	public Action postLoadAction;
}
