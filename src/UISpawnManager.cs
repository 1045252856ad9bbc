// The post-load registry is UISpawner's; this is the name some scripts still use for it.
public static class UISpawnManager {
	public static void RemovePostLoadMessageScript(UISpawner.PostLoadMessage script) {
		UISpawner.UnregisterPostLoadMessageObject(script);
	}
}
