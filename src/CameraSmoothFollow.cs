using UnityEngine;

/// <summary>
/// Keeps the main camera at its starting offset from the target, easing toward it each frame, and
/// shakes it on request.
/// </summary>
public class CameraSmoothFollow : MonoBehaviour {
	public float smoothing = 0.1f;
	
	private Transform target;
	private Vector3 offset;
	private float shake;
	
	public Transform TargetTransform {
		set {
			target = value;
			offset = transform.position - target.position;
		}
	}
	
	public void Shake (float intensity) {
		shake = Mathf.Max(shake, intensity);
	}
	
	void LateUpdate () {
		if (target == null)
			return;
		Vector3 position = Vector3.Lerp(transform.position, target.position + offset, smoothing);
		if (shake > 0) {
			position += new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), 0) * shake * 0.1f;
			// The shake dies out in half a second.
			shake = Mathf.Max(shake - Time.deltaTime * 4f, 0);
		}
		transform.position = position;
	}
}
