// The start: does the engine's part for the first scene (the intro) on the engine stand-in. It
// builds the scene's start objects, StarterIntro and IntroHandler with its four widgets, runs frames
// until the game asks for the next scene, and prints what the game did. PlayerPrefs are kept in
// PlayerPrefs.json next to the program, so a second run reads back what the first saved.
// Usage: dotnet run --project host [system language, e.g. Spanish]
using System;
using UnityEngine;

static class Program
{
	static T Widget<T>(Transform parent, string name) where T : Component
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		return go.AddComponent<T>();
	}

	static int Main(string[] args)
	{
		if (args.Length > 0)
			Application.systemLanguage = (SystemLanguage)Enum.Parse(typeof(SystemLanguage), args[0], true);

		new GameObject("StarterIntro").AddComponent<StarterIntro>();

		// Scene objects get their inspector values before Awake: built inactive, then activated.
		GameObject introObject = new GameObject("IntroHandler");
		introObject.SetActive(false);
		IntroHandler intro = introObject.AddComponent<IntroHandler>();
		intro.fhLogo = Widget<UISprite>(introObject.transform, "FHLogo");
		intro.obdalinLogo = Widget<UISprite>(introObject.transform, "ObdalinLogo");
		intro.label = Widget<UILabel>(introObject.transform, "Label");
		intro.loadingSprite = Widget<UISprite>(introObject.transform, "Loading");
		introObject.SetActive(true);

		Console.WriteLine("language: " + LanguageDictionary.currentLanguage);
		Console.WriteLine("player level: " + PlayerStats.playerLevel);
		Console.WriteLine("potions: " + PlayerStats.availablePotions);
		Console.WriteLine("selected hero: " + (PlayerStats.CharacterName)PlayerStats.selectedCharacter
			+ (PlayerStats.characterSelected ? "" : " (not chosen yet)"));

		for (float t = 0; t < 10f && Application.loadedLevelName == ""; t += 1f / 30f)
			PlayerLoop.Frame(1f / 30f);

		Console.WriteLine("menu to open: " + GlobalProgress.menuToActivate);
		Console.WriteLine("scene requested: " + Application.loadedLevelName);
		return Application.loadedLevelName == "0.1 - Menu" ? 0 : 1;
	}
}
