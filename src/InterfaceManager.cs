/*
 * Drives the in-game HUD. Awake registers the singleton, sizes skillInfo to the skill buttons and
 * subscribes to skill-use and potion events; OnDestroy unsubscribes. Start and UpdateFillAmount
 * lock skill buttons until the character's skill usage meets each requirement. AssignCooldowns
 * runs one endless CooldownHandler coroutine per filled skill slot, which shrinks and greys the
 * button while its cooldown runs. TweenOut slides the HUD groups off-screen and then hides both
 * panels.
 */
using UnityEngine;
using System.Collections;

public class InterfaceManager : MonoBehaviour
{
	// Tweening variables
	public float tweenTime;
	public GameObject gamePanel;
	public GameObject pausePanel;
	public GameObject[] bottomCenter;
	public GameObject[] topCenter;
	public GameObject[] rightCenter;

	public GameObject[] skillButtons;
	public SkillHUDInfo[] skillInfo;
	public GameObject[] skillHighlights;
	private float skillButtonsMinScale;

	public UISprite[] skillLockers;
	public UISprite[] skillProgress;

	public UILabel potionCounter;
	public UISprite potionSprite;

	// Colors
	private Color defaultColor = Color.white;
	private Color cooldownColor = Color.gray;
	private Color redColor = Color.red;

	// Label
	public UILabel enemiesCounter;

	// Skill Handler
	CharacterSkillHandler skillHandler;
	public CharacterSkillHandler SkillHandler{set {skillHandler = value;}}

	// Singleton
	static InterfaceManager instance;
	public static InterfaceManager Instance {get {return instance;}}

	void Awake ()
	{
		instance = this;

		// Every entry starts null; other code must fill the slots to keep before AssignCooldowns,
		// which destroys the button and highlight of any slot still null.
		skillInfo = new SkillHUDInfo[skillButtons.Length];

		skillButtonsMinScale = 0.3f;

		enemiesCounter.text = "?? / ??";

		PlayerStats.onSkillUse += UpdateFillAmount;
		InputController.onPotionUse += UpdatePotionAmount;
	}

	void Start ()
	{
		gamePanel.SetActive(true);
		pausePanel.SetActive(true);

		UpdatePotionAmount();

		// Setting Skillibar
		for (int i = 0; i < skillLockers.Length; i++)
		{
			// Locker i belongs to skillButtons[i + 1]; button 0 has no locker and is never
			// disabled here.
			if (PlayerStats.skillUse[PlayerStats.selectedCharacter] >= DataStore.Instance.skillUseRequirements[i])
			{
				skillLockers[i].gameObject.SetActive(false);
				skillProgress[i].gameObject.SetActive(false);
			}
			else
			{
				skillButtons[i + 1].collider.enabled = false;
				skillLockers[i].fillAmount = 1.0f - PlayerStats.skillUse[PlayerStats.selectedCharacter] / DataStore.Instance.skillUseRequirements[i];
				// Progress fill is the complement of the locker fill, so both always add up to 1.
				skillProgress[i].fillAmount = 1.0f - skillLockers[i].fillAmount;
			}
		}
	}

	public void UpdatePotionAmount()
	{
		potionCounter.text = PlayerStats.availablePotions.ToString();

		// Zero or negative stock greys the icon and turns the count red.
		if (PlayerStats.availablePotions <= 0)
		{
			potionSprite.color = cooldownColor;
			potionCounter.color = redColor;
		}
		else
		{
			potionSprite.color = defaultColor;
			potionCounter.color = defaultColor;
		}
	}

	public void UpdateFillAmount()
	{
		for (int i = 0; i < skillLockers.Length; i++)
		{
			// Lockers already hidden are skipped, so the unlock flash plays only once per skill.
			if (skillLockers[i].gameObject.activeSelf)
			{
				if (PlayerStats.skillUse[PlayerStats.selectedCharacter] >= DataStore.Instance.skillUseRequirements[i])
				{
					skillLockers[i].gameObject.SetActive(false);
					skillProgress[i].gameObject.SetActive(false);
					skillButtons[i + 1].collider.enabled = true;

					// Ping-pongs the highlight of the matching button to white over 0.2 seconds to
					// signal the unlock.
					TweenColor.Begin(skillHighlights[i + 1], 0.2f, defaultColor).style = UITweener.Style.PingPongOnce;
				}
				else
				{
					skillLockers[i].fillAmount = 1.0f - PlayerStats.skillUse[PlayerStats.selectedCharacter] / DataStore.Instance.skillUseRequirements[i];
					skillProgress[i].fillAmount = 1.0f - skillLockers[i].fillAmount;
				}
			}
		}
	}

