// dotnet run --project example -- [SCENE] [STEP...] [--data DIR]
// Starts at SCENE (default Intro), runs the steps, then one more second, and prints the active
// scene and savedata.sav. Without steps it waits 10 s (the intro's run to the Main Menu).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Stubs;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
	static int Main(string[] args)
	{
		string scene = null;
		string data = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".example-game");
		List<string> steps = new List<string>();
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--data" && i + 1 < args.Length) data = args[++i];
			else if (scene == null && steps.Count == 0 && !args[i].Contains(":") && args[i] != "pad") scene = args[i];
			else steps.Add(args[i]);
		}
		if (steps.Count == 0) steps.Add("wait:10");

		Scenes.Loaded = name => Console.WriteLine("Scene loaded: " + name);
		Scenes.Start(scene ?? "Intro", data);
		foreach (string step in steps)
		{
			if (Host.Quit) break;
			try { Run(step.Split(':')); }
			catch (Exception e) { Console.WriteLine("Step " + step + " failed: " + e); }
		}
		Host.Run(1);

		Console.WriteLine("Active scene: " + SceneManager.GetActiveScene().name);
		string save = Path.Combine(data, "savedata.sav");
		Console.WriteLine("savedata.sav: " + (File.Exists(save) ? File.ReadAllText(save) : "(none)"));
		return 0;
	}

	static void Run(string[] s)
	{
		switch (s[0])
		{
			case "wait": Host.Run(Number(s[1])); break;
			case "hold": Host.Press(s[1]); Host.Run(Number(s[2])); Host.Release(s[1]); Host.Frame(); break;
			case "press": Host.Press(s[1]); Host.Frame(); Host.Release(s[1]); Host.Frame(); break;
			case "click": Scenes.Click(s[1]); Host.Frame(); break;
			case "set": Scenes.Set(s[1], Number(s[2])); Host.Frame(); break;
			case "touch": Scenes.Touch(s[1], s[2], s.Length > 3 ? Velocity(s[3]) : Vector2.zero); Host.Frame(); break;
			case "pad": Host.ConnectGamepad(); Host.Frame(); break;
			default: throw new ArgumentException("unknown step");
		}
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	// "VX,VY", or one number V for (0, V).
	static Vector2 Velocity(string s)
	{
		string[] v = s.Split(',');
		return v.Length > 1 ? new Vector2(Number(v[0]), Number(v[1])) : new Vector2(0, Number(v[0]));
	}
}
