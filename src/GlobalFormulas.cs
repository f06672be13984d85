using UnityEngine;

public static class GlobalFormulas {
	/// <summary>
	/// The signed angle in degrees from dirA to dirB, seen around axis.
	/// </summary>
	public static float AngleAroundAxis (Vector3 dirA, Vector3 dirB, Vector3 axis) {
		axis = axis.normalized;
		dirA = (dirA - axis * Vector3.Dot(dirA, axis)).normalized;
		dirB = (dirB - axis * Vector3.Dot(dirB, axis)).normalized;
		float angle = Mathf.Rad2Deg * Mathf.Atan2(Vector3.Dot(axis, Vector3.Cross(dirA, dirB)), Vector3.Dot(dirA, dirB));
		return angle;
	}
	
	/// <summary>
	/// The point at t on the quadratic Bezier curve from start through control to end. t is not
	/// clamped, so the curve goes on past end.
	/// </summary>
	public static Vector3 GetQuadraticCoordinates (float t, Vector3 start, Vector3 control, Vector3 end) {
		float u = 1 - t;
		return start * (u * u) + control * (2 * u * t) + end * (t * t);
	}
}
