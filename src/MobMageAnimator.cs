/*
 * Plays the mage's two-part channelled attack for its state machine: a one-shot charge clip, then
 * a looping clip faded in once the state machine has been told to start the beam. PlayAttack runs
 * as a coroutine, StopAttack is called whenever the channel ends, and the two set and clear the
 * state machine's CharacterBusy flag.
 */
using UnityEngine;
using System.Collections;

public class MobMageAnimator : MobAnimator
{
	private MobMageStateMachine mageSM;
	
	protected AnimationState animAttackLoad;
	protected AnimationState animAttackLoop;
	
	protected string animNameAttackLoad = "attackLoad";
	protected string animNameAttackLoop = "attackLoop";
	
	protected override void Awake()
	{
		base.Awake();
		mageSM = GetComponent<MobMageStateMachine>();
		
		animationNames.Add('5',animNameAttackLoad);
		animationNames.Add('6',animNameAttackLoop);
		
		animAttackLoad = myAnimation[animNameAttackLoad];
		animAttackLoop = myAnimation[animNameAttackLoop];
		
		animAttackLoad.wrapMode = WrapMode.ClampForever;
		animAttackLoad.blendMode = AnimationBlendMode.Blend;
		animAttackLoad.layer = 3;
		
		animAttackLoop.wrapMode = WrapMode.Loop;
		animAttackLoop.blendMode = AnimationBlendMode.Blend;
		animAttackLoop.layer = 4;
	}
	
	public IEnumerator PlayAttack()
	{
		mageSM.CharacterBusy = true;
		myAnimation.Play(animNameAttackLoad);
		yield return new WaitForSeconds(animAttackLoad.length);
		mageSM.SpawnAttack();
		// Fades the loop in over a fifth of its length, e.g. 0.4 s for a 2 s loop; StopAttack
		// fades it out over the same span.
		myAnimation.Blend(animNameAttackLoop,1,animAttackLoop.length*0.2f);
		
	}
	public void StopAttack()
	{
		mageSM.CharacterBusy = false;
		mageSM.AttackAudioSources.StopAllClips();
		myAnimation.Stop(animNameAttackLoad);
		myAnimation.Blend(animNameAttackLoop,0,animAttackLoop.length*0.2f);
		StartCoroutine(mageSM.CharacterInAction(animAttackLoop.length*0.2f));
		
	}
}
