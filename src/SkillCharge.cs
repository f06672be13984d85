using UnityEngine;
using System.Collections;

/// <summary>
/// A movement skill that charges the character in the direction that the character is facing
/// </summary>
public class SkillCharge : CharacterSkillTemplate
{
    /// <summary>
    /// The different audio sources that are used by this skill
    /// </summary>
    private AudioSource[] audioSources;

    /// <summary>
    /// The rigidbody of the character using the skill
    /// </summary>
    private Rigidbody myRigidbody;

    /// <summary>
    /// All trail renderer instances found in every object this skill has
    /// </summary>
    private NewTimedTrailRenderer[] timedRenderer;
    /// <summary>
    /// The neutral position of the character
    /// </summary>
    private Vector3 initialPosition;
    /// <summary>
    /// The position of the character when the skill is finsished
    /// </summary>
    private Vector3 targetPosition;
    /// <summary>
    /// The direction the skill will move this character
    /// </summary>
    private Vector3 targetDirection;
    /// <summary>
    /// The delta velocity needed to start the force used by the skill
    /// </summary>
    private Vector3 deltaVelocity;
    /// <summary>
    /// The original mass of the rigidbody using this skill
    /// </summary>
    private float originalMass;
    /// <summary>
    /// The original velcoty of the rigidbody using this skill
    /// </summary>
    private Vector3 originalVelocity;

    /// <summary>
    /// The object that attaches to the player when using the skill
    /// </summary>
    private GameObject chargeObject;
    /// <summary>
    /// The renderer of the object attached to the player when using the skill
    /// </summary>
    private Renderer chargeRenderer;
    /// <summary>
    /// A color object used to update the color of the object attached to the player when using the skill
    /// </summary>
    private Color chargeColor;
    /// <summary>
    /// Sets the ID, calls the awake function of inherited classes and sets the variables neeeded for this skill.
    /// </summary>
    protected override void Awake()
    {
        // id is assigned before base.Awake runs.
        this.id = "Charge";
        base.Awake();

        timedRenderer = GetComponentsInChildren<NewTimedTrailRenderer>();

        myRigidbody = rigidbody;

        // Captured once at Awake and restored after every charge.
        originalMass = myRigidbody.mass;

        chargeColor = new Color(1, 0.6f, 0, 0.5f);
        
        // Created once, parented to the character and hidden, then reused on each cast.
        chargeObject = (GameObject)Instantiate(spellPrefab[0], skillHandler.MyTransformPos, skillHandler.MyTransform.rotation);
        chargeRenderer = chargeObject.GetComponentInChildren<Renderer>();

        chargeObject.transform.parent = skillHandler.MyTransform;

        chargeObject.SetActive(false);

        audioSources = AudioSourceExtension.AttachAudioSources(audioSources, audioClip, skillHandler.MyTransform);

        (audioSources[0].gameObject).AddComponent<SFXListener>();
    }
    /// <summary>
    /// Casts the spell and its sound
    /// </summary>
    /// <returns>The cast.</returns>
    /// <param name="position">The position in the world that the skill is being cast towards.</param>
    public override IEnumerator SpellCast(Vector3 position)
    {
        // When another skill holds the lock or this skill is cooling down, the coroutine ends
        // without effect.
        if (!skillHandler.SkillLocked && !onCooldown)
        {
            AudioSourceExtension.PlayClip(audioSources);

            skillHandler.SkillLocked = true;
            for (int i = 0; i < timedRenderer.Length; i++)
            {
                timedRenderer[i].emit = true;

            }
            // The cooldown starts when the dash begins, not when it ends.
            StartCoroutine(FinishCooldown(cooldown, false));

            myAnimation.Blend(animationName, 1f, 0.1f);
            // The mover is disabled so its forces do not fight the dash velocity.
            skillHandler.CharMover.enabled = false;

            originalVelocity = myRigidbody.velocity;

            RigidbodyConstraints tempConstraints = myRigidbody.constraints;

            myRigidbody.freezeRotation = true;
            // Zero drag keeps the dash speed constant.
            myRigidbody.drag = 0;
            // Huge mass makes collisions barely deflect the dash. VelocityChange ignores mass, so
            // the dash still reaches speed.
            myRigidbody.mass = 100000000;
            myRigidbody.AddForce((skillHandler.PlaceholderFrontDirectionPos - skillHandler.MyTransformPos).normalized * speed, ForceMode.VelocityChange);

            chargeColor.a = 1;
            chargeRenderer.material.SetColor("_TintColor", chargeColor);

            chargeObject.SetActive(true);

            // Alpha fades from 1 to 0 over timePerTick. Example: 0.5 seconds in total gives alpha
            // 0.5 after 0.25 seconds.
            float duration = timePerTick;

            while (duration > 0)
            {
                duration -= Time.deltaTime;

                chargeColor.a = (duration / timePerTick);
                chargeRenderer.material.SetColor("_TintColor", chargeColor);

                // One iteration per rendered frame.
                yield return new WaitForEndOfFrame();
            }

            myRigidbody.mass = originalMass;
            myRigidbody.freezeRotation = false;
            // Applied after freezeRotation because freezeRotation changes constraints.
            myRigidbody.constraints = tempConstraints;

            chargeObject.SetActive(false);

            skillHandler.CharMover.enabled = true;

            // Restores the velocity from before the dash, so the dash momentum does not carry on.
            myRigidbody.velocity = originalVelocity;

            myAnimation.Blend(animationName, 0, 0.1f);

            for (int i = 0; i < timedRenderer.Length; i++)
            {
                timedRenderer[i].emit = false;

            }

            skillHandler.SkillLocked = false;

        }
    }
}
