/*
 * Sets up a boss level. After StarterGame's shared reset, it spawns the selected character as the
 * player and the other two characters as NPC companions, then activates the boss in Start. Each
 * character gets its own ObjectRecycler pool of one, and the players field keeps only the last
 * pool created. Awake runs before Start, so the party is in place before the boss object becomes
 * active.
 */
using UnityEngine;

public class StarterBossLevel : StarterGame {
	
	public GameObject bossGameObject;
	
	public GameObject wyattPlayer;
	public GameObject wyattNPC;
	public GameObject dantePlayer;
	public GameObject danteNPC;
	public GameObject lylePlayer;
	public GameObject lyleNPC;
	
	public Transform playerSpawn;
	public Transform[] minionSpawn;
	
	private ObjectRecycler players;

	protected override void Awake () {
		base.Awake();

		// selectedCharacter 0, 1 or 2 picks the player prefab; any other value spawns no party at
		// all.
		switch (PlayerStats.selectedCharacter) {
		case 0:
			players = new ObjectRecycler();
			players.CreatePool(ObjectName.unitHolder, "Player", dantePlayer, 1);
			// All three characters spawn with identity rotation, ignoring the rotations of the
			// spawn transforms.
			players.Spawn(playerSpawn.position, Quaternion.identity);
			
			players = new ObjectRecycler();
			players.CreatePool(ObjectName.unitHolder, "Player", lyleNPC, 1);
			// minionSpawn must hold at least two entries; indexes 0 and 1 take the two companions.
			players.Spawn(minionSpawn[0].position, Quaternion.identity);
			
			players = new ObjectRecycler();
			players.CreatePool(ObjectName.unitHolder, "Player", wyattNPC, 1);
			players.Spawn(minionSpawn[1].position, Quaternion.identity);
			break;
			
		case 1:
			players = new ObjectRecycler();
			players.CreatePool(ObjectName.unitHolder, "Player", wyattPlayer, 1);
			players.Spawn(playerSpawn.position, Quaternion.identity);
			
			players = new ObjectRecycler();
			players.CreatePool(ObjectName.unitHolder, "Player", lyleNPC, 1);
			players.Spawn(minionSpawn[0].position, Quaternion.identity);
			
			players = new ObjectRecycler();
			players.CreatePool(ObjectName.unitHolder, "Player", danteNPC, 1);
			players.Spawn(minionSpawn[1].position, Quaternion.identity);
			break;
			
		case 2:
			players = new ObjectRecycler();
			players.CreatePool(ObjectName.unitHolder, "Player", lylePlayer, 1);
			players.Spawn(playerSpawn.position, Quaternion.identity);
			
			players = new ObjectRecycler();
			players.CreatePool(ObjectName.unitHolder, "Player", danteNPC, 1);
			players.Spawn(minionSpawn[0].position, Quaternion.identity);
			
			players = new ObjectRecycler();
			players.CreatePool(ObjectName.unitHolder, "Player", wyattNPC, 1);
			players.Spawn(minionSpawn[1].position, Quaternion.identity);
			break;
		}
	}

	void Start () {
		// Activated in Start so the boss appears only after the party has spawned in Awake.
		bossGameObject.SetActive(true);
	}

}
