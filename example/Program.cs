// Starts the game at scene "Loading" as the engine would, then reads one command a line:
//   wait S | tap NAME | tap | swipe up|down|left|right | key escape | show
// With a file named (dotnet run -- FILE), the saved values are read from it at the start and
// written to it when the input ends or the game quits.
using System;
using System.Globalization;
using UnityEngine;

Engine.BuildScene = Scenes.Build;
Engine.NewGame("Loading", args.Length > 0 ? args[0] : null);
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null)
{
	string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0 || words[0].StartsWith("#")) continue;
	Console.WriteLine("> " + line.Trim());
	string arg = words.Length > 1 ? words[1].Trim() : null;
	switch (words[0])
	{
		case "wait":
			Engine.Wait(float.Parse(arg, CultureInfo.InvariantCulture));
			break;
		case "tap":
			if (!Engine.Tap(arg)) Console.WriteLine("no element named " + arg);
			break;
		case "swipe":
			if (arg == "up") Engine.Swipe(new Vector2(0, 100));
			else if (arg == "down") Engine.Swipe(new Vector2(0, -100));
			else if (arg == "left") Engine.Swipe(new Vector2(-100, 0));
			else if (arg == "right") Engine.Swipe(new Vector2(100, 0));
			else Console.WriteLine("swipe up, down, left or right");
			break;
		case "key":
			if (arg == "escape") Engine.Key(KeyCode.Escape);
			else Console.WriteLine("only the escape key is known");
			break;
		case "show":
			foreach (string s in Engine.Show()) Console.WriteLine(s);
			break;
		default:
			Console.WriteLine("commands: wait S, tap NAME, tap, swipe up|down|left|right, key escape, show");
			break;
	}
}
if (Engine.quit) Console.WriteLine("game quit");
Engine.Keep();
