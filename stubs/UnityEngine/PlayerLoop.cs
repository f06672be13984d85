// Stand-in for the Unity 4 player loop: holds the scene's objects, finds Unity messages by
// reflection, steps coroutines and runs the frames that the host and the tests ask for.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		static readonly List<GameObject> scene = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, float>> toDestroy = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<Type, Dictionary<string, MethodInfo>> methods = new Dictionary<Type, Dictionary<string, MethodInfo>>();
		static float fixedTimeLeft;
		internal static bool creatingAsset;
		internal static string levelToLoad;


		// The scene's colliders, animations and sound sources, which the engine steps each frame.
		internal static readonly List<Collider> colliders = new List<Collider>();
		internal static readonly List<Animation> animations = new List<Animation>();
		internal static readonly List<AudioSource> audioSources = new List<AudioSource>();
		internal static readonly List<Rigidbody> bodies = new List<Rigidbody>();

		internal static void Register(GameObject go) { scene.Add(go); }

		internal static void Track(Component c, bool add)
		{
			if (c is Collider) { if (add) colliders.Add((Collider)c); else colliders.Remove((Collider)c); }
			if (c is Animation) { if (add) animations.Add((Animation)c); else animations.Remove((Animation)c); }
			if (c is AudioSource) { if (add) audioSources.Add((AudioSource)c); else audioSources.Remove((AudioSource)c); }
			if (c is Rigidbody) { if (add) bodies.Add((Rigidbody)c); else bodies.Remove((Rigidbody)c); }
		}

		// Turns an object built inactive in the scene into an asset (a prefab) that is active but
		// outside the scene: scene objects reference it, and Instantiate copies it into the scene.
		public static void MakeAsset(GameObject go)
		{
			foreach (Transform t in go.GetComponentsInChildren<Transform>(true)) {
				t.gameObject.isAsset = true;
				scene.Remove(t.gameObject);
				foreach (Component c in t.gameObject.components) Track(c, false);
			}
			go.activeFlag = true;
		}

		internal static GameObject[] SceneObjects() { return scene.ToArray(); }

		public static Type FindType(string className)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies()) {
				Type t = a.GetType(className, false) ?? a.GetType("UnityEngine." + className, false);
				if (t != null && typeof(Component).IsAssignableFrom(t)) return t;
			}
			return null;
		}

		static MethodInfo Find(Type type, string name, bool withArg)
		{
			Dictionary<string, MethodInfo> ofType;
			if (!methods.TryGetValue(type, out ofType)) methods[type] = ofType = new Dictionary<string, MethodInfo>();
			string key = withArg ? name + "(arg)" : name;
			MethodInfo found;
			if (ofType.TryGetValue(key, out found)) return found;
			MethodInfo any = null;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType) {
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (m.Name != name || m.GetParameters().Length > 1) continue;
					if ((m.GetParameters().Length == 1) == withArg) { found = m; break; }
					if (any == null) any = m;
				}
				if (found != null || any != null) break;
			}
			if (found == null) found = any;
			ofType[key] = found;
			return found;
		}

		static object Call(MonoBehaviour target, MethodInfo m, object arg)
		{
			try {
				return m.Invoke(target, m.GetParameters().Length == 1 ? new object[] { arg } : null);
			} catch (TargetInvocationException e) {
				// As the engine does: the exception goes to the console and the frame goes on.
				Debug.LogError(e.InnerException);
				return null;
			}
		}

		// Calls a method by name and returns what it returned (used for coroutines by name).
		internal static object Call(MonoBehaviour target, string name, object arg)
		{
			MethodInfo m = Find(target.GetType(), name, arg != null);
			return m == null ? null : Call(target, m, arg);
		}

		// Sends a Unity message; a method that returns IEnumerator runs as a coroutine.
		internal static bool Invoke(MonoBehaviour target, string name, object arg)
		{
			MethodInfo m = Find(target.GetType(), name, arg != null);
			if (m == null) return false;
			object result = Call(target, m, arg);
			// Any message that returns an IEnumerator runs as a coroutine, including Awake and
			// Update, which Unity does not run as coroutines.
			if (result is IEnumerator) StartCoroutine(target, (IEnumerator)result, null);
			return true;
		}

		internal static void Awaken(Component c)
		{
			if (c.destroyed || c.awoken) return;
			c.awoken = true;
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null) return;
			Invoke(mb, "Awake", null);
			if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Invoke(mb, "OnEnable", null);
		}

		internal static void ChangeActivation(GameObject go, bool active)
		{
			if (go.isAsset) return;
			foreach (Component c in go.components.ToArray()) {
				// An Awake may deactivate its own object: the rest wake on its next activation.
				if (active && !go.activeInHierarchy) return;
				if (active) {
					if (!c.awoken) Awaken(c);
					else if (c is MonoBehaviour && ((MonoBehaviour)c).enabled) Invoke((MonoBehaviour)c, "OnEnable", null);
				} else if (c is MonoBehaviour && c.awoken) {
					if (((MonoBehaviour)c).enabled) Invoke((MonoBehaviour)c, "OnDisable", null);
					StopCoroutines((MonoBehaviour)c, null);
				}
			}
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.activeSelf) ChangeActivation(child.gameObject, active);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			if (!owner.gameObject.activeInHierarchy) {
				Debug.LogError("Coroutine couldn't be started because " + owner.name + " is inactive");
				return null;
			}
			Coroutine c = new Coroutine();
			c.owner = owner;
			c.routine = routine;
			c.methodName = methodName;
			Step(c);
			if (!c.done) coroutines.Add(c);
			return c;
		}

		internal static void StopCoroutines(MonoBehaviour owner, string methodName)
		{
			foreach (Coroutine c in coroutines)
				if (c.owner == owner && (methodName == null || c.methodName == methodName)) c.done = true;
		}

		static void Step(Coroutine c)
		{
			c.waitFor = null;
			c.endOfFrame = false;
			c.fixedUpdate = false;
			c.resumeFrame = Time.frameCount + 1;
			c.resumeTime = 0;
			bool more;
			try {
				more = c.routine.MoveNext();
			} catch (Exception e) {
				// Only the coroutine that threw ends.
				c.done = true;
				Debug.LogError(e);
				return;
			}
			if (!more) { c.done = true; return; }
			object y = c.routine.Current;
			if (y is WaitForSeconds) c.resumeTime = Time.time + ((WaitForSeconds)y).seconds;
			else if (y is WaitForEndOfFrame) { c.endOfFrame = true; c.resumeFrame = Time.frameCount; }
			else if (y is WaitForFixedUpdate) c.fixedUpdate = true;
			else if (y is Coroutine) c.waitFor = (Coroutine)y;
		}

		// A WaitForFixedUpdate resumes only after a physics step, and nothing else does then.
		static bool Ready(Coroutine c, bool endOfFrame, bool fixedStep)
		{
			if (c.done || c.owner == null || !c.owner.gameObject.activeInHierarchy) return false;
			if (c.waitFor != null) return !fixedStep && c.waitFor.done;
			if (c.fixedUpdate || fixedStep) return c.fixedUpdate && fixedStep;
			if (c.endOfFrame != endOfFrame) return false;
			return Time.frameCount >= c.resumeFrame && Time.time >= c.resumeTime;
		}

		static void RunCoroutines(bool endOfFrame, bool fixedStep = false)
		{
			HashSet<Coroutine> stepped = new HashSet<Coroutine>();
			bool progress = true;
			while (progress) {
				progress = false;
				foreach (Coroutine c in coroutines.ToArray())
					if (!stepped.Contains(c) && Ready(c, endOfFrame, fixedStep)) {
						stepped.Add(c);
						progress = true;
						Step(c);
					}
			}
			coroutines.RemoveAll(delegate (Coroutine c) { return c.done || c.owner == null; });
		}

		internal static void Destroy(Object obj, float t)
		{
			if ((object)obj == null) return;
			toDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go != null) {
				foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				bool active = go.activeInHierarchy;
				foreach (Component c in go.components.ToArray()) DestroyComponent(c, active);
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				go.destroyed = true;
				scene.Remove(go);
			} else if (obj is Component && !(obj is Transform)) {
				Component c = (Component)obj;
				DestroyComponent(c, c.gameObject.activeInHierarchy);
				c.gameObject.components.Remove(c);
			}
		}

		static void DestroyComponent(Component c, bool active)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && mb.awoken) {
				if (active && mb.enabled) Invoke(mb, "OnDisable", null);
				StopCoroutines(mb, null);
				Invoke(mb, "OnDestroy", null);
			}
			c.destroyed = true;
			Track(c, false);
		}

		static void CallAll(string message)
		{
			foreach (GameObject go in scene.ToArray()) {
				if (!go.activeInHierarchy) continue;
				for (int i = 0; i < go.components.Count; i++) {
					MonoBehaviour mb = go.components[i] as MonoBehaviour;
					if (mb == null || mb.destroyed || !mb.enabled || !go.activeInHierarchy) continue;
					if (message == "Start") {
						if (mb.started) continue;
						mb.started = true;
					} else if (!mb.started || Find(mb.GetType(), message, false) == null) continue;
					Invoke(mb, message, null);
				}
			}
		}

		// Runs one frame of dt seconds (scaled by Time.timeScale): Start, FixedUpdate, physics
		// steps each followed by its WaitForFixedUpdate coroutines, Update, coroutines, engine
		// state, LateUpdate, end-of-frame coroutines, destroys, and a requested level load.
		public static void Frame(float dt)
		{
			Time.frameCount++;
			Time.unscaledDeltaTime = dt;
			CallAll("Start");
			float scaled = dt * Time.timeScale;
			// Time.time moves by the whole frame at once, so FixedUpdate sees the frame's end
			// time, where Unity gives Time.fixedTime there.
			Time.time += scaled;
			fixedTimeLeft += scaled;
			// Every fixed step that is owed runs, with no cap like Unity's Time.maximumDeltaTime.
			while (fixedTimeLeft >= Time.fixedDeltaTime - 1e-6f) {
				fixedTimeLeft -= Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				CallAll("FixedUpdate");
				Physics.Step(Time.fixedDeltaTime);
				RunCoroutines(false, true);
			}
			Time.deltaTime = scaled;
			CallAll("Update");
			RunCoroutines(false);
			Animation.Advance(scaled);
			AudioSource.Advance(dt);
			CallAll("LateUpdate");
			RunCoroutines(true);
			ProcessDestroys();
			if (levelToLoad != null) LoadPendingLevel();
		}

		static void ProcessDestroys()
		{
			foreach (KeyValuePair<Object, float> d in toDestroy.ToArray())
				if (d.Value <= Time.time + 1e-5f) {
					toDestroy.Remove(d);
					DestroyNow(d.Key);
				}
		}

		static void LoadPendingLevel()
		{
			string level = levelToLoad;
			levelToLoad = null;
			// Loading only destroys the root objects not kept by DontDestroyOnLoad and records the
			// level: no objects come from the level, and OnLevelWasLoaded is not sent, unlike
			// Unity.
			foreach (GameObject go in scene.ToArray())
				if (go.transform.parent == null && !go.dontDestroyOnLoad) DestroyNow(go);
			Application.loadedLevelName = level;
			Application.loadedLevel = Application.LevelIndex(level);
		}

		// Runs frames of dt seconds until the given time has passed.
		public static void Run(float seconds, float dt = 1f / 30f)
		{
			for (float t = 0; t < seconds - 1e-5f; t += dt) Frame(dt);
		}

		// Clears the scene, coroutines, time and input: a new start of the player.
		public static void Reset()
		{
			creatingAsset = false;
			foreach (GameObject go in scene.ToArray()) go.destroyed = true;
			scene.Clear();
			colliders.Clear();
			animations.Clear();
			audioSources.Clear();
			bodies.Clear();
			coroutines.Clear();
			toDestroy.Clear();
			levelToLoad = null;
			fixedTimeLeft = 0;
			Time.Reset();
			Application.Reset();
			Input.touches = new Touch[0];
			Physics.Reset();
		}
	}
}
