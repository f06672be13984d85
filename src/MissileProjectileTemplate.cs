/*
 * Base for projectiles: subclasses override the empty Awake, OnEnable, collision, trigger and
 * Destruction hooks and read the public launch values that a spawner fills in. SetActiveTimed
 * switches the projectile off after a delay.
 */
using UnityEngine;
using System.Collections;

public class MissileProjectileTemplate : MonoBehaviour {

	/// <summary>
	/// Hidden from the Inspector because the owning state machine sets these per instance in code,
	/// as the baby dragon does for each pooled fireball.
	/// </summary>
	[HideInInspector] public float damage;
	[HideInInspector] public float speed;
	[HideInInspector] public Vector3 direction;
	[HideInInspector] public float force;
	[HideInInspector] public float range;
	[HideInInspector] public float radius;

	protected Transform myTransform;
	protected Rigidbody myRigidbody;
	protected Collider myCollider;
	protected GameObject myGameObject;

	//-------------------------------------------------------------------------------
	protected virtual void Awake()
	{
		// Subclasses call base.Awake first, so these cached references are ready in their own
		// Awake.
		myTransform = transform;
		myRigidbody = rigidbody;
		myCollider = collider;
		myGameObject = gameObject;
	}
	
	//-------------------------------------------------------------------------------
	protected virtual void OnEnable()
	{
	
	}
	
	//-------------------------------------------------------------------------------
	protected virtual void OnCollisionEnter(Collision col)
	{
	
	}

	//-------------------------------------------------------------------------------	
	protected virtual void OnTriggerEnter(Collider col)
	{
		
	}
	
	//-------------------------------------------------------------------------------
	protected virtual void Destruction()
	{
		
	}
	
	//-------------------------------------------------------------------------------
	protected IEnumerator SetActiveTimed(float waitTime)
	{
		// Deactivation is the only effect here. The fireball's Destruction resets velocity,
		// collider and particles before starting this.
		yield return new WaitForSeconds(waitTime);
		myGameObject.SetActive(false);
	}
}
