/*
 * Pooled hail launch projectile that, on each enable, grows from zero scale in 0.1 seconds, shoots
 * upward and deactivates after two seconds.
 */
using UnityEngine;

public class BossBountyHunterHailInitialProjectile : MissileProjectileTemplate 
{
	public Renderer myRenderer;	
	
	protected override void OnEnable()
	{
		base.OnEnable();
		myRenderer.transform.localScale = Vector3.zero;
		TweenScale.Begin(myRenderer.gameObject, 0.1f, Vector3.one);
		myRigidbody.AddForce(Vector3.up * 40f, ForceMode.VelocityChange);
		StartCoroutine(SetActiveTimed(2f));
	}
}
