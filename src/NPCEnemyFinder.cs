/*
 * Picks a random enemy or boss inside totalRange and passes its transform to the state machine's
 * AssignTarget, or passes null when none is found; BasicSM and TotalRange must be set before
 * FindEnemies runs.
 */
using UnityEngine;

public class NPCEnemyFinder : MonoBehaviour 
{
	Transform myTransform;
	
	NPCBasicStateMachine basicSM;
	float totalRange;
	
	public NPCBasicStateMachine BasicSM
	{
		set
		{
			basicSM = value;
		}
	}
	
	public float TotalRange
	{
		set { totalRange = value; }
	}

	LayerMask layerEnemyBoss;
	
	void Awake()
	{
		myTransform = transform;
		
		// The mask holds both the Enemy and Boss layers, so OverlapSphere returns colliders on
		// only those two.
		layerEnemyBoss = (1 << LayerMask.NameToLayer("Enemy")) | (1 << LayerMask.NameToLayer("Boss"));
	}
	
	Collider[] possibleEnemies;
	public void FindEnemies()
	{
		possibleEnemies = Physics.OverlapSphere (myTransform.position, totalRange, layerEnemyBoss);
		
		if(possibleEnemies.Length > 0)
		{
			// The AssignTarget coroutine runs on this component, not on the state machine.
			StartCoroutine(basicSM.AssignTarget(possibleEnemies[Random.Range(0, possibleEnemies.Length)].transform));
		}
		else
		{
			StartCoroutine(basicSM.AssignTarget(null));
		}
	}
}
