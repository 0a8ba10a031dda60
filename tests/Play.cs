using System.Collections.Generic;
using UnityEngine;
using Xunit;

// Tests share the game's statics and PlayerPrefs, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a fresh game at a scene of the example's scene table and reads the screen.</summary>
static class Play
{
	public static List<string> printed = new List<string>();

	/// <summary>A fresh game at that scene; keys given as name, value pairs are saved first, then its Start runs.</summary>
	public static void Start(string scene, params object[] prefs)
	{
		Engine.BuildScene = Scenes.Build;
		printed = new List<string>();
		Engine.Print = printed.Add;
		Engine.NewGame(scene);
		for (int i = 0; i < prefs.Length; i += 2) PlayerPrefs.SetInt((string)prefs[i], (int)prefs[i + 1]);
		Engine.Frame();
	}

	public static string Text(string tag) { return GameObject.FindWithTag(tag).guiText.text; }
	public static bool Shown(string tag) { return GameObject.FindWithTag(tag).active; }

	public static void Tap(string target) { Assert.True(Engine.Tap(target), "no element " + target); }
	public static void Swipe(float x, float y) { Engine.Swipe(new Vector2(x, y)); }
}
