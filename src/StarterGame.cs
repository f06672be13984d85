/*
 * Resets shared state at the start of each gameplay scene. It frees unused assets, creates the
 * manager prefabs if they are missing, restores the time scale and frame rate, and zeroes the
 * GlobalProgress counters and the PlayerStats lists.
 */
using UnityEngine;

public class StarterGame : MonoBehaviour {

	protected virtual void Awake () {
		Resources.UnloadUnusedAssets();
		System.GC.Collect();

		// Instantiate adds a "(Clone)" suffix to the name, so this finds a copy created by an
		// earlier scene and avoids duplicates.
		if (!GameObject.Find("SoundHandler(Clone)"))
			Instantiate(Resources.Load("SoundHandler"));

		if (!GameObject.Find("DataStore(Clone)"))
			Instantiate(Resources.Load("DataStore"));
		
		if (!GameObject.Find("MissionManager(Clone)"))
			Instantiate(Resources.Load("MissionManager"));
		
		Time.timeScale = 1;
		
		GlobalProgress.loading = false;
		
		Application.targetFrameRate = 60;
		
		GlobalProgress.monstersAlive = 0;
		GlobalProgress.monstersKilled = 0;
		
		GlobalProgress.xpToReceive = 0;
		GlobalProgress.goldToReceive = 0;
		
		// EnemyHandlerNew stops spawning while monstersAlive is at this cap.
		GlobalProgress.monstersLimit = 10;
		
		GlobalProgress.levelFinished = false;
		
		PlayerStats.activeCharacters = new System.Collections.Generic.List<GameObject>();
		PlayerStats.activeHealthHandlers = new System.Collections.Generic.List<HealthHandler>();
		
		Shader.WarmupAllShaders();
	}

}
