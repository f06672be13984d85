using UnityEngine;
using System.Collections;

/// <summary>
/// Saves progress and loads a scene. GlobalProgress.loading blocks a second load until the next
/// scene's starter resets it.
/// </summary>
public static class SceneChanger {
	public static IEnumerator ChangeScene (string levelName) {
		if (GlobalProgress.loading)
			yield break;
		GlobalProgress.loading = true;
		SaveGame.Save();
		Application.LoadLevel(levelName);
	}
	
	public static IEnumerator ChangeScene (int levelIndex) {
		if (GlobalProgress.loading)
			yield break;
		GlobalProgress.loading = true;
		SaveGame.Save();
		Application.LoadLevel(levelIndex);
	}
}
