using System;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Base of the tests: each starts the player afresh with empty storage, and can restart it the way
// a player closes and reopens the game (the scene and the game's statics go, PlayerPrefs stay).
public abstract class GameTest : IDisposable
{
	readonly string prefsFile = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".json");

	protected GameTest()
	{
		PlayerPrefs.path = prefsFile;
		Restart();
	}

	public void Dispose()
	{
		PlayerLoop.Reset();
		File.Delete(prefsFile);
	}

	protected static void Restart()
	{
		PlayerLoop.Reset();
		Application.systemLanguage = SystemLanguage.English;
		foreach (Type type in typeof(DataStore).Assembly.GetTypes()) {
			if (type.IsGenericTypeDefinition) continue;
			foreach (FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			if (type.TypeInitializer != null) RunInitializer(type);
		}
	}

	// Runs the static initializer again (reflection's Invoke no longer does).
	static void RunInitializer(Type type)
	{
		DynamicMethod run = new DynamicMethod("init", null, Type.EmptyTypes, type.Module, true);
		ILGenerator il = run.GetILGenerator();
		il.Emit(OpCodes.Call, type.TypeInitializer);
		il.Emit(OpCodes.Ret);
		((Action)run.CreateDelegate(typeof(Action)))();
	}

	// An object as a scene holds it: setup adds its components, inspector values and children
	// while it is inactive, then it wakes.
	protected static GameObject Build(string name, Action<GameObject> setup, Transform parent = null)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		if (parent != null) go.transform.parent = parent;
		setup(go);
		go.SetActive(true);
		return go;
	}

	// A prefab: built like a scene object, then kept outside the scene as an asset.
	protected static GameObject Prefab(string name, Action<GameObject> setup)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		setup(go);
		PlayerLoop.MakeAsset(go);
		return go;
	}

	// Gives each unset inspector field of c that holds an engine or UI part a plain one: a child
	// with the component the field wants (count of them for an array), or a blank sound.
	protected static void Wire(Component c, int count = 3)
	{
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
			Type t = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
			if (t.Assembly != typeof(GameObject).Assembly || t.IsAbstract || t.IsValueType) continue;
			if (!f.FieldType.IsArray) {
				if (f.GetValue(c) == null) f.SetValue(c, Part(c.gameObject, f.Name, t));
				continue;
			}
			Array a = (Array)f.GetValue(c) ?? Array.CreateInstance(t, count);
			for (int i = 0; i < a.Length; i++)
				if (a.GetValue(i) == null) a.SetValue(Part(c.gameObject, f.Name + i, t), i);
			f.SetValue(c, a);
		}
	}

	static object Part(GameObject parent, string name, Type t)
	{
		if (t == typeof(AudioClip)) return new AudioClip();
		if (!typeof(Component).IsAssignableFrom(t) && t != typeof(GameObject)) return null;
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		if (t == typeof(GameObject)) return go;
		if (t == typeof(Transform)) return go.transform;
		return go.AddComponent(t);
	}

	protected static T Child<T>(GameObject parent, string name) where T : Component
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go.AddComponent<T>();
	}

	// The start objects every scene has (StarterIntro's managers), as the intro makes them.
	protected static void StartGame()
	{
		new GameObject("StarterIntro").AddComponent<StarterIntro>();
	}

	protected static void Click(GameObject button) { button.SendMessage("OnClick"); }

	protected static void Run(float seconds) { PlayerLoop.Run(seconds); }
}
