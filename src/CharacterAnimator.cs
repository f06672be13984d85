using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// This class controls the basic animation states for moving around the 3rd person character.
/// All character controllers inherit from this class, to animate movement they wont have to rewrite animation logic.
/// However should a character need a special form of animation controller such as custom clip count, or mixing of clips 
/// that can be done by overriding the controller associated with the character.
/// </summary>
public class CharacterAnimator : MonoBehaviour
{
    /// <summary>
    /// Map of all animation names relative to this character
    /// </summary>
    protected Dictionary<char, string> animationNames;

    /// <summary>
    /// References to movement controller.
    /// Used to determine when the character is moving
    /// </summary>
    private CharacterMover charMover;

    /// <summary>
    /// A reference to the characters torso transform. 
    /// Because the animations apply to all bones in the hierarchy this is used to form a filter on which bones the clip effects.
    /// </summary>
    protected Transform torsoTransform;

    /// <summary>
    /// The character's attached animation component.
    /// </summary>
    protected Animation myAnimation;

    /// <summary>
    /// Used to determine if animations should be slower due to a slow effect being applied
    /// </summary>
    private StatusHandler statusHandler;

    /// <summary>
    /// Animation State for idle animation
    /// </summary>
    protected AnimationState animIdle;
    /// <summary>
    /// Animation State for running (forward) animation
    /// </summary>
    protected AnimationState animRunning;
    /// <summary>
    /// Animation State for running (backwards) animation
    /// </summary>
    protected AnimationState animRunningBackwards;
    /// <summary>
    /// Animation State for strafe right animation
    /// </summary>
    protected AnimationState animStrafeRight;
    /// <summary>
    /// Animation State for strafe left animation
    /// </summary>
    protected AnimationState animStrafeLeft;
    /// <summary>
    /// Animation State for walking (forward) animation
    /// </summary>
    protected AnimationState animWalking;
    /// <summary>
    /// Animation State for walking (backwards) animation
    /// </summary>
    protected AnimationState animWalkingBackwards;
    /// <summary>
    /// Animation State for walkins strafe right animation
    /// </summary>
    protected AnimationState animWalkingStrafeRight;
    /// <summary>
    /// Animation State for walkins strafe left animation
    /// </summary>
    protected AnimationState animWalkingStrafeLeft;
    /// <summary>
    /// Animation State for dying animation
    /// </summary>
    protected AnimationState animDying;
    /// <summary>
    /// Animation State for cheering animation.
    /// This is only used during trigger boss cinematics
    /// </summary>
    protected AnimationState animCheeringLoop;

