/*
 * Base for menu character animators. Awake looks up three named clips on the first Animation found
 * in the children and sets their playback. Idle and menu idle loop, while cheering plays once on
 * layer 5 so it overrides lower-layer clips while it runs. Derived classes read animMenuIdle in
 * OnEnable, which relies on this setup.
 */
using UnityEngine;

public class GenericMenuCharacterAnimator : MonoBehaviour
{
	protected Animation myAnimation;
	protected AnimationState animIdle;
	protected AnimationState animCheeringLoop;
	protected AnimationState animMenuIdle;
	protected string animNameIdle = "idle";
	protected string animNameCheeringLoop = "cheeringLoop";
	protected string animNameMenuIdle = "menuIdle";

	protected virtual void Awake ()
	{
		// Animations setup
		myAnimation = GetComponentInChildren<Animation>();
		animIdle = myAnimation[animNameIdle];
		animCheeringLoop = myAnimation[animNameCheeringLoop];
		animMenuIdle = myAnimation[animNameMenuIdle];
		
		animIdle.wrapMode = WrapMode.Loop;
		animIdle.blendMode = AnimationBlendMode.Blend;
		
		animCheeringLoop.wrapMode = WrapMode.Once;
		animCheeringLoop.blendMode = AnimationBlendMode.Blend;
		animCheeringLoop.layer = 5;
		
		animMenuIdle.wrapMode = WrapMode.Loop;
		animMenuIdle.blendMode = AnimationBlendMode.Blend;
	}
}
