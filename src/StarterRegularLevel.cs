/*
 * Sets up a regular level. After StarterGame's reset, it spawns the selected character as the
 * player and the other two characters as NPC companions, each at the position and rotation of its
 * spawn transform. The EnemyHandlerNew on the same object is switched off, then turned back on two
 * seconds later with levelStarted set, so its OnEnable starts the wave only at that point.
 */
using UnityEngine;
using System.Collections;

public class StarterRegularLevel : StarterGame {
	
	public GameObject wyattPlayer;
	public GameObject wyattNPC;
	public GameObject dantePlayer;
	public GameObject danteNPC;
	public GameObject lylePlayer;
	public GameObject lyleNPC;
	
	public Transform playerSpawn;
	public Transform[] minionSpawn;
	
	private EnemyHandlerNew enemyHandler;
	
	private ObjectRecycler players;

    protected override void Awake()
    {
        base.Awake();

		// Values 0, 1 and 2 choose the player prefab; any other value spawns no party.
		switch (PlayerStats.selectedCharacter) {
		case 0:
			players = new ObjectRecycler();
			players.CreatePool(ObjectName.unitHolder, "Player", dantePlayer, 1);
			players.Spawn(playerSpawn.position, playerSpawn.rotation);
			
			players = new ObjectRecycler();
			players.CreatePool(ObjectName.unitHolder, "Player", lyleNPC, 1);
			// minionSpawn must hold at least two entries for the two companions.
			players.Spawn(minionSpawn[0].position, minionSpawn[0].rotation);
			
			players = new ObjectRecycler();
			players.CreatePool(ObjectName.unitHolder, "Player", wyattNPC, 1);
			players.Spawn(minionSpawn[1].position, minionSpawn[1].rotation);
			break;
			
		case 1:
			players = new ObjectRecycler();
			players.CreatePool(ObjectName.unitHolder, "Player", wyattPlayer, 1);
			players.Spawn(playerSpawn.position, playerSpawn.rotation);
			
			players = new ObjectRecycler();
			players.CreatePool(ObjectName.unitHolder, "Player", lyleNPC, 1);
			players.Spawn(minionSpawn[0].position, minionSpawn[0].rotation);
			
			players = new ObjectRecycler();
			players.CreatePool(ObjectName.unitHolder, "Player", danteNPC, 1);
			players.Spawn(minionSpawn[1].position, minionSpawn[1].rotation);
			break;
			
		case 2:
			players = new ObjectRecycler();
			players.CreatePool(ObjectName.unitHolder, "Player", lylePlayer, 1);
			players.Spawn(playerSpawn.position, playerSpawn.rotation);
			
			players = new ObjectRecycler();
			players.CreatePool(ObjectName.unitHolder, "Player", danteNPC, 1);
			players.Spawn(minionSpawn[0].position, minionSpawn[0].rotation);
			
			players = new ObjectRecycler();
			players.CreatePool(ObjectName.unitHolder, "Player", wyattNPC, 1);
			players.Spawn(minionSpawn[1].position, minionSpawn[1].rotation);
			break;
		}
		
		enemyHandler = GetComponent<EnemyHandlerNew>();
		// Disabled so that re-enabling it later runs OnEnable again, this time with levelStarted
		// true.
		enemyHandler.enabled = false;
		StartCoroutine(StartLevel());
	}
    
    private IEnumerator StartLevel()
    {
        yield return new WaitForSeconds(2);
		// levelStarted is set before enabled because OnEnable checks it when deciding whether to
		// start SpawnWave.
		enemyHandler.levelStarted = true;
        enemyHandler.enabled = true;
    }
}
