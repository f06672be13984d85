/*
 * Adds three shooting clips on layer 3 to the basic NPC animator, though only the light shot is
 * played, at speed 2. PlayAutoAttack marks the character busy for the clip length, fades the clip
 * in over 10% of its length, and holds it until 80%. It then fades it out over the last 10%.
 */
using UnityEngine;
using System.Collections;

public class NPCWyattAnimator : NPCBasicAnimator 
{

	private NPCWyattStateMachine wyattSM;
	
	protected AnimationState animShootingLight, animShootingHeavy, animShootingMine;
	
	protected string animNameShootingLight = "shootingLight";
	protected string animNameShootingHeavy = "shootingHeavy";
	protected string animNameShootingMine = "shootingMine";
	
	protected override void Awake ()
	{
		base.Awake();
		
		wyattSM = GetComponent<NPCWyattStateMachine>();
		
		// Second add the hashtable of animation values and names
		animationNames.Add('4', animNameShootingLight);
		animationNames.Add('5', animNameShootingHeavy);
		animationNames.Add('6', animNameShootingMine);
		
		// Assign animations
		animShootingLight = myAnimation[animNameShootingLight];
		animShootingHeavy = myAnimation[animNameShootingHeavy];
		animShootingMine = myAnimation[animNameShootingMine];
		
		// Initialize animations
		animShootingLight.wrapMode = WrapMode.Once;
		animShootingLight.blendMode = AnimationBlendMode.Blend;
		animShootingLight.layer = 3;
		animShootingLight.speed = 2f;
		
		animShootingHeavy.wrapMode = WrapMode.Once;
		animShootingHeavy.blendMode = AnimationBlendMode.Blend;
		animShootingHeavy.layer = 3;
		
		animShootingMine.wrapMode = WrapMode.Once;
		animShootingMine.blendMode = AnimationBlendMode.Blend;
		animShootingMine.layer = 3;
	}
	
	public IEnumerator PlayAutoAttack ()
	{
		// The in-action coroutine comes from the Wyatt state machine but runs on this component.
		StartCoroutine(wyattSM.CharacterInAction(animShootingLight.length));
		myAnimation.Blend(animNameShootingLight, 1f, animShootingLight.length * 0.1f);
		// Length ignores the speed of 2: with a 1 s clip, the fade-out starts at 0.8 s even though
		// the clip reaches its end at 0.5 s.
		yield return new WaitForSeconds(animShootingLight.length * 0.8f);
		myAnimation.Blend(animNameShootingLight, 0f, animShootingLight.length * 0.1f);
	}
}
