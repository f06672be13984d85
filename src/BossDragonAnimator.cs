/*
 * Configures the dragon's attack and flight clips and plays them as timed coroutines that the
 * caller must start. Each attack fades its clip in and waits set fractions of the clip length. At
 * those points it switches the preparation particles, plays audio and calls the matching spawn
 * method on BossDragonStateMachine, then fades out. Flight chains the taunt, take-off and loop
 * clips and hands off to FlyUp. PlayFalling and PlayLanding cover the return, and landing reports
 * back through a callback.
 */
using System.Collections;
using UnityEngine;

public class BossDragonAnimator : BossAnimator
{
	private BossDragonStateMachine dragonSM;
	protected AnimationState animAttackTaunt;
	protected AnimationState animAttackFlamethrower;
	protected AnimationState animAttackStomp;
	protected AnimationState animAttackBite;
	protected AnimationState animAttackFlightLoad;
	protected AnimationState animAttackFlightLoop;
	protected AnimationState animAttackFlightLanding;
	protected AnimationState animFalling;
	protected string animNameAttackTaunt = "attackTaunt";
	protected string animNameAttackFlamethrower = "attackFlamethrower";
	protected string animNameAttackStomp = "attackStomp";
	protected string animNameAttackBite = "attackBite";
	protected string animNameAttackFlightLoad = "attackFlightLoad";
	protected string animNameAttackFlightLoop = "attackFlightLoop";
	protected string animNameAttackFlightLanding = "attackFlightLanding";
	protected string animNameFalling = "falling";

	protected override void Awake()
	{
		base.Awake();
		dragonSM = GetComponent<BossDragonStateMachine>();
		animAttackTaunt = myAnimation[animNameAttackTaunt];
		animAttackFlamethrower = myAnimation[animNameAttackFlamethrower];
		animAttackStomp = myAnimation[animNameAttackStomp];
		animAttackBite = myAnimation[animNameAttackBite];
		animAttackFlightLoad = myAnimation[animNameAttackFlightLoad];
		animAttackFlightLoop = myAnimation[animNameAttackFlightLoop];
		animAttackFlightLanding = myAnimation[animNameAttackFlightLanding];
		// States are looked up by name, so each clip name must exist on the Animation component.
		animFalling = myAnimation[animNameFalling];
		animAttackTaunt.wrapMode = WrapMode.Once;
		animAttackTaunt.blendMode = AnimationBlendMode.Blend;
		// Layers rise through the flight sequence: attacks and taunt on 3, take-off 4, loop 5,
		// falling 6, landing 7. In Unity's Animation system each later stage therefore outranks
		// the earlier ones while it is blended in.
		animAttackTaunt.layer = 3;
		animAttackFlamethrower.wrapMode = WrapMode.Once;
		animAttackFlamethrower.blendMode = AnimationBlendMode.Blend;
		animAttackFlamethrower.layer = 3;
		animAttackStomp.wrapMode = WrapMode.Once;
		animAttackStomp.blendMode = AnimationBlendMode.Blend;
		animAttackStomp.layer = 3;
		animAttackBite.wrapMode = WrapMode.Once;
		animAttackBite.blendMode = AnimationBlendMode.Blend;
		animAttackBite.layer = 3;
		animAttackFlightLoad.wrapMode = WrapMode.Once;
		animAttackFlightLoad.blendMode = AnimationBlendMode.Blend;
		animAttackFlightLoad.layer = 4;
		animAttackFlightLoop.wrapMode = WrapMode.Loop;
		animAttackFlightLoop.blendMode = AnimationBlendMode.Blend;
		animAttackFlightLoop.layer = 5;
		animFalling.wrapMode = WrapMode.Loop;
		animFalling.blendMode = AnimationBlendMode.Blend;
		animFalling.layer = 6;
		animAttackFlightLanding.wrapMode = WrapMode.Once;
		animAttackFlightLanding.blendMode = AnimationBlendMode.Blend;
		animAttackFlightLanding.layer = 7;
	}

	public IEnumerator PlayAttackFlamethrower()
	{
		// CharacterInAction gets the full clip length. As fractions of that length: fade in over
		// 20%, particles on at 38%, flames spawned at 55%, particles off at 75%, and fade out from
		// 80% to 100%.
		StartCoroutine(dragonSM.CharacterInAction(animAttackFlamethrower.length));
		myAnimation.Blend(animNameAttackFlamethrower, 1f, animAttackFlamethrower.length * 0.2f);
		yield return new WaitForSeconds(animAttackFlamethrower.length * 0.38f);
		int i = 0;
		while (i < dragonSM.attackFlamethrowerPreparationParticles.Length)
		{
			dragonSM.attackFlamethrowerPreparationParticles[i].enableEmission = true;
			i++;
		}
		yield return new WaitForSeconds(animAttackFlamethrower.length * 0.17f);
		dragonSM.AttackFlamethrowerAudioSources.PlayClip();
		dragonSM.SpawnAttackFlamethrower();
		yield return new WaitForSeconds(animAttackFlamethrower.length * 0.2f);
		int j = 0;
		while (j < dragonSM.attackFlamethrowerPreparationParticles.Length)
		{
			dragonSM.attackFlamethrowerPreparationParticles[j].enableEmission = false;
			j++;
		}
		yield return new WaitForSeconds(animAttackFlamethrower.length * 0.05f);
		myAnimation.Blend(animNameAttackFlamethrower, 0f, animAttackFlamethrower.length * 0.2f);
	}

