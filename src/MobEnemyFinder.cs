/*
 * Picks a random player within the search radius for the owning MobStateMachine, which supplies
 * itself and the radius in its Awake. An empty search passes null to AssignTarget, which waits and
 * searches again.
 */
using UnityEngine;

public class MobEnemyFinder : MonoBehaviour {
	
	private Transform myTransform;
	private MobStateMachine mobSM;
	private float totalRange;
	
	private LayerMask layerPlayer;
	private Collider[] possibleEnemies;
	
	public MobStateMachine MobSM { set{ mobSM = value; } }
	public float TotalRange { set {totalRange = value; } }
	
	//-------------------------------------------------------------------------------
	void Awake()
	{
		myTransform = transform;
		// OverlapSphere expects a bit mask rather than a layer number, so this mask selects the
		// "Players" layer only.
		layerPlayer = 1 << LayerMask.NameToLayer("Players");
	}

	public void FindEnemies()
	{
		possibleEnemies = Physics.OverlapSphere(myTransform.position, totalRange, layerPlayer);
		
		if(possibleEnemies.Length > 0)
			StartCoroutine(mobSM.AssignTarget(possibleEnemies[Random.Range(0, possibleEnemies.Length)].transform));
		else
			StartCoroutine(mobSM.AssignTarget(null));
	}
}
