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
