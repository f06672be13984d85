/*
 * Startup for this scene: frees unused assets, creates each missing manager prefab once, and
 * restores the time scale and a 60 fps target.
 */
using UnityEngine;

public class StarterIntro : MonoBehaviour {

    void Awake () {
		Resources.UnloadUnusedAssets();
		System.GC.Collect();

		if (!GameObject.Find("SoundHandler(Clone)"))
			Instantiate(Resources.Load("SoundHandler"));

		if (!GameObject.Find("DataStore(Clone)"))
			Instantiate(Resources.Load("DataStore"));
		
		if (!GameObject.Find("MissionManager(Clone)"))
			Instantiate(Resources.Load("MissionManager"));
		
		Time.timeScale = 1;
		
		GlobalProgress.loading = false;
		
		Application.targetFrameRate = 60;
		
	}
}
