/*
 * Drives an NPC's legacy Animation component. Awake finds the basic state machine, maps the keys
 * '0' to '3' to clip names and configures the idle, running, dying and cheering clips. Each frame,
 * Update cross-fades to running or idle according to the state machine's Moving flag. Dying (layer
 * 10) and cheering (layer 9) sit above the attack layers 3 to 5 used by subclasses, so they win
 * when clips blend.
 */
using UnityEngine;
using System.Collections.Generic;

public class NPCBasicAnimator : MonoBehaviour
{
	/// <summary>
	/// Subclasses add the keys '4' to '6'. Dictionary.Add throws on a key that is already present,
	/// so every new key must be unused.
	/// </summary>
	protected Dictionary<char, string> animationNames;
	
	private NPCBasicStateMachine basicSM;
	
	protected AnimationState animIdle, animRunning, animDying, animCheeringLoop;
	
	protected string animNameIdle = "idle";
	protected string animNameRunning = "running";
	protected string animNameDying = "dying";
	protected string animNameCheeringLoop = "cheeringLoop";
	
	public Animation myAnimation;
	
	protected virtual void Awake ()
	{
		basicSM = GetComponent<NPCBasicStateMachine>();
		
		// First add the hashtable of animation values and names
		animationNames = new Dictionary<char, string>();
		animationNames.Add('0', animNameIdle);
		animationNames.Add('1', animNameRunning);
		animationNames.Add('2', animNameDying);
		animationNames.Add('3', animNameCheeringLoop);
		
		// Assign animations
		animIdle = myAnimation[animNameIdle];
		animRunning = myAnimation[animNameRunning];
		animDying = myAnimation[animNameDying];
		animCheeringLoop = myAnimation[animNameCheeringLoop];
		
		// Initialize animations
		animIdle.wrapMode = WrapMode.Loop;
		animIdle.blendMode = AnimationBlendMode.Blend;
		
		animRunning.wrapMode = WrapMode.Loop;
		animRunning.blendMode = AnimationBlendMode.Blend;
		// Speed 2 plays the running loop twice as fast as authored.
		animRunning.speed = 2f;
		
		// ClampForever holds the last frame, so the body stays in its death pose.
		animDying.wrapMode = WrapMode.ClampForever;
		animDying.blendMode = AnimationBlendMode.Blend;
		animDying.layer = 10;
		
		animCheeringLoop.wrapMode = WrapMode.Loop;
		animCheeringLoop.blendMode = AnimationBlendMode.Blend;
		animCheeringLoop.layer = 9;
	}
	
	void Update ()
	{
		if(basicSM.Moving)
		{
			myAnimation.CrossFade(animNameRunning, 0.3f);
		}
		else
		{
			myAnimation.CrossFade(animNameIdle, 0.1f);
		}
	}
	
	public void PlayDeath()
	{
		// A fade time of zero with StopAll switches at once and stops every other clip, including
		// attack layers.
		myAnimation.CrossFade(animNameDying, 0f, PlayMode.StopAll);
	}
	
	public void PlayCheering()
	{
		basicSM.dead = true;
		myAnimation.CrossFade(animNameCheeringLoop, 0.1f);
		// This needs a Rigidbody on the object; zeroing the spin stops it turning while it cheers.
		rigidbody.angularVelocity = Vector3.zero;
	}
}
