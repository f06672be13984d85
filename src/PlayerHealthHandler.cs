using System.Collections;
using UnityEngine;

/// <summary>
/// Controls the health of the player
/// </summary>
public class PlayerHealthHandler : HealthHandler
{
    /// <summary>
    /// A reference to the characterhandler
    /// </summary>
    private CharacterHandler charHandler;
    /// <summary>
    /// The gameobject with the health bar UI
    /// </summary>
	public GameObject healthBarContainer;
    /// <summary>
    /// The sprite for the healthbar
    /// </summary>
	public UISprite healthBarUI;
    /// <summary>
    /// An array of audio clips used whenever the player takes damage
    /// </summary>
    public AudioClip[] clipTakingDamage;
    /// <summary>
    /// An array of audio clips used whenever the player dies
    /// </summary>
    public AudioClip[] clipDying;

    /// <summary>
    /// The fill maps health into 0.15 to 0.85 of the sprite.
    /// </summary>
    private float minFillValue = 0.15f;
    private float maxFillValue = 0.70f;
    
    //A reference to the transform of the healthbar gameobject
    private Transform healthBarContainerTransform;

    private Vector3 healthBarContainerTransformIniRotation;
    /// <summary>
    /// A basic setup function to set out health
    /// </summary>
    protected override void Awake()
    {
        charHandler = GetComponent<CharacterHandler>();

        isPlayer = true;

        // Max health is the selected character's base health, plus level times that character's
        // multiplier, plus its modifier. It is assigned before base.Awake runs.
        maxHealth = DataStore.Instance.initialHealth[PlayerStats.selectedCharacter] + PlayerStats.playerLevel * DataStore.Instance.healthMultipliers[PlayerStats.selectedCharacter] + PlayerStats.healthModifier[PlayerStats.selectedCharacter];

        healthBarContainerTransform = healthBarContainer.transform;

        // A fixed world rotation, applied every Update so the bar ignores the hero's rotation.
        healthBarContainerTransformIniRotation = new Vector3(270, 180, 0);

        base.Awake();
    }
    /// <summary>
    /// Hides the healthbar and listens for potion use
    /// </summary>
    private void OnEnable()
    {
        healthBarContainer.SetActive(false);
        // Subscribed here and unsubscribed in OnDisable, so a disabled handler never drinks. The
        // pair must stay balanced.
        InputController.onPotionUse += DrinkPotion;
    }
    /// <summary>
    /// Setups this object for the players static reference
    /// </summary>
    private void Start()
    {
        PlayerStats.activeHealthHandlers.Add(this);
    }
    /// <summary>
    /// On this object's disable
    /// </summary>
    private void OnDisable()
    {
        InputController.onPotionUse -= DrinkPotion;
    }
    /// <summary>
    /// An update to allow the healthbar to always point downwards.
    /// </summary>
    public void Update()
    {
        if (healthBarContainer.activeSelf)
        {
            healthBarContainerTransform.eulerAngles = healthBarContainerTransformIniRotation;
        }
    }
    /// <summary>
    /// Drinks the potion.
    /// </summary>
    private void DrinkPotion()
    {
        // Heals maxHealth before variance; the result is clamped, so this is a full heal.
        HealDamage(maxHealth);
    }
    /// <summary>
    /// Heals the damage of the player.
    /// </summary>
    /// <param name="damage">Damage Healed.</param>
    /// <param name="criticalChance">Chance of critical.</param>
    /// <param name="criticalModifier">Critical modifier.</param>
    public void HealDamage(float damage, float criticalChance = 0.1f, float criticalModifier = 1.5f)
    {
        // A dead player cannot be healed.
        if (health <= 0)
        {
            return;
        }

        // Cancels any pending SetInvisible, so the hide timer restarts at 5 seconds.
        StopAllCoroutines();

        // Plus or minus 10%, then crit. Example: 100 becomes 90 to 110, or up to 165 on a 1.5x
        // crit.
        damage *= Random.Range(0.9f, 1.1f);

        bool isCrit = false;

        if (Random.Range(0f, 1f) < criticalChance)
        {
            isCrit = true;
            damage *= criticalModifier;
        }

        FloatingCombatGlobal.handler.CreateHealText(this.myTransform.position, damage, isCrit);

        if (health > 0)
        {
            health += damage;
            if (health >= maxHealth)
            {
                health = maxHealth;
            }

            ChangeHealth();

            StartCoroutine(SetInvisible(5));
        }

    }
    /// <summary>
    /// Does damage to the player.
    /// </summary>
    /// <param name="damage">Damage </param>
    /// <param name="stagger">If set to <c>true</c> stagger.</param>
    /// <param name="criticalChance">Critical chance.</param>
    /// <param name="criticalModifier">Critical modifier.</param>
    public override void TakeDamage(float damage, bool stagger = true, float criticalChance = 0.1f, float criticalModifier = 2)
    {
        StopAllCoroutines();

        damage *= Random.Range(0.9f, 1.1f);

        bool isCrit = false;

        if (Random.Range(0f, 1f) < criticalChance)
        {
            isCrit = true;
            damage *= criticalModifier;
        }

        // Floating text appears even when health is already zero. Health only changes while it is
        // above zero.
        FloatingCombatGlobal.handler.CreateText(this.myTransform.position, damage, isCrit, isPlayer);

        if (health > 0)
        {
            health -= damage;
            if (health <= 0)
            {
                // Clamped so the bar shows exactly minFillValue.
                health = 0;

                ChangeHealth();

                charHandler.KillingBlow();
                healthBarContainer.SetActive(false);
            }
            else
            {
                ChangeHealth();

                StartCoroutine(SetInvisible(5));
            }
        }
    }
    /// <summary>
    /// Changes the health
    /// </summary>
    private void ChangeHealth()
    {
        healthBarContainer.SetActive(true);

        // Example: 50 of 200 health gives 0.15 + 0.25 * 0.70 = 0.325.
        healthBarUI.fillAmount = minFillValue + ((health / maxHealth) * maxFillValue);
    }
    /// <summary>
    /// Sets the healthbar not visible after a certain set amount of seconds
    /// </summary>
    /// <returns>The invisible.</returns>
    /// <param name="waitTime">Wait time.</param>
    private IEnumerator SetInvisible(float waitTime)
    {
        if (healthBarContainer.activeSelf)
        {

            yield return new WaitForSeconds(waitTime);

            // At or below 25% health the bar stays visible, rechecked every 0.5 seconds.
            if ((health / maxHealth) > 0.25f)
            {
                healthBarContainer.SetActive(false);
            }
            else
            {
                StartCoroutine(SetInvisible(0.5f));
            }
        }
    }
}
