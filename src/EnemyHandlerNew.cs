/*
 * Spawns a level's enemies over time and ends the level once all of them are dead. Awake sizes the
 * wave from PlayerStats.playerLevel, fills a MultiObjectRecycler with randomly chosen enemy types,
 * collects spawn points and creates an EnemySpawnChecker that can report back through CanSpawn.
 * Each enable with levelStarted set runs SpawnWave, which probes a random free point, spawns there
 * if still allowed, locks the point for five seconds and waits a shrinking delay. Update refreshes
 * the kill counter text whenever the kill count changes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EnemyHandlerNew : MonoBehaviour {
	
	public int minEnemies;
	public GameObject respawnAreas;
    public GameObject[] possibleEnemyTypes;

	private Transform[] spawnPoints;
    private bool[] usedSpawn;
    [HideInInspector]
    public bool levelStarted; // when looking at map, level doesnt start

	private float maxTimeBetweenEnemies;
	private float minTimeBetweenEnemies;
    private float timeBetweenEnemies;

	private float totalEnemies;
	private int lastMonstersKilled;

	public GameObject spawnCheckerPrefab;
	private EnemySpawnChecker spawnChecker;
	private bool canSpawn;

    public bool CanSpawn
    {
        set
        {
            canSpawn = value;
        }
    }

	private MultiObjectRecycler enemiesPool;

	private LayerMask layerEnemiesPlayer;

	void Awake () {
		// Example at level 2 with minEnemies 5: Random.Range(2 * 1.5 = 3, CeilToInt(5) = 5) adds 3
		// to 5, so the total rounds to 8 to 10.
		totalEnemies = Mathf.RoundToInt(minEnemies + Random.Range(Mathf.CeilToInt(PlayerStats.playerLevel) * 1.5f, Mathf.CeilToInt(PlayerStats.playerLevel * 2.5f)));
		
        maxTimeBetweenEnemies = 4;
		// Falls linearly from 2.5 s at level 0 to 0.5 s at level 10 and above; level 4 gives 0.5 +
		// 2 * 0.6 = 1.7 s.
		minTimeBetweenEnemies = 0.5f + 2f * (1 - Mathf.Clamp01(PlayerStats.playerLevel / 10f));
		timeBetweenEnemies = maxTimeBetweenEnemies;

        // Level 0 allows only the first type, and each whole level adds one more, capped at the
        // array length.
        int maxEnemyTypes = 1 + Mathf.FloorToInt(PlayerStats.playerLevel);
        if (maxEnemyTypes > possibleEnemyTypes.Length)
            maxEnemyTypes = possibleEnemyTypes.Length;
        
        enemiesPool = new MultiObjectRecycler();
        enemiesPool.CreatePool(ObjectName.unitHolder, "Enemies", Mathf.RoundToInt(totalEnemies));
        for (int i = 0; i < totalEnemies; i++) {
            enemiesPool.AddObject(possibleEnemyTypes[Random.Range(0, maxEnemyTypes)]);
        }

        List<Transform> monsterSpawnList = new List<Transform>();
        // Children of respawnAreas become the spawn points.
        foreach (Transform spawn in respawnAreas.transform) {
            if (spawn != respawnAreas.transform) {
                monsterSpawnList.Add(spawn);
            }
        }
        spawnPoints = new Transform[monsterSpawnList.Count];
        for (byte i = 0; i < spawnPoints.Length; i++) {
            spawnPoints[i] = monsterSpawnList[i];
        }
        
        usedSpawn = new bool[spawnPoints.Length];
        for (byte j = 0; j < usedSpawn.Length; j++) {
            usedSpawn[j] = false;
        }

        GameObject spawnChecker = (GameObject)Instantiate(spawnCheckerPrefab);
        this.spawnChecker = spawnChecker.GetComponent<EnemySpawnChecker>();
        // The checker gets this handler so it can set CanSpawn after probing a point.
        this.spawnChecker.enemyHandler = this;

        canSpawn = true;
	}
	
    void OnEnable()
    {
        if (levelStarted)
        {
            StartCoroutine(SpawnWave(0));
            InterfaceManager.Instance.enemiesCounter.text = GlobalProgress.monstersKilled.ToString() + " / " + totalEnemies.ToString();
        }
    }

	/// <summary>
	/// Each pass of the for loop tries to place one enemy, and every path that does not spawn
	/// decrements i so the pass repeats. The loop therefore advances only on an actual spawn, until
	/// totalEnemies have spawned or the level finishes.
	/// </summary>
	private IEnumerator SpawnWave (float waitTime) {
		if (!GlobalProgress.levelFinished) {
			yield return new WaitForSeconds(waitTime);

            for (int i = 0; i < totalEnemies; i++)
            {
				int spawnIndex = Random.Range(0, spawnPoints.Length);
				if (GlobalProgress.monstersAlive < GlobalProgress.monstersLimit) {
					if (!usedSpawn[spawnIndex]) {
						if (!GlobalProgress.levelFinished) {
							// The checker is moved to the point before it is activated, so it
							// probes that point.
							CheckSpawn(spawnIndex);
							// Gives the checker 0.2 s; if canSpawn is set false through CanSpawn
							// during that time, this point is skipped.
							yield return new WaitForSeconds(0.2f);
							if (canSpawn) {
								usedSpawn[spawnIndex] = true;
								
								StartCoroutine(FinishCooldownSpawn(spawnIndex));
								
								enemiesPool.Spawn(spawnPoints[spawnIndex].position, Quaternion.Euler(0f, Random.Range(90f, 270f), 0f));
                                
                                // Delay shrinks from max toward min as spawns progress. With 10
                                // enemies and min 1 s: i = 0 gives 1 + 1.0 * 3 = 4 s, and i = 9
                                // gives 1 + 0.1 * 3 = 1.3 s.
                                timeBetweenEnemies = minTimeBetweenEnemies + ((totalEnemies - i) / totalEnemies) * (maxTimeBetweenEnemies - minTimeBetweenEnemies);
								yield return new WaitForSeconds(timeBetweenEnemies);
								
							}
							else{
								// The blocked point is reset for later probes but still locked for
								// five seconds, so a retry that picks it again waits a second
								// instead.
								canSpawn = true;
								usedSpawn[spawnIndex] = true;
								StartCoroutine(FinishCooldownSpawn(spawnIndex));
								
								i--;
							}
						}
						else {
							// Pushes i past the wave size so the loop ends once the level has
							// finished.
							i = 9999;
						}
					}
					else {
						yield return new WaitForSeconds(1f);
						
						i--;
					}
				}
				else {
					yield return new WaitForSeconds(1f);
					
					i--;
				}
			}
			
			// Verifica se todos os inimigos ali em cima foram mortos:
			while (GlobalProgress.monstersAlive > 0) {
				yield return new WaitForSeconds(1f);
			}
			
			// Reached only after every enemy of the wave has spawned and monstersAlive has dropped
			// to zero.
			LFHandler.Instance.FinishLevel(true);
			yield return new WaitForSeconds(5);
        }
    }

	private void CheckSpawn (int spawnIndex) {
		spawnChecker.transform.position = spawnPoints[spawnIndex].position;
		spawnChecker.gameObject.SetActive(true);
	}
	
	void Update() {
		// Comparing against the last seen count rewrites the text only when kills change.
		if (lastMonstersKilled != GlobalProgress.monstersKilled) {
			InterfaceManager.Instance.enemiesCounter.text = GlobalProgress.monstersKilled.ToString() + " / " + totalEnemies.ToString();
			
			lastMonstersKilled = GlobalProgress.monstersKilled;
		}
	}

	private IEnumerator FinishCooldownSpawn (int index) {
		// Keeps further spawns off this point for five seconds.
		yield return new WaitForSeconds(5f);
		usedSpawn[index] = false;
	}

}
