/*
 * Picks a target for the boss by finding colliders on the "Players" layer within totalRange. It
 * hands one of them, chosen at random, to the boss state machine, or passes null when none are
 * found.
 */
using UnityEngine;

public class BossEnemyFinder : MonoBehaviour
{
	Transform				myTransform;
	BossStateMachine			bossSM;
	float					totalRange;
	LayerMask				layerPlayer;
	Collider[]		possibleEnemies;
	
	
	public BossStateMachine BossSM {
		set { bossSM = value; }
	}

	public float TotalRange {
		set { totalRange = value; }
	}
	
	
	void Awake ()
	{
		myTransform = transform;
		// NameToLayer gives a layer index, and shifting 1 by it builds the one-bit mask that
		// OverlapSphere filters by.
		layerPlayer = 1 << LayerMask.NameToLayer("Players");
	}

	public void FindEnemies ()
	{
		// BossSM and TotalRange must be set before this call; BossStateMachine.Awake sets both.
		possibleEnemies = Physics.OverlapSphere(myTransform.position, totalRange, layerPlayer);
		if (possibleEnemies.Length > 0)
			StartCoroutine(bossSM.AssignTarget(possibleEnemies[Random.Range(0, possibleEnemies.Length)].transform));
		else
			StartCoroutine(bossSM.AssignTarget(null));
	}
}
