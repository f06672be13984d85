/*
 * References one reward row's icon, labels, background and button parts, which the rewards list
 * sets per helmet.
 */
using UnityEngine;

public class RewardsInfo : MonoBehaviour 
{
	public UISprite iconSprite;
	public UILabel levelLabel;
	public UILabel titleTop;
	public UILabel titleBot;
	public UISprite background;
	public UILabel buttonLabel;
	
	public Collider buttonCollider;
	public RewardsButtonBehaviour buttonBehaviour;
	public UIButton button;
}
