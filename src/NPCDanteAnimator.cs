/*
 * Adds three slash clips to the basic NPC animator, each played once on its own layer from 3 to 5.
 * Awake also works out a cooldown per slash from clip length and speed. PlayAutoAttack blends in
 * the slash chosen by the index and starts three coroutines from the Dante state machine on this
 * component: delayed damage, an in-action period of that slash's cooldown, and a window in which
 * the weapon trail is shown.
 */
using UnityEngine;

public class NPCDanteAnimator : NPCBasicAnimator
{
	private NPCDanteStateMachine danteSM;
	
	protected AnimationState animSlash01, animSlash02, animSlash03;
	
	protected string animNameSlash01 = "slash";
	protected string animNameSlash02 = "slash02";
	protected string animNameSlash03 = "slash03";
	
	private float cooldown01, cooldown02, cooldown03;
	
	protected override void Awake ()
	{	
		// Super awake
		base.Awake();
		
		danteSM = GetComponent<NPCDanteStateMachine>();
		
		// Second add the hashtable of animation values and names
		animationNames.Add('4', animNameSlash01);
		animationNames.Add('5', animNameSlash02);
		animationNames.Add('6', animNameSlash03);
		
		// Assign animations
		animSlash01 = myAnimation[animNameSlash01];
		animSlash02 = myAnimation[animNameSlash02];
		animSlash03 = myAnimation[animNameSlash03];
		
		// Initialize animations
		animSlash01.wrapMode = WrapMode.Once;
		animSlash01.blendMode = AnimationBlendMode.Blend;
		animSlash01.layer = 3;
		
		animSlash02.wrapMode = WrapMode.Once;
		animSlash02.blendMode = AnimationBlendMode.Blend;
		animSlash02.layer = 4;
		
		
		animSlash03.wrapMode = WrapMode.Once;
		animSlash03.blendMode = AnimationBlendMode.Blend;
		animSlash03.layer = 5;
		
		// Finally initialize cooldowns
		cooldown01 = myAnimation[animNameSlash01].length * 0.65f * (1/myAnimation[animNameSlash01].speed);
		cooldown02 = myAnimation[animNameSlash02].length * (1/myAnimation[animNameSlash02].speed);
		cooldown03 = myAnimation[animNameSlash03].length * 1.76f * (1/myAnimation[animNameSlash03].speed);
	}

	public void PlayAutoAttack (int attackIndex)
	{
		// Indexes other than 0, 1 and 2 play nothing.
		switch (attackIndex) 
		{
		case 0:
			myAnimation.Blend(animNameSlash01, 1f, 0.1f);
			// The damage dealer spawns 0.2 s after the slash starts, whatever the slash.
			StartCoroutine(danteSM.DealDamage(0.2f));
			StartCoroutine(danteSM.CharacterInAction(cooldown01));
			// The trail turns on at 20% of the clip and stays on for a further 35%: for a 1 s
			// clip, from 0.2 s to 0.55 s.
			StartCoroutine(danteSM.ActivateTrail(myAnimation[animNameSlash01].length * 0.2f, myAnimation[animNameSlash01].length * 0.35f));
			break;
		case 1:
			myAnimation.Blend(animNameSlash02, 1f, 0.1f);
			StartCoroutine(danteSM.DealDamage(0.2f));
			StartCoroutine(danteSM.CharacterInAction(cooldown02));
			StartCoroutine(danteSM.ActivateTrail(0f, myAnimation[animNameSlash02].length * 0.85f));
			break;
		case 2:
			myAnimation.Blend(animNameSlash03, 1f, 0.1f);
			StartCoroutine(danteSM.DealDamage(0.2f));
			StartCoroutine(danteSM.CharacterInAction(cooldown03));
			StartCoroutine(danteSM.ActivateTrail(myAnimation[animNameSlash01].length * 0.3f, myAnimation[animNameSlash02].length * 0.56f));
			break;
		}
	}
}
