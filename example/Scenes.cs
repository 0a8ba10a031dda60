// The scene table of ../shared/jobs.md: the engine's scene files are not in the repository, so the
// host builds each scene from the scripts it holds, in Start order, and its prefabs.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Scenes
{
	static readonly Type[] Nets = { typeof(TrainingInit), typeof(TrainSetUp), typeof(TrainBowlingMachine), typeof(TrainGameControl),
		typeof(TrainBasicTap), typeof(TrainSounds), typeof(TrainShotResult), typeof(TrainMarker) };
	static readonly Type[] NetsBall = { typeof(TrainBall), typeof(TrainTiming), typeof(Rigidbody), typeof(Collider) };

	static readonly Dictionary<string, Type[]> scripts = new Dictionary<string, Type[]>
	{
		{ "Loading", new[] { typeof(Loading) } },
		{ "MenuPlayer", new[] { typeof(MenuPlayerSelect) } },
		{ "MenuMain", new[] { typeof(MenuMenu) } },
		{ "Difficulty", new[] { typeof(DifficultySetup) } },
		{ "MenuMissions", new[] { typeof(MenuMissions) } },
		{ "WorldTour", new[] { typeof(WorldTour) } },
		{ "Main", new[] { typeof(ShotResult), typeof(GameControl), typeof(Initialise), typeof(BasicTap), typeof(Bowler),
			typeof(Sounds), typeof(Mistakes), typeof(Missions), typeof(Fireworks), typeof(ReadyScreen) } },
		{ "Main_changeover", new[] { typeof(OutChangeOver) } },
		{ "Out", new[] { typeof(Out) } },
		{ "TutorialA", new[] { typeof(TutorialA) }.Concat(Nets).ToArray() },
		{ "Training", Nets },
		{ "MainTwoPlayer", new[] { typeof(TPShotResult), typeof(TPGameControl), typeof(TPInitialise), typeof(TPBasicTap), typeof(Bowler),
			typeof(Sounds), typeof(Mistakes), typeof(Fireworks) } },
		{ "Main_changeoverTwoPlayer", new[] { typeof(OutChangeOver) } },
	};

	static readonly Dictionary<string, Type[]> balls = new Dictionary<string, Type[]>
	{
		{ "Main", new[] { typeof(Timing), typeof(ShotResult), typeof(Rigidbody), typeof(Collider) } },
		{ "TutorialA", NetsBall },
		{ "Training", NetsBall },
		{ "MainTwoPlayer", new[] { typeof(TPTiming), typeof(TPShotResult), typeof(Rigidbody), typeof(Collider) } },
	};

	/// <summary>Builds the named scene: the touch plug-in, the ball prefab, then each script on an object of its own.</summary>
	public static void Build(string name)
	{
		Engine.Print("scene " + name);
		new GameObject("FingerGestures").AddComponent<FingerGestures>();
		Type[] list;
		if (balls.TryGetValue(name, out list)) Engine.Prefab("ball", list);
		if (!scripts.TryGetValue(name, out list)) Engine.Print("no scene named " + name);
		else foreach (Type t in list) new GameObject(t.Name).AddComponent(t);
	}
}
