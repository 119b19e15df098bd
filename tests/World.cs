using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts scenes as the player does, from an empty PlayerPrefs store, and reads what they drew.
/// </summary>
static class World
{
	public static readonly List<string> Printed = new List<string>();
	static readonly string defaultResources;

	static World()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "standin-tests-" + Environment.ProcessId + ".txt"));
		defaultResources = Resources.Root;
		PlayerLoop.Print = Printed.Add;
	}

	/// <summary>Clears everything; setup runs before the scene loads.</summary>
	public static void Start(string scene, int width = 720, int height = 1280, string kurtconfig = null, Action setup = null)
	{
		Fresh(width, height, kurtconfig);
		setup?.Invoke();
		PlayerLoop.LoadLevel(scene);
		PlayerLoop.Frames(2);
	}

	public static void Fresh(int width = 720, int height = 1280, string kurtconfig = null)
	{
		PlayerLoop.Reset();
		UnityEngine.Random.InitState(1);
		PlayerPrefs.DeleteAll();
		ForgetCaches();
		Printed.Clear();
		PlayerLoop.SetScreen(width, height);
		Resources.Root = defaultResources;
		if (kurtconfig != null)
		{
			string dir = Directory.CreateTempSubdirectory().FullName;
			File.WriteAllText(Path.Combine(dir, "kurtconfig.txt"), kurtconfig);
			Resources.Root = dir;
		}
	}

	/// <summary>Forgets what the game cached of PlayerPrefs, as a new run of the player would.</summary>
	static void ForgetCaches()
	{
		PlayerPrefs.Reload();
		typeof(CMProgressTracker).GetField("_LevelScores", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
	}

	/// <summary>A new run of the player, with the settings and progress saved by the last.</summary>
	public static void Restart(string scene = null)
	{
		PlayerLoop.Reset();
		ForgetCaches();
		if (scene == null) return;
		PlayerLoop.LoadLevel(scene);
		PlayerLoop.Frames(2);
	}

	public static string Scene => PlayerLoop.LoadedLevel;

	public static bool Shows(string text) => PlayerLoop.Drawn.Any(d => d.Text == text);

	public static bool ShowsPart(string text) => PlayerLoop.Drawn.Any(d => (d.Text ?? "").Contains(text));

	/// <summary>Runs frames until something shows the text, for at most that long.</summary>
	public static bool Appears(string text, float seconds)
	{
		for (int i = 0; i < seconds * 60 && !ShowsPart(text); i++) PlayerLoop.Frame();
		return ShowsPart(text);
	}

	public static void Click(string text, int frames = 0) => Assert.True(PlayerLoop.Click(text, frames), "nothing shows " + text);

	public static void Wait(float seconds) => PlayerLoop.Frames((int)(seconds * 60));
}
