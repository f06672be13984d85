/*
 * Registers three casting clips on top of the base character animator. Each clip is mapped to a
 * one-character key in animationNames and set to play once, blend on layer 3 and mix only over
 * torsoTransform, so a cast plays on the upper body while the base layers keep driving the rest.
 */
using UnityEngine;

public class CharacterAnimatorLyle : CharacterAnimator {

	protected AnimationState animBasicCast, animBashCast, animShowerCast;
	protected string animNameBasicCast = "basicCast", animNameBashCast = "bashCast", animNameShowerCast = "showerCast";

	protected override void Start() {
		// The lines below read myAnimation, animationNames and torsoTransform, so the base setup
		// has to run first.
		base.Start();
		
		//Assign ke spesific animation
		animationNames.Add('b', animNameBasicCast);
		animationNames.Add('c', animNameBashCast);
		animationNames.Add('d', animNameShowerCast);

		//Animation settings
		animBasicCast = myAnimation[animNameBasicCast];
		animBashCast = myAnimation[animNameBashCast];
		animShowerCast = myAnimation[animNameShowerCast];
		
		animBasicCast.wrapMode = WrapMode.Clamp;
		animBasicCast.blendMode = AnimationBlendMode.Blend;
		animBasicCast.layer = 3;
		// Only the basic cast plays at double speed; the bash and shower casts keep the clip's own
		// speed.
		animBasicCast.speed = 2f;
		animBasicCast.AddMixingTransform(torsoTransform);
		
		animBashCast.wrapMode = WrapMode.Clamp;
		animBashCast.blendMode = AnimationBlendMode.Blend;
		animBashCast.layer = 3;
		animBashCast.AddMixingTransform(torsoTransform);
		
		animShowerCast.wrapMode = WrapMode.Clamp;
		animShowerCast.blendMode = AnimationBlendMode.Blend;
		animShowerCast.layer = 3;
		animShowerCast.AddMixingTransform(torsoTransform);
	}

}