    /// <summary>
    /// Animation Strings
    /// </summary>
    protected string animNameIdle = "idle";
    protected string animNameRunning = "running";
    protected string animNameRunningBackwards = "runningBackwards";
    protected string animNameStrafeRight = "strafeRight";
    protected string animNameStrafeLeft = "strafeLeft";
    protected string animNameWalking = "walking";
    protected string animNameWalkingBackwards = "walkingBackwards";
    protected string animNameWalkingStrafeRight = "walkingStrafeRight";
    protected string animNameWalkingStrafeLeft = "walkingStrafeLeft";
    protected string animNameDying = "dying";
    protected string animNameCheeringLoop = "cheeringLoop";
    /// <summary>
    /// Sets the CharMover Variable in this class
    /// </summary>
    /// <value>The chracter's movement controller</value>
    public CharacterMover CharMover
    {
        set { charMover = value; }
    }
    /// <summary>
    /// Sets the TorsoTransform.
    /// </summary>
    /// <value>The character's torso transform</value>
    public Transform TorsoTransform
    {
        set { torsoTransform = value; }
    }
    /// <summary>
    /// When the object is created grab the status handler, main animation component and setup default animations.
    /// </summary>
    protected virtual void Start()
    {
        statusHandler = GetComponent<StatusHandler>();
        myAnimation = GetComponentInChildren<Animation>();

        //Setup animation name map
        animationNames = new Dictionary<char, string>();
        animationNames.Add('0', animNameIdle);
        animationNames.Add('1', animNameRunning);
        animationNames.Add('2', animNameRunningBackwards);
        animationNames.Add('3', animNameStrafeRight);
        animationNames.Add('4', animNameStrafeLeft);
        animationNames.Add('5', animNameWalking);
        animationNames.Add('6', animNameWalkingBackwards);
        animationNames.Add('7', animNameWalkingStrafeRight);
        animationNames.Add('8', animNameWalkingStrafeLeft);
        animationNames.Add('9', animNameDying);
        animationNames.Add('a', animNameCheeringLoop);

        //Set animations directly to class variable
        animIdle = myAnimation[animNameIdle];
        animRunning = myAnimation[animNameRunning];
        animRunningBackwards = myAnimation[animNameRunningBackwards];
        animStrafeRight = myAnimation[animNameStrafeRight];
        animStrafeLeft = myAnimation[animNameStrafeLeft];
        animWalking = myAnimation[animNameWalking];
        animWalkingBackwards = myAnimation[animNameWalkingBackwards];
        animWalkingStrafeRight = myAnimation[animNameWalkingStrafeRight];
        animWalkingStrafeLeft = myAnimation[animNameWalkingStrafeLeft];
        animDying = myAnimation[animNameDying];
        animCheeringLoop = myAnimation[animNameCheeringLoop];

        //Set animation wrapmode and set layer depending on priority
        animIdle.wrapMode = WrapMode.Loop;                  //Loop
        animIdle.blendMode = AnimationBlendMode.Blend;
        
        animRunning.wrapMode = WrapMode.Loop;               //Loop
        animRunning.blendMode = AnimationBlendMode.Blend;
        // Running plays faster than authored; the walking clips keep normal speed.
        animRunning.speed = 2.5f;

        animRunningBackwards.wrapMode = WrapMode.Loop;                  //Loop
        animRunningBackwards.blendMode = AnimationBlendMode.Blend;
        animRunningBackwards.speed = 2f;
       
        animStrafeRight.wrapMode = WrapMode.Loop;                   //Loop
        animStrafeRight.blendMode = AnimationBlendMode.Blend;
        animStrafeRight.speed = 2f;

        animStrafeLeft.wrapMode = WrapMode.Loop;                    //Loop
        animStrafeLeft.blendMode = AnimationBlendMode.Blend;
        animStrafeLeft.speed = 2f;

        animWalking.wrapMode = WrapMode.Loop;               //Loop
        animWalking.blendMode = AnimationBlendMode.Blend;

        animWalkingBackwards.wrapMode = WrapMode.Loop;              //Loop
        animWalkingBackwards.blendMode = AnimationBlendMode.Blend;

        animWalkingStrafeRight.wrapMode = WrapMode.Loop;                //Loop
        animWalkingStrafeRight.blendMode = AnimationBlendMode.Blend;

        animWalkingStrafeLeft.wrapMode = WrapMode.Loop;
        animWalkingStrafeLeft.blendMode = AnimationBlendMode.Blend;

        // Layer 10 sits above the skill layers 3 to 6, so death and cheering override everything.
        animDying.wrapMode = WrapMode.ClampForever;    //Play Once
        animDying.blendMode = AnimationBlendMode.Blend;    //Full Body
        animDying.layer = 10;                   //Highest Priority

        animCheeringLoop.wrapMode = WrapMode.Loop;         //Loop
        animCheeringLoop.blendMode = AnimationBlendMode.Blend;
        animCheeringLoop.layer = 10;              //Highest Priority
    }
    /// <summary>
    /// A method that updates the animations based on the character's velocity and related variables
    /// This gets attached to the main character only.
    /// </summary>
    private void Update()
    {

            if (charMover.Moving)
            {
                // Above 0.5 picks the running clips; 0.5 or less picks the walking clips.
                if (statusHandler.slowIntensity > 0.5f)
                {
                    // 0 forward, 1 right, 2 backward, 3 left. Any other value starts no fade, so
                    // the current clip keeps playing.
                    switch (charMover.FacingDirection)
                    {
                        case 0: myAnimation.CrossFade(animNameRunning, 0.3f, PlayMode.StopSameLayer);
                            break;
                        case 1: myAnimation.CrossFade(animNameStrafeRight, 0.3f, PlayMode.StopSameLayer);
                            break;
                        case 2: myAnimation.CrossFade(animNameRunningBackwards, 0.3f, PlayMode.StopSameLayer);
                            break;
                        case 3: myAnimation.CrossFade(animNameStrafeLeft, 0.3f, PlayMode.StopSameLayer);
                            break;
                    }
                }
                else
                {
                    switch (charMover.FacingDirection)
                    {
                        case 0: myAnimation.CrossFade(animNameWalking, 0.3f, PlayMode.StopSameLayer);
                            break;
                        case 1: myAnimation.CrossFade(animNameWalkingStrafeRight, 0.3f, PlayMode.StopSameLayer);
                            break;
                        case 2: myAnimation.CrossFade(animNameWalkingBackwards, 0.3f, PlayMode.StopSameLayer);
                            break;
                        case 3: myAnimation.CrossFade(animNameWalkingStrafeLeft, 0.3f, PlayMode.StopSameLayer);
                            break;
                    }
                }


            }
            else
            {
                // Idle fades in over 0.1 seconds, faster than the 0.3 seconds used for movement.
                myAnimation.CrossFade(animNameIdle, 0.1f, PlayMode.StopSameLayer);
            }
    }
    #region Play Animations
    /// <summary>
    /// Plays the "Death" animation through the character's animation component
    /// </summary>
    public void PlayDeath()
    {
        // A zero fade with StopAll cuts every other clip at once, including skill layers.
        myAnimation.CrossFade(animNameDying, 0f, PlayMode.StopAll);
    }
    /// <summary>
    /// Plays the "Cheer" animation through the character's animation component
    /// </summary>
    public void PlayCheering()
    {
        myAnimation.CrossFade(animNameCheeringLoop, 0.1f, PlayMode.StopAll);
        // Stops spin so the character holds still during the cinematic.
        rigidbody.angularVelocity = Vector3.zero;
    }
    #endregion
}