	public IEnumerator PlayAttackBite()
	{
		StartCoroutine(dragonSM.CharacterInAction(animAttackBite.length));
		myAnimation.Blend(animNameAttackBite, 1f, animAttackBite.length * 0.1f);
		// Swoosh and particles come at 36%, the bite spawns at 58%, particles go off at 73%, and
		// the fade out runs from 80% to 100%; this reuses the flamethrower preparation particles.
		yield return new WaitForSeconds(animAttackBite.length * 0.36f);
		dragonSM.AttackBiteSwooshAS.PlayClip();
		int i = 0;
		while (i < dragonSM.attackFlamethrowerPreparationParticles.Length)
		{
			dragonSM.attackFlamethrowerPreparationParticles[i].enableEmission = true;
			i++;
		}
		yield return new WaitForSeconds(animAttackBite.length * 0.22f);
		dragonSM.AttackBiteAS.PlayClip();
		dragonSM.SpawnAttackBite();
		yield return new WaitForSeconds(animAttackBite.length * 0.15f);
		int j = 0;
		while (j < dragonSM.attackFlamethrowerPreparationParticles.Length)
		{
			dragonSM.attackFlamethrowerPreparationParticles[j].enableEmission = false;
			j++;
		}
		yield return new WaitForSeconds(animAttackBite.length * 0.07f);
		myAnimation.Blend(animNameAttackBite, 0f, animAttackBite.length * 0.2f);
	}

	public IEnumerator PlayAttackStomp()
	{
		StartCoroutine(dragonSM.CharacterInAction(animAttackStomp.length));
		myAnimation.Blend(animNameAttackStomp, 1f, animAttackStomp.length * 0.1f);
		// Stomp spawns at 51% of the clip; the fade out starts at 80%, so it ends with the clip.
		yield return new WaitForSeconds(animAttackStomp.length * 0.51f);
		dragonSM.AttackStompAS.PlayClip();
		dragonSM.SpawnAttackStomp();
		yield return new WaitForSeconds(animAttackStomp.length * 0.29f);
		myAnimation.Blend(animNameAttackStomp, 0f, animAttackStomp.length * 0.2f);
	}

	public IEnumerator PlayFlight()
	{
		myAnimation.Blend(animNameAttackTaunt, 1f, animAttackTaunt.length * 0.1f);
		// Roar at 21% of the taunt, particles on at 29% and off at 90%, then take-off starts; the
		// taunt weight is not faded here.
		yield return new WaitForSeconds(animAttackTaunt.length * 0.21f);
		dragonSM.ClipDragonRoarAS.PlayClip();
		yield return new WaitForSeconds(animAttackTaunt.length * 0.08f);
		int i = 0;
		while (i < dragonSM.attackFlamethrowerPreparationParticles.Length)
		{
			dragonSM.attackFlamethrowerPreparationParticles[i].enableEmission = true;
			i++;
		}
		yield return new WaitForSeconds(animAttackTaunt.length * 0.61f);
		int j = 0;
		while (j < dragonSM.attackFlamethrowerPreparationParticles.Length)
		{
			dragonSM.attackFlamethrowerPreparationParticles[j].enableEmission = false;
			j++;
		}
		myAnimation.Blend(animNameAttackFlightLoad, 1f, animAttackFlightLoad.length * 0.1f);
		yield return new WaitForSeconds(animAttackFlightLoad.length * 0.8f);
		dragonSM.ClipDragonFlightAS.PlayClip();
		// Loop fades in over 10% of the take-off length, starting at 80% of it, so the blend
		// completes as take-off ends.
		myAnimation.Blend(animNameAttackFlightLoop, 1f, animAttackFlightLoad.length * 0.1f);
		StartCoroutine(dragonSM.FlyUp());
	}

	public void PlayFalling()
	{
		dragonSM.ClipDragonFlightAS.StopAllClips();
		// Zero fade time snaps falling to full weight at once.
		myAnimation.Blend(animNameFalling, 1f, 0f);
	}

	public IEnumerator PlayLanding(System.Action onComplete)
	{
		myAnimation.Blend(animNameAttackFlightLoop, 0f, 0f);
		myAnimation.Blend(animNameFalling, 0f, 0f);
		// Loop and falling are cut to zero instantly, so landing is the only flight clip left
		// playing.
		myAnimation.Blend(animNameAttackFlightLanding, 1f, 0f);
		yield return new WaitForSeconds(animAttackFlightLanding.length * 0.8f);
		myAnimation.Blend(animNameAttackFlightLanding, 0f, animAttackFlightLanding.length * 0.2f);
		// An extra second follows the fade before onComplete, which is invoked directly and so
		// must not be null.
		yield return new WaitForSeconds(1f);
		onComplete();
	}
}
