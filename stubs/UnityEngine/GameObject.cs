// Stand-in for Unity 4's GameObject: a named node with components, a layer, a tag and an active
// flag. Awake/OnEnable/OnDisable follow activation as in Unity; Find sees active objects only.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeFlag = true;
		internal bool isAsset;
		internal bool dontDestroyOnLoad;
		public int layer;
		/// <summary>
		/// Any string is accepted here; Unity throws when a tag that is not defined in the project
		/// is set.
		/// </summary>
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			isAsset = PlayerLoop.creatingAsset;
			AddComponentInternal(new Transform());
			if (!isAsset) PlayerLoop.Register(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return activeFlag; } }

		public bool activeInHierarchy {
			get {
				if (isAsset || destroyed || !activeFlag) return false;
				Transform p = transform.parent;
				return p == null || p.gameObject.activeInHierarchy;
			}
		}

		public void SetActive(bool value)
		{
			if (activeFlag == value) return;
			bool was = activeInHierarchy;
			activeFlag = value;
			if (was != activeInHierarchy) PlayerLoop.ChangeActivation(this, !was);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public T GetComponent<T>() where T : class { return GetComponent(typeof(T)) as T; }

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T[] GetComponents<T>() where T : class
		{
			List<T> list = new List<T>();
			foreach (Component c in components)
				if (!c.destroyed && c is T) list.Add(c as T);
			return list.ToArray();
		}

		public T GetComponentInChildren<T>() where T : class
		{
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : null;
		}

		public T[] GetComponentsInChildren<T>() where T : class { return GetComponentsInChildren<T>(false); }

		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : class
		{
			List<T> list = new List<T>();
			Collect(this, list, includeInactive);
			return list.ToArray();
		}

		static void Collect<T>(GameObject go, List<T> list, bool includeInactive) where T : class
		{
			if (!includeInactive && !go.activeInHierarchy && !go.isAsset) return;
			list.AddRange(go.GetComponents<T>());
			foreach (Transform child in go.transform.children) Collect(child.gameObject, list, includeInactive);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(string className)
		{
			Type type = PlayerLoop.FindType(className);
			if (type == null) {
				Debug.LogError("AddComponent: no class named " + className);
				return null;
			}
			return AddComponent(type);
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			AddComponentInternal(c);
			if (activeInHierarchy) PlayerLoop.Awaken(c);
			return c;
		}

		internal void AddComponentInternal(Component c)
		{
			c.owner = this;
			components.Add(c);
			if (!isAsset) PlayerLoop.Track(c, true);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }

		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }

		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && !c.destroyed && activeInHierarchy)
					received |= PlayerLoop.Invoke((MonoBehaviour)c, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
		}

		/// <summary>
		/// Compares the whole name only; Unity also accepts a path of parent and child names joined
		/// by slashes, which this stub treats as a plain name.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject go in PlayerLoop.SceneObjects())
				if (go.activeInHierarchy && go.name == name) return go;
			return null;
		}
	}
}
