using UnityEngine;

/// <summary>
/// This class holds all animation data for Dantes Character Controller.
/// As such it holds all animation clips and sets them into place on start.
/// </summary>
public class CharacterAnimatorDante : CharacterAnimator
{
    /// <summary>
    /// Animation States for the skill animations
    /// </summary>
    protected AnimationState animSlash;
    protected AnimationState animSlash02;
    protected AnimationState animSlash03;
    protected AnimationState animEarthquake;
    protected AnimationState animCharge;
    protected AnimationState animBladestorm;

    /// <summary>
    /// Skill Animation Strings
    /// </summary>
    protected string animNameSlash = "slash";
    protected string animNameSlash02 = "slash02";
    protected string animNameSlash03 = "slash03";
    protected string animNameEarthquake = "earthquake";
    protected string animNameCharge = "charge";
    protected string animNameBladestorm = "bladestorm";

    /// <summary>
    /// Holds all animation clips and sets them into place on start
    /// </summary>
    protected override void Start()
    {
        // Must run first. base.Start creates animationNames and finds myAnimation, which the lines
        // below use.
        base.Start();

        //Setup Animation Name Map
        animationNames.Add('b', animNameSlash);
        // Keys continue after the base map's '0' to 'a'. A duplicate key would throw.
        animationNames.Add('c', animNameSlash02);
        animationNames.Add('d', animNameSlash03);
        animationNames.Add('e', animNameEarthquake);
        animationNames.Add('f', animNameCharge);
        animationNames.Add('g', animNameBladestorm);

        //Assign Clip directly to class variable
        animSlash = myAnimation[animNameSlash];
        animSlash02 = myAnimation[animNameSlash02];
        animSlash03 = myAnimation[animNameSlash03];
        animEarthquake = myAnimation[animNameEarthquake];
        animCharge = myAnimation[animNameCharge];
        animBladestorm = myAnimation[animNameBladestorm];

        // A negative speed plays the walking-backwards clip in reverse.
        animWalkingBackwards.speed = -1f;

        //Set Animation wrap modes and playmodes
        animSlash.wrapMode = WrapMode.ClampForever;  //Play Once
        animSlash.blendMode = AnimationBlendMode.Blend;
        animSlash.layer = 3;
        // Limits the clip to the torso and its children, so the legs keep the locomotion clip.
        animSlash.AddMixingTransform(torsoTransform);

        animSlash02.wrapMode = WrapMode.ClampForever;
        animSlash02.blendMode = AnimationBlendMode.Blend;
        animSlash02.layer = 4;
        animSlash02.AddMixingTransform(torsoTransform);

        animSlash03.wrapMode = WrapMode.ClampForever;
        animSlash03.blendMode = AnimationBlendMode.Blend;
        animSlash03.layer = 5;
        animSlash03.AddMixingTransform(torsoTransform);

        animEarthquake.wrapMode = WrapMode.Once;   //Play once
        animEarthquake.blendMode = AnimationBlendMode.Blend;
        animEarthquake.layer = 6;
        animEarthquake.AddMixingTransform(torsoTransform);

        // No mixing transform, so charge and bladestorm drive the whole body on layer 6.
        animCharge.wrapMode = WrapMode.Loop;
        animCharge.blendMode = AnimationBlendMode.Blend;
        animCharge.layer = 6;
        animCharge.speed = 5f;

        animBladestorm.wrapMode = WrapMode.Loop;
        animBladestorm.blendMode = AnimationBlendMode.Blend;
        animBladestorm.layer = 6;
        animBladestorm.speed = 4f;
    }
}
