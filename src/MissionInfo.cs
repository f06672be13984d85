/*
 * Holds a mission entry's icon, labels, star objects and particle effects for other code to fill
 * and play.
 */
using UnityEngine;

public class MissionInfo : MonoBehaviour
{
	public UISprite		missionIcon;
	public UILabel		missionDescription;
	public UILabel		missionProgression;
	public ParticleSystem missionCompleted;

	public GameObject[]	missionStars;
	public ParticleSystem[] missionStarBlow;
	public ParticleSystem[] missionStarContinuous;
}
