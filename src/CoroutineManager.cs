using UnityEngine;

/// <summary>
/// Runs coroutines for objects that may be deactivated before they end (pooled projectiles count
/// skill use through it). Made on first use and kept through scene loads.
/// </summary>
public class CoroutineManager : MonoBehaviour {
	private static CoroutineManager instance;
	public static CoroutineManager Instance {
		get {
			if (instance == null) {
				GameObject go = new GameObject("CoroutineManager");
				instance = go.AddComponent<CoroutineManager>();
				DontDestroyOnLoad(go);
			}
			return instance;
		}
	}
}
