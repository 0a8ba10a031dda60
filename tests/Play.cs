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
		Load(scene, prefs);
		Engine.Frame();
	}

	/// <summary>The same before the scene's Start, so that a test can set statics first; every run draws the same numbers.</summary>
	public static void Load(string scene, params object[] prefs)
	{
		Engine.BuildScene = Scenes.Build;
		printed = new List<string>();
		Engine.Print = printed.Add;
		Engine.NewGame(scene);
		Random.seed = 0;
		for (int i = 0; i < prefs.Length; i += 2) PlayerPrefs.SetInt((string)prefs[i], (int)prefs[i + 1]);
	}

	/// <summary>Waits so that a tap or swipe that follows registers (on its second frame) x / speed seconds after the release.</summary>
	public static void WaitFor(float x, float speed)
	{
		Assert.True(speed > 0, "the ball has no speed");
		Engine.Wait(x / speed - 2 * Engine.Step);
	}

	public static void SwipeAt(float x, float speed, float dx, float dy)
	{
		WaitFor(x, speed);
		Swipe(dx, dy);
	}

	public static string Text(string tag) { return GameObject.FindWithTag(tag).guiText.text; }
	public static bool Shown(string tag) { return GameObject.FindWithTag(tag).active; }

	/// <summary>
	/// Runs frames until the next ball is released (releaseTime moves) and wanted holds for it; at
	/// an over's end the ready screen is tapped.
	/// </summary>
	public static void Ball(System.Func<float> releaseTime, System.Func<bool> wanted)
	{
		for (int balls = 0; balls < 40; balls++)
		{
			float before = releaseTime();
			for (int i = 0; i < 5000 && releaseTime() == before; i++)
			{
				Engine.Frame();
				if (i % 500 == 499) Tap("GUIReadyScreen");
			}
			if (wanted()) return;
		}
		Assert.Fail("no such ball came");
	}

	/// <summary>Main at the current world tour match (as WorldTour leaves it), the ready screen tapped.</summary>
	public static void Innings(params object[] prefs)
	{
		Start("WorldTour", prefs);
		Tap("playButton");
		Assert.Equal("Main", Engine.scene);
		Engine.Wait(1);
		Tap("GUIReadyScreen");
	}

	public static void Tap(string target) { Assert.True(Engine.Tap(target), "no element " + target); }
	public static void Swipe(float x, float y) { Engine.Swipe(new Vector2(x, y)); }
}
