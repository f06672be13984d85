/*
 * Adds three shooting clips to the base character animator, keyed 'b', 'c' and 'd' in
 * animationNames. Each clip plays once, blends on layer 3 and is limited to torsoTransform, so
 * shooting plays over the upper body without replacing the walking pose.
 */
using UnityEngine;

public class CharacterAnimatorWyatt : CharacterAnimator {

	protected AnimationState animShootingLight, animShootingHeavy, animShootingMine;
	protected string animNameShootingLight = "shootingLight", animNameShootingHeavy = "shootingHeavy", animNameShootingMine = "shootingMine";

	protected override void Start() {
		// The lines below read myAnimation, animationNames and torsoTransform, so base.Start runs
		// before them.
		base.Start();

		//Assign ke spesific animation
		animationNames.Add('b', animNameShootingLight);
		animationNames.Add('c', animNameShootingHeavy);
		animationNames.Add('d', animNameShootingMine);

		//Animation settings
		animShootingLight = myAnimation[animNameShootingLight];
		animShootingHeavy = myAnimation[animNameShootingHeavy];
		animShootingMine = myAnimation[animNameShootingMine];

		// Clamp plays the clip once and stops it instead of looping.
		animShootingLight.wrapMode = WrapMode.Clamp;
		animShootingLight.blendMode = AnimationBlendMode.Blend;
		animShootingLight.layer = 3;
		// Only the light shot runs at double speed.
		animShootingLight.speed = 2f;
		animShootingLight.AddMixingTransform(torsoTransform);

		animShootingHeavy.wrapMode = WrapMode.Clamp;
		animShootingHeavy.blendMode = AnimationBlendMode.Blend;
		animShootingHeavy.layer = 3;
		animShootingHeavy.AddMixingTransform(torsoTransform);

		animShootingMine.wrapMode = WrapMode.Clamp;
		animShootingMine.blendMode = AnimationBlendMode.Blend;
		animShootingMine.layer = 3;
		animShootingMine.AddMixingTransform(torsoTransform);
	}

}
