using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Plays the game through the example host, as a user would, and keeps what it printed.
/// </summary>
public abstract class Play
{
	protected static string Run (int scene, params string[] commands)
	{
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		Host.Start (scene);
		foreach (string command in commands)
			Host.Run (command);
		return output.ToString ();
	}

	/// <summary>
	/// Opens level n from the level selection, with every level unlocked.
	/// </summary>
	protected static string Level (int n, params string[] commands)
	{
		return Run (1, ["pref LevelS 10", "click MainMenu OnClickPlay", "click LevelSelection L_" + n, .. commands]);
	}

	protected static GameObject Find (string name) => GameObject.Find (name);
}