	// Skill cooldowns
	public void AssignCooldowns()
	{
		for (byte i = 0; i < skillInfo.Length; i++)
		{
			if (skillInfo[i] == null)
			{
				if (skillButtons[i])
				{
					GameObject.Destroy(skillButtons[i]);
				}

				if (skillHighlights[i])
				{
					GameObject.Destroy(skillHighlights[i]);
				}
			}
			else
			{
				// The sprite name is taken from the equipped skill at the same slot, so
				// equippedSkills must line up with skillButtons.
				skillInfo[i].skillSprite = skillButtons[i].GetComponent<UISprite>();
				skillInfo[i].skillSprite.spriteName = PlayerStats.equippedSkills[i];

				skillInfo[i].skillButtonInitialScale = skillButtons[i].transform.localScale;

				// The initial scale must be stored before this coroutine starts, because it scales
				// from that value every frame.
				StartCoroutine(CooldownHandler(i));
			}
		}
	}

	public IEnumerator CooldownHandler(int i)
	{
		float scalePercent = 1.0f;

		while (true)
		{
			// Buttons after the first wait here each frame until the usage requirement of their
			// locker, index i - 1, is met.
			if (i != 0 && PlayerStats.skillUse[PlayerStats.selectedCharacter] < DataStore.Instance.skillUseRequirements[i - 1])
			{
				yield return new WaitForEndOfFrame();
				continue;
			}

			if (skillInfo[i].skillCooldownTimer > 0)
			{
				skillInfo[i].skillCooldownTimer -= Time.deltaTime;
			}

			// A timer that goes below zero has just expired; the highlight flashes once and the
			// timer clamps to 0 so this fires only once.
			if (skillInfo[i].skillCooldownTimer < 0)
			{
				if (i != 0)
				{
					TweenColor.Begin(skillHighlights[i], 0.2f, defaultColor).style = UITweener.Style.PingPongOnce;
				}

				skillInfo[i].skillCooldownTimer = 0;
			}

			// The target scale is 1 minus the remaining cooldown share times (1 - min scale), and
			// the value moves halfway to it each frame. With cooldown 10, timer 5 and min 0.3 the
			// target is 0.65, so a scale of 1.0 becomes 0.825 and then 0.7375.
			scalePercent = Mathf.Lerp(scalePercent, Mathf.Min(1.0f - Mathf.Max(skillInfo[i].skillCooldownTimer, 0) / skillInfo[i].skillCooldown * (1.0f - skillButtonsMinScale)), 0.5f);

			if (scalePercent < skillButtonsMinScale)
			{
				scalePercent = skillButtonsMinScale;
			}

			skillButtons[i].transform.localScale = skillInfo[i].skillButtonInitialScale * scalePercent;

			// skillHandler must be set through SkillHandler before these coroutines run. A global
			// skill lock or a button still below 99% of full size greys the sprite.
			if (skillHandler.SkillLocked)
			{
				skillInfo[i].skillSprite.color = cooldownColor;
			}
			else if (scalePercent < 0.99f)
			{
				skillInfo[i].skillSprite.color = cooldownColor;
			}
			else
			{
				skillInfo[i].skillSprite.color = defaultColor;
			}

			yield return new WaitForEndOfFrame();
		}
	}

	// Scene unload
	public IEnumerator TweenOut ()
	{
		for (int i = 0; i < bottomCenter.Length; i++)
		{
			TweenPosition.Begin(bottomCenter[i], tweenTime, new Vector3(0, -1000, 0)).method = UITweener.Method.EaseInOut;
		}

		for (int i = 0; i < rightCenter.Length; i++)
		{
			TweenPosition.Begin(rightCenter[i], tweenTime, new Vector3(1000, 0, 0)).method = UITweener.Method.EaseInOut;
		}

		for (int i = 0; i < topCenter.Length; i++)
		{
			TweenPosition.Begin(topCenter[i], tweenTime, new Vector3(0, 1000, 0)).method = UITweener.Method.EaseInOut;
		}

		// The panels are hidden only after the slide-out has had its full duration.
		yield return new WaitForSeconds(tweenTime);

		gamePanel.SetActive(false);
		pausePanel.SetActive(false);
	}

	void OnDestroy ()
	{
		PlayerStats.onSkillUse -= UpdateFillAmount;
		InputController.onPotionUse -= UpdatePotionAmount;
	}
}
