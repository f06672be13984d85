/*
 * Applies a one-shot area blast each time the pooled object is enabled. Every collider on the
 * enemy layers within radius is pushed away, damaged, and counted as a kill if its health falls to
 * zero, and the object turns itself off three seconds later. The owning skill writes damage,
 * radius and force before use.
 */
using System.Collections;
using UnityEngine;

public class FlamewaveProjectileBehaviour : MonoBehaviour
{
    [HideInInspector]
    public float damage;

    [HideInInspector]
    public float radius;

    [HideInInspector]
    public float force;
    public LayerMask layerEnemies;

    public ParticleSystem particles;

    GameObject myGameObject;
    Transform myTransform;

    void Awake()
    {
        myGameObject = gameObject;
	    myTransform = transform;
    }
    
    void OnEnable()
    {
        particles.Play(true);

        StartCoroutine(DisableTimed());

        // The blast happens at enable time only, so targets that enter the radius later are not
        // affected.
        Collider[] targets = Physics.OverlapSphere(myTransform.position, radius, layerEnemies);

        for (int i = 0; i < targets.Length; i++)
        {
            // The skill-use coroutine starts once per blast, and only if at least one target was
            // found.
            if(PlayerStats.selectedCharacter == (int)PlayerStats.CharacterName.LYLE && i == 0)
            {
                CoroutineManager.Instance.StartCoroutine(PlayerStats.LyleSkillUse());
            }
            targets[i].rigidbody.AddForce((targets[i].transform.position - myTransform.position).normalized * force, ForceMode.Impulse);
            HealthHandler targetHealthHandler = targets[i].GetComponent<HealthHandler>();
            targetHealthHandler.TakeDamage(damage);
            if(targetHealthHandler.Health <= 0)
            {
                GlobalStats.FlamewaveKill();
                GlobalStats.LyleKill();
            }
        }
    }

    IEnumerator DisableTimed()
	{
        yield return new WaitForSeconds(3);
        myGameObject.SetActive(false);
    }
}
