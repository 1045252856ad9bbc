using UnityEngine;
using System.Collections;

public static class ExtensionMethods {
	// Destroying a component takes its whole object with it.
	public static void Destroy(this Component component) {
		Object.Destroy(component.gameObject);
	}
	
	public static void Destroy(this GameObject gameObject) {
		Object.Destroy(gameObject);
	}
	
	public static void SetParent(this GameObject gameObject, Transform parent) {
		gameObject.transform.parent = parent;
	}
	
	// Adds a child object named after the feature; returns its child index.
	public static int AddFeature(this GameObject gameObject, string featureName) {
		new GameObject(featureName).transform.parent = gameObject.transform;
		return gameObject.transform.childCount - 1;
	}
	
	// Runs the coroutine on a runner object of its own, kept across level loads.
	public static ICoroutine Start(this IEnumerator routine) {
		CoroutineRunner runner = new GameObject("Coroutine").AddComponent<CoroutineRunner>();
		Object.DontDestroyOnLoad(runner.gameObject);
		runner.StartCoroutine(runner.Run(routine));
		return runner;
	}
	
	class CoroutineRunner : MonoBehaviour, ICoroutine {
		public IEnumerator Run(IEnumerator routine) {
			yield return StartCoroutine(routine);
			Object.Destroy(gameObject);
		}
	}
}
