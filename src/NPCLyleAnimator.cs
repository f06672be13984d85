/*
 * Adds three cast clips on layer 3 to the basic NPC animator, though only the basic cast is played
 * here, at speed 2. PlayAutoAttack is a coroutine that marks the character busy for the clip
 * length, fires the first particle and fades the clip in. It spawns the fireball and fades the
 * clip out, all on fractions of the clip length.
 */
using UnityEngine;
using System.Collections;

public class NPCLyleAnimator : NPCBasicAnimator 
{
	private NPCLyleStateMachine lyleSM;

	protected AnimationState animBasicCast, animBashCast, animShowerCast;
	
	protected string animNameBasicCast = "basicCast";
	protected string animNameBashCast = "bashCast";
	protected string animNameShowerCast = "showerCast";
	
	protected override void Awake ()
	{	
		// Super awake
		base.Awake();

		lyleSM = GetComponent<NPCLyleStateMachine>();
		
		// Second add the hashtable of animation values and names
		animationNames.Add('4', animNameBasicCast);
		animationNames.Add('5', animNameBashCast);
		animationNames.Add('6', animNameShowerCast);
		
		// Assign animations
		animBasicCast = myAnimation[animNameBasicCast];
		animBashCast = myAnimation[animNameBashCast];
		animShowerCast = myAnimation[animNameShowerCast];
		
		// Initialize animations
		animBasicCast.wrapMode = WrapMode.Once;
		animBasicCast.blendMode = AnimationBlendMode.Blend;
		animBasicCast.layer = 3;
		animBasicCast.speed = 2f;
		
		animBashCast.wrapMode = WrapMode.Once;
		animBashCast.blendMode = AnimationBlendMode.Blend;
		animBashCast.layer = 3;
		
		animShowerCast.wrapMode = WrapMode.Once;
		animShowerCast.blendMode = AnimationBlendMode.Blend;
		animShowerCast.layer = 3;
	}

	public IEnumerator PlayAutoAttack ()
	{
		// AnimationState.length is the clip's own length and ignores the speed of 2, so every wait
		// here is measured against the clip's length.
		StartCoroutine(lyleSM.CharacterInAction(animBasicCast.length));
		lyleSM.particleController.ActivateParticle(animBasicCast.length, 0);
		myAnimation.Blend(animNameBasicCast, 1f, animBasicCast.length * 0.1f);
		// For a 1 s clip the fireball leaves at 0.1 s, the fade-out starts at 0.8 s and ends at 1
		// s.
		yield return new WaitForSeconds(animBasicCast.length * 0.1f);
		lyleSM.SpawnFireball ();
		yield return new WaitForSeconds(animBasicCast.length * 0.7f);
		myAnimation.Blend(animNameBasicCast, 0f, animBasicCast.length * 0.2f);
	}
}
