using UnityEngine;

/// <summary>
/// Has no behaviour yet; attaching it does nothing.
/// </summary>
public class EndLevelMissionHandler : MonoBehaviour 
{
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
