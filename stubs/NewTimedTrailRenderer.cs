// Stand-in for the NewTimedTrailRenderer plug-in script (a trail drawn behind moving weapons and
// projectiles): it only holds whether the trail emits, which is all the game sets.
using UnityEngine;

public class NewTimedTrailRenderer : MonoBehaviour
{
	public bool emit = true;
}
