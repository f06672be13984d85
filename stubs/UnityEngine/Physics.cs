// Stand-in for Unity 4's physics: colliders as plain shapes (sphere, box, capsule), queries by
// geometry (OverlapSphere, Raycast), a fixed step that moves non-kinematic rigidbodies by their
// velocity, and Enter/Stay/Exit messages when two colliders start, keep or stop overlapping.
// There is no gravity, drag or contact response.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct LayerMask
	{
		int mask;

		/// <summary>
		/// Only these seven names resolve, so NameToLayer gives -1 for any other name, including
		/// Unity's built-in TransparentFX, Ignore Raycast and Water layers, which Unity always
		/// knows.
		/// </summary>
		static readonly Dictionary<string, int> layers = new Dictionary<string, int> {
			{ "Default", 0 }, { "GUILayer", 8 }, { "Ground", 9 }, { "Players", 10 }, { "Enemy", 11 }, { "Untargetable", 16 }, { "Boss", 23 }
		};

		public static int NameToLayer(string name)
		{
			int l;
			return layers.TryGetValue(name, out l) ? l : -1;
		}

		public static implicit operator int(LayerMask m) { return m.mask; }
		public static implicit operator LayerMask(int m) { LayerMask l; l.mask = m; return l; }
	}

	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

	public enum RigidbodyConstraints { None = 0, FreezeRotation = 112 }

	public struct Bounds
	{
		public Vector3 center;
		public Vector3 size;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool isKinematic;
		public bool useGravity = true;
		public float drag;
		public float mass = 1f;
		public RigidbodyConstraints constraints;

		public bool freezeRotation {
			get { return (constraints & RigidbodyConstraints.FreezeRotation) == RigidbodyConstraints.FreezeRotation; }
			set { constraints = value ? constraints | RigidbodyConstraints.FreezeRotation : constraints & ~RigidbodyConstraints.FreezeRotation; }
		}

		// Pushes the body away from the explosion, weaker with distance, with some lift.
		public void AddExplosionForce(float force, Vector3 position, float radius, float upwardsModifier = 0)
		{
			Vector3 d = transform.position - position;
			float falloff = radius > 0 ? Mathf.Clamp01(1f - d.magnitude / radius) : 1f;
			// The push is applied as an impulse, where Unity's default mode is ForceMode.Force,
			// and upwardsModifier tilts the direction by a tenth of its value instead of lowering
			// the explosion point as Unity does.
			AddForce((d.normalized + Vector3.up * upwardsModifier * 0.1f).normalized * force * falloff, ForceMode.Impulse);
		}

		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }

		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (mode == ForceMode.Force) velocity += force / mass * Time.fixedDeltaTime;
			else if (mode == ForceMode.Acceleration) velocity += force * Time.fixedDeltaTime;
			else if (mode == ForceMode.Impulse) velocity += force / mass;
			else velocity += force;
		}
	}

	public abstract class Collider : Component
	{
		bool enabledFlag = true;
		public bool isTrigger;

		public bool enabled {
			get { return enabledFlag; }
			set { enabledFlag = value; }
		}

		internal bool Live { get { return enabledFlag && !destroyed && gameObject.activeInHierarchy; } }

		internal Rigidbody attachedRigidbody {
			get {
				for (Transform t = transform; t != null; t = t.parent) {
					Rigidbody r = t.GetComponent<Rigidbody>();
					if (r != null) return r;
				}
				return null;
			}
		}

		internal Vector3 Center(Vector3 localCenter) { return transform.TransformPoint(localCenter); }

		// The point of the shape nearest to p (p itself when inside).
		internal abstract Vector3 ClosestPoint(Vector3 p);

		internal bool Contains(Vector3 p) { return (ClosestPoint(p) - p).sqrMagnitude < 1e-8f; }

		internal abstract Vector3 WorldCenter { get; }

		// The world box around the shape, measured along the world axes.
		public Bounds bounds {
			get {
				Bounds b = new Bounds();
				b.center = WorldCenter;
				Vector3 far = new Vector3(1e6f, 1e6f, 1e6f);
				Vector3 hi = ClosestPoint(b.center + far), lo = ClosestPoint(b.center - far);
				b.size = new Vector3(Math.Abs(hi.x - lo.x), Math.Abs(hi.y - lo.y), Math.Abs(hi.z - lo.z));
				return b;
			}
		}

		// Alternating projections meet in the overlap of two convex shapes when there is one.
		internal bool Overlaps(Collider other)
		{
			Vector3 p = WorldCenter;
			for (int i = 0; i < 16; i++) {
				Vector3 q = other.ClosestPoint(p);
				Vector3 r = ClosestPoint(q);
				if ((r - q).sqrMagnitude < 1e-8f) return true;
				if ((other.ClosestPoint(r) - r).sqrMagnitude < 1e-8f) return true;
				if ((r - p).sqrMagnitude < 1e-10f) return false;
				p = r;
			}
			return false;
		}

		// Distance along the ray to the shape, or -1 when it misses: the ray's nearest approach is
		// found by ternary search (the distance to a convex shape is convex), then the entry point
		// by bisection.
		internal float Cast(Ray ray)
		{
			// A ray that starts inside the shape hits it at distance 0, unlike Unity, whose
			// raycasts never detect a collider that contains their origin.
			if (Contains(ray.origin)) return 0;
			float lo = 0, hi = Math.Max(0, Vector3.Dot(WorldCenter - ray.origin, ray.direction)) * 2 + 1000f;
			for (int i = 0; i < 200; i++) {
				float m1 = lo + (hi - lo) / 3, m2 = hi - (hi - lo) / 3;
				if (Gap(ray.GetPoint(m1)) <= Gap(ray.GetPoint(m2))) hi = m2; else lo = m1;
			}
			if (Gap(ray.GetPoint(lo)) > 1e-6f) return -1;
			float enter = 0, inside = lo;
			for (int i = 0; i < 60; i++) {
				float mid = (enter + inside) / 2;
				if (Gap(ray.GetPoint(mid)) <= 1e-6f) inside = mid; else enter = mid;
			}
			return inside;
		}

		float Gap(Vector3 p) { return (ClosestPoint(p) - p).sqrMagnitude; }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;

		float WorldRadius {
			get {
				Vector3 s = transform.lossyScale;
				return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
			}
		}

		internal override Vector3 WorldCenter { get { return Center(center); } }

		internal override Vector3 ClosestPoint(Vector3 p)
		{
			Vector3 c = WorldCenter;
			Vector3 d = p - c;
			float r = WorldRadius;
			return d.sqrMagnitude <= r * r ? p : c + d.normalized * r;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal override Vector3 WorldCenter { get { return Center(center); } }

		internal override Vector3 ClosestPoint(Vector3 p)
		{
			Vector3 s = transform.lossyScale;
			Vector3 local = Quaternion.Inverse(transform.rotation) * (p - WorldCenter);
			Vector3 h = new Vector3(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2, Math.Abs(size.z * s.z) / 2);
			Vector3 q = new Vector3(Mathf.Clamp(local.x, -h.x, h.x), Mathf.Clamp(local.y, -h.y, h.y), Mathf.Clamp(local.z, -h.z, h.z));
			return q == local ? p : WorldCenter + transform.rotation * q;
		}
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		public float height = 2f;
		public int direction = 1;

		internal override Vector3 WorldCenter { get { return Center(center); } }

		internal override Vector3 ClosestPoint(Vector3 p)
		{
			Vector3 s = transform.lossyScale;
			float scale = direction == 0 ? s.x : (direction == 1 ? s.y : s.z);
			float side = direction == 0 ? Math.Max(s.y, s.z) : (direction == 1 ? Math.Max(s.x, s.z) : Math.Max(s.x, s.y));
			float r = radius * Math.Abs(side);
			float half = Math.Max(0, height * Math.Abs(scale) / 2 - r);
			Vector3 axis = transform.rotation * (direction == 0 ? Vector3.right : (direction == 1 ? Vector3.up : Vector3.forward));
			Vector3 c = WorldCenter;
			float t = Mathf.Clamp(Vector3.Dot(p - c, axis), -half, half);
			Vector3 onAxis = c + axis * t;
			Vector3 d = p - onAxis;
			return d.sqrMagnitude <= r * r ? p : onAxis + d.normalized * r;
		}
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}

		public Vector3 GetPoint(float distance) { return origin + direction * distance; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
	}

	public class Collision
	{
		internal Collider other;
		public Collider collider { get { return other; } }
		public GameObject gameObject { get { return other.gameObject; } }
		public Transform transform { get { return other.transform; } }
		public Rigidbody rigidbody { get { return other.attachedRigidbody; } }
	}

	public static class Physics
	{
		static readonly HashSet<Tuple<Collider, Collider>> ignored = new HashSet<Tuple<Collider, Collider>>();
		static readonly HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();
		static readonly HashSet<int> ignoredLayers = new HashSet<int>();

		internal static void Reset()
		{
			ignored.Clear();
			touching.Clear();
			ignoredLayers.Clear();
		}

		static int LayerPair(int a, int b) { return Math.Min(a, b) * 32 + Math.Max(a, b); }

		// The project's layer collision matrix: colliders on these two layers never meet.
		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
		{
			if (ignore) ignoredLayers.Add(LayerPair(layer1, layer2)); else ignoredLayers.Remove(LayerPair(layer1, layer2));
		}

		static List<Collider> LiveColliders()
		{
			List<Collider> list = new List<Collider>();
			foreach (Collider c in PlayerLoop.colliders)
				if (c.Live) list.Add(c);
			return list;
		}

		static bool InMask(Collider c, int mask) { return (mask & (1 << c.gameObject.layer)) != 0; }

		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
		{
			List<Collider> found = new List<Collider>();
			// Each collider is tested by its exact shape, where Unity 4 tests only the colliders'
			// bounding volumes.
			foreach (Collider c in LiveColliders())
				if (InMask(c, layerMask) && (c.ClosestPoint(position) - position).sqrMagnitude <= radius * radius) found.Add(c);
			return found.ToArray();
		}

		public static bool Raycast(Ray ray, out RaycastHit hit, float distance, int layerMask)
		{
			hit = new RaycastHit();
			float best = float.MaxValue;
			foreach (Collider c in LiveColliders()) {
				if (!InMask(c, layerMask)) continue;
				float d = c.Cast(ray);
				if (d >= 0 && d <= distance && d < best) {
					best = d;
					hit.collider = c;
					hit.point = ray.GetPoint(d);
				}
			}
			return hit.collider != null;
		}

		static Tuple<Collider, Collider> Pair(Collider a, Collider b)
		{
			return a.GetHashCode() < b.GetHashCode() ? Tuple.Create(a, b) : Tuple.Create(b, a);
		}

		public static void IgnoreCollision(Collider a, Collider b) { IgnoreCollision(a, b, true); }

		public static void IgnoreCollision(Collider a, Collider b, bool ignore)
		{
			if (ignore) ignored.Add(Pair(a, b)); else ignored.Remove(Pair(a, b));
		}

		static void Send(Collider to, Collider other, string message, bool trigger)
		{
			object arg = other;
			if (!trigger) {
				Collision col = new Collision();
				col.other = other;
				arg = col;
			}
			List<GameObject> targets = new List<GameObject> { to.gameObject };
			Rigidbody body = to.attachedRigidbody;
			if (body != null && !targets.Contains(body.gameObject)) targets.Add(body.gameObject);
			// Only enabled MonoBehaviours get the message, unlike Unity, which also sends
			// collision and trigger messages to disabled ones.
			foreach (GameObject go in targets)
				foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
					if (!mb.destroyed && mb.enabled && go.activeInHierarchy) PlayerLoop.Invoke(mb, message, arg);
		}

		internal static void Step(float dt)
		{
			// Bodies move only by their velocity here, and angularVelocity never turns them,
			// unlike Unity.
			foreach (Rigidbody r in PlayerLoop.bodies.ToArray())
				if (!r.isKinematic && r.gameObject.activeInHierarchy) r.transform.position += r.velocity * dt;
			List<Collider> live = LiveColliders();
			// Each shape's bounding sphere rules out pairs that are far apart.
			Vector3[] centers = new Vector3[live.Count];
			float[] radii = new float[live.Count];
			Rigidbody[] bodies = new Rigidbody[live.Count];
			for (int i = 0; i < live.Count; i++) {
				Bounds b = live[i].bounds;
				centers[i] = b.center;
				radii[i] = b.size.magnitude / 2;
				bodies[i] = live[i].attachedRigidbody;
			}
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < live.Count; i++)
				for (int j = i + 1; j < live.Count; j++) {
					Collider a = live[i], b = live[j];
					Rigidbody ra = bodies[i], rb = bodies[j];
					if ((ra == null && rb == null) || ra == rb) continue;
					if ((centers[i] - centers[j]).magnitude > radii[i] + radii[j]) continue;
					Tuple<Collider, Collider> p = Pair(a, b);
					if (!ignored.Contains(p) && !ignoredLayers.Contains(LayerPair(a.gameObject.layer, b.gameObject.layer)) && a.Overlaps(b)) now.Add(p);
				}
			foreach (Tuple<Collider, Collider> p in now) {
				// For a non-trigger pair Unity needs a non-kinematic body on one side, but here a
				// kinematic body against a collider without a body also gets OnCollisionEnter and
				// OnCollisionExit.
				bool trigger = p.Item1.isTrigger || p.Item2.isTrigger;
				string message = touching.Contains(p) ? "Stay" : "Enter";
				// OnCollisionStay is never sent, unlike Unity, which sends it at every physics
				// step while two colliders stay in contact; OnTriggerStay still is sent.
				if (message == "Stay" && !trigger) continue;
				Send(p.Item1, p.Item2, (trigger ? "OnTrigger" : "OnCollision") + message, trigger);
				Send(p.Item2, p.Item1, (trigger ? "OnTrigger" : "OnCollision") + message, trigger);
			}
			foreach (Tuple<Collider, Collider> p in touching)
				if (!now.Contains(p) && p.Item1.Live && p.Item2.Live) {
					bool trigger = p.Item1.isTrigger || p.Item2.isTrigger;
					Send(p.Item1, p.Item2, trigger ? "OnTriggerExit" : "OnCollisionExit", trigger);
					Send(p.Item2, p.Item1, trigger ? "OnTriggerExit" : "OnCollisionExit", trigger);
				}
			touching.Clear();
			touching.UnionWith(now);
		}
	}
}
