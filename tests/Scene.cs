// Shared start for the tests: the engine stand-in is one static world, so tests run one at a time
// and each begins from a reset world, with PlayerPrefs in a file of its own.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Scene
{
	/// <summary>Resets the world and loads a scene as the example does.</summary>
	public static void Load(string name, string prefs = "")
	{
		string path = Path.Combine(Path.GetTempPath(), "playerprefs-test.txt");
		File.WriteAllText(path, prefs);
		Environment.SetEnvironmentVariable("PLAYERPREFS", path);
		Host.Out = TextWriter.Null;
		Host.Reset();
		Scenes.Register();
		Host.Load(name);
	}

	public static void Run(params string[] commands) { foreach (string c in commands) Host.Command(c); }

	public static T Find<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

	public static int Count(string text) { return Host.Lines.Count(l => l.Contains(text)); }

	public static void NoErrors() { Assert.Empty(Host.Errors); }
}
