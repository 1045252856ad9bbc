using UnityEngine;

// Builders the test files share: objects as a scene holds them.
public static class Scene
{
	// A level's UISpawner. Made first, it starts first, as the game's script order has it: its Start gives
	// the level's scripts OnPostLoad.
	public static UISpawner Spawner()
	{
		return new GameObject("UISpawner").AddComponent<UISpawner>();
	}

	// An inactive object, so fields can be set before Awake as a scene would.
	public static GameObject Inactive(string name, GameObject parent = null)
	{
		GameObject gameObject = Child(parent, name);
		gameObject.SetActive(false);
		return gameObject;
	}

	// A new object at its parent's origin; a root object when parent is null.
	public static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		if (parent != null)
		{
			child.transform.parent = parent.transform;
			child.transform.localPosition = Vector3.zero;
		}
		return child;
	}

	public static T Child<T>(GameObject parent, string name) where T : Component
	{
		return Child(parent, name).AddComponent<T>();
	}

	public static AnimationClip Clip(string name, float length = 1f)
	{
		AnimationClip clip = new AnimationClip();
		clip.name = name;
		clip.length = length;
		return clip;
	}
}
