// Stand-in for Unity 4's Transform: position, rotation and scale local to a parent, world values
// derived through the parent chain, children enumerable with foreach.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		/// <summary>
		/// Keeps world position and rotation but leaves localScale as it was, so a scaled new
		/// parent changes lossyScale; Unity also keeps the world scale.
		/// </summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 pos = position;
				Quaternion rot = rotation;
				bool was = gameObject.activeInHierarchy;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = pos;
				rotation = rot;
				if (was != gameObject.activeInHierarchy) PlayerLoop.ChangeActivation(gameObject, !was);
			}
		}

		// Links a child without moving it: used while building copies and assets.
		internal void Attach(Transform newParent)
		{
			parentTransform = newParent;
			newParent.children.Add(this);
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		/// <summary>
		/// Walks a copy, so children reparented during a foreach are still visited; Unity's
		/// enumerator reads the live child list.
		/// </summary>
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		// Finds a child by name, or by a path of names separated by '/'.
		public Transform Find(string path)
		{
			Transform current = this;
			foreach (string part in path.Split('/')) {
				Transform next = null;
				foreach (Transform c in current.children)
					if (c.name == part && !c.destroyed) { next = c; break; }
				if (next == null) return null;
				current = next;
			}
			return current;
		}

		public Vector3 lossyScale {
			get { return parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); }
		}

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.TransformPoint(localPosition); }
			set { localPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 localEulerAngles {
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}

		public Vector3 forward {
			get { return rotation * Vector3.forward; }
			set { rotation = Quaternion.LookRotation(value); }
		}

		public Vector3 right { get { return rotation * Vector3.right; } }

		public Vector3 up { get { return rotation * Vector3.up; } }

		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(rotation) * (p - position);
			Vector3 s = lossyScale;
			return new Vector3(s.x == 0 ? 0 : local.x / s.x, s.y == 0 ? 0 : local.y / s.y, s.z == 0 ? 0 : local.z / s.z);
		}
	}
}
