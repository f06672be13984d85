using UnityEngine;

/// <summary>
/// The handler of the Character. 
/// This handles the initial setups such as what character to spawn and the movement variables
/// </summary>
public class CharacterHandler : MonoBehaviour
{
    /// <summary>
    /// The movement speed of the character
    /// </summary>
    public float movementSpeed;

    /// <summary>
    /// The shadow of the character
    /// </summary>
    public GameObject shadow;
    /// <summary>
    /// The transform that changes in size to emulate a rise and fall in the ground; giving the illusion of movement
    /// </summary>
    public Transform movingTransform;
    /// <summary>
    /// The collider of the skill
    /// </summary>
    public GameObject damageCollider;

    /// <summary>
    /// The transform for the torso of the character
    /// </summary>
    public Transform torsoTransform;
    /// <summary>
    /// Transform for the front of the damage area
    /// </summary>
    public Transform placeholderDamageFront;
    /// <summary>
    /// transform for the ground front position of the damage area
    /// </summary>
    public Transform placeholderDamageFrontGround;
    /// <summary>
    /// Transform for the area in front of the spell casting hand
    /// </summary>
    public Transform placeholderSpellHand;
    /// <summary>
    /// Transform for an area at the front of the character
    /// </summary>
    public Transform placeholderFrontDirection;
    /// <summary>
    /// The main hand transform
    /// </summary>
    public Transform mainHandTransform;
    /// <summary>
    /// The off hand transform
    /// </summary>
    public Transform offHandTransform;

   
    /// <summary>
    /// The static variable used whenever this component needs to be accessed
    /// </summary>
    private static CharacterHandler instance;

    /// <summary>
    /// The transform attached to this gameobject
    /// </summary>
    private Transform myTransform;
    /// <summary>
    /// The rigidbody attached to this gameobject
    /// </summary>
    private Rigidbody myRigidbody;
    /// <summary>
    /// The animation attached to this gameobject
    /// </summary>
    private Animation myAnimation;
    /// <summary>
    /// A reference to this gameobject
    /// </summary>
    private GameObject myGameObject;
    /// <summary>
    /// The charactermover component attached to this object
    /// </summary>
    private CharacterMover charMover;
    /// <summary>
    /// The characteranimator component attached to this object
    /// </summary>
    private CharacterAnimator charAnimator;
    /// <summary>
    /// The characterskillhandler component attached to this object
    /// </summary>
    private CharacterSkillHandler skillHandler;
    /// <summary>
    /// The characterstatushandler component attached to this object
    /// </summary>
    private CharacterStatusHandler statusHandler;

    /// <summary>
    /// The direction the character is moving in
    /// </summary>
    private Vector3 moveDirection;

    /// <summary>
    /// This gives a static reference to the component, so that other components can access whenever.
    /// This is a singleton and adds one instance per scene.
    /// </summary>
    /// <value>The instance.</value>
    public static CharacterHandler Instance
    {
        get { return instance; }
    }
    /// <summary>
    /// A setup function used for calling this component and attach other instances
    /// </summary>
    private void Awake()
    {
        // Last Awake wins. NPC Start methods read this, so it must be set before they run.
        instance = this;

        myTransform = transform;
        myRigidbody = rigidbody;
        myAnimation = GetComponentInChildren<Animation>();

        statusHandler = GetComponent<CharacterStatusHandler>();

        // Needs a camera tagged MainCamera that carries CameraSmoothFollow.
        Camera.main.GetComponent<CameraSmoothFollow>().TargetTransform = transform;

        myGameObject = gameObject;
        // Added at runtime. AddComponent runs Awake immediately but Start later, so the values
        // assigned below are in place before each component's Start.
        myGameObject.AddComponent<CharacterMover>();
        
        charMover = GetComponent<CharacterMover>();

        //Changes the animation controller depending on the character
        switch(PlayerStats.selectedCharacter)
        {
            case 0: myGameObject.AddComponent<CharacterAnimatorDante>();
                break;
            case 1: myGameObject.AddComponent<CharacterAnimatorWyatt>();
                break;
            case 2: myGameObject.AddComponent<CharacterAnimatorLyle>();
                break;
        }
        // Finds whichever CharacterAnimator subclass was added above.
        charAnimator = GetComponent<CharacterAnimator>();

        myGameObject.AddComponent<CharacterSkillHandler>();
        skillHandler = GetComponent<CharacterSkillHandler>();

        //Assign different values to the different instances added
        //CharMover


        charMover.MovementSpeed = movementSpeed;
        // The mover gets every reference here because it was added at runtime with no serialized
        // fields.
        charMover.Shadow = shadow;
        charMover.MyTransform = myTransform;
        charMover.MyRigidbody = myRigidbody;
        charMover.StatusHandlerComp = statusHandler;
        charMover.FacingTransform = torsoTransform;
        charMover.MovingTransform = movingTransform;

        //CharAnimator
        charAnimator.CharMover = charMover;
        charAnimator.TorsoTransform = torsoTransform;

        //CharSkill
        skillHandler.MyTransform = myTransform;
        skillHandler.MyAnimation = myAnimation;
        skillHandler.MyFacing = torsoTransform;
        skillHandler.StatusHandlerComp = statusHandler;
        skillHandler.CharMover = charMover;
        skillHandler.DamageCollider = damageCollider;
        skillHandler.PlaceholderDamageFront = placeholderDamageFront;
        skillHandler.PlaceholderDamageFrontGround = placeholderDamageFrontGround;
        skillHandler.PlaceholderSpellHand = placeholderSpellHand;
        skillHandler.PlaceholderFrontDirection = placeholderFrontDirection;
    }
    /// <summary>
    /// Adds this gameobject to the list of playable characters
    /// </summary>
    private void Start()
    {
        PlayerStats.activeCharacters.Add(this.gameObject);
    }

    /// <summary>
    /// Wehn this characters health reaches 0
    /// </summary>
    public void KillingBlow()
    {
        // Destroying the mover and skill handler stops further movement and casting. Destroy takes
        // effect at the end of the frame.
        charAnimator.PlayDeath();
        Destroy(charMover);
        Destroy(skillHandler);

      
        myGameObject.layer = 16;

        // Stops any remaining spin of the body.
        myRigidbody.angularVelocity = Vector3.zero;

        LFHandler.Instance.FinishLevel(false);
    }
}
