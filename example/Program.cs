// The game's start: builds the scene, then runs frames and turns typed commands into touches, tilts and clicks.
// dotnet run --project example [version-check-url]
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Scene scene = Scene.Build(args.Length > 0 ? args[0] : Scene.VersionUrl);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			string command = words.Length > 0 ? words[0] : "";
			string argument = words.Length > 1 ? words[1] : "";
			if (command == "quit")
				return;
			else if (command == "run")
				Engine.Run(int.Parse(argument));
			else if (command == "touch")
				Input.touchCount = int.Parse(argument);
			else if (command == "tilt")
				Input.acceleration = new Vector3(float.Parse(argument, CultureInfo.InvariantCulture), 0, 0);
			else if (command == "click")
				Console.WriteLine(scene.Click(argument));
			else if (command == "show")
				Console.WriteLine(scene.Show());
			else if (command != "")
				Console.WriteLine("commands: run N, touch N, tilt X, click BUTTON, show, quit");
		}
	}
}
