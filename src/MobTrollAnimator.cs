using UnityEngine;
using System.Collections;
/// <summary>
/// Troll animator: light and heavy swings with the weapon trail switched on only around the hit
/// frame.
/// </summary>
public class MobTrollAnimator : MobAnimator
{
	private MobTrollStateMachine trollSM;
	
	protected AnimationState animAttackLight;
	protected AnimationState animAttackHeavy;
	
	protected string animNameAttackLight = "attackLight";
	protected string animNameAttackHeavy = "attackHeavy";
	
	protected override void Awake()
	{
		//awake from base
		base.Awake();
		
		//attach the the necessary data
		trollSM = GetComponent<MobTrollStateMachine>();
		
		//change animation names
		animationNames.Add('5',animNameAttackLight);
		animationNames.Add('6',animNameAttackHeavy);
		// change speed of running
		animRunning.speed = 2.0f;
		//get animation state
		animAttackLight = myAnimation[animNameAttackLight];
		animAttackHeavy = myAnimation[animNameAttackHeavy];
		
		//set animation state
		animAttackLight.wrapMode = WrapMode.Once;
		animAttackLight.blendMode = AnimationBlendMode.Blend;
		animAttackLight.layer = 3;
		//set animation
		animAttackHeavy.wrapMode = WrapMode.Once;
		animAttackHeavy.blendMode = AnimationBlendMode.Blend;
		animAttackHeavy.layer = 3;
		
	}
	public IEnumerator PlayAttackLight()
	{
		StartCoroutine(trollSM.CharacterInAction(animAttackLight.length));
		
		myAnimation.Play(animNameAttackLight);
		//get in the making of a strike		
		yield return new WaitForSeconds(animAttackLight.length * 0.26f);
		//emit the whoosh
		trollSM.TTrailRenderer.emit = true;
		trollSM.SwooshEffectAS.PlayClip();
		// wait for hitframes
		yield return new WaitForSeconds(animAttackLight.length * 0.08f);
		//hit frames
		trollSM.AttackLightEffectAS.PlayClip();
		trollSM.SpawnAttackLight();
		//deplete time
		yield return new WaitForSeconds(animAttackLight.length * 0.26f);
		//disable trailer after hit frames
		trollSM.TTrailRenderer.emit = false;
		// get back into position to run
		yield return new WaitForSeconds(animAttackLight.length * 0.20f);
		myAnimation.Blend(animNameAttackLight,0,animAttackLight.length*0.2f);
	}
	
	public IEnumerator PlayAttackHeavy()
	{
			StartCoroutine(trollSM.CharacterInAction(animAttackHeavy.length));
		
			myAnimation.Play(animNameAttackHeavy);
			// The wind-up and trail start use the light clip's length while the rest uses the
			// heavy clip, so changing either clip shifts the hit timing.
			yield return new WaitForSeconds(animAttackLight.length*0.33f);
			trollSM.TTrailRenderer.emit = true;
			trollSM.SwooshEffectAS.PlayClip();
			yield return new WaitForSeconds(animAttackLight.length*0.13f);
			trollSM.AttackHeavyEffectAS.PlayClip();
			trollSM.SpawnAttackHeavy();
			yield return new WaitForSeconds(animAttackHeavy.length*0.1f);
			trollSM.TTrailRenderer.emit = false;
			yield return new WaitForSeconds(animAttackHeavy.length*0.24f);
			myAnimation.Blend(animNameAttackHeavy,0,animAttackHeavy.length*0.2f);
	}
	
	
}
