using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Plays the game through the example host, as a user would, and keeps what it printed.
/// </summary>
public abstract class Play
{
	static StringWriter output;

	/// <summary>
	/// All that the game printed since the last start.
	/// </summary>
	protected static string Printed => output.ToString ();

	protected static string Run (int scene, params string[] commands)
	{
		output = new StringWriter ();
		Console.SetOut (output);
		Host.Start (scene);
		foreach (string command in commands)
			Host.Run (command);
		return Printed;
	}

	/// <summary>
	/// Opens level n from the main menu with every level unlocked, and starts play.
	/// </summary>
	protected static string Level (int n, params string[] commands)
	{
		return Run (1, ["pref LevelS 10", "click MainMenu OnClickPlay", "click LevelSelection L_" + n, "click GameManager OKButton", .. commands]);
	}

	protected static bool Active (string name) => GameObject.Find (name) != null;

	protected static T Get<T> (string name) where T : Component => GameObject.Find (name).GetComponent<T> ();

	protected static string Shown (string text) => Get<Text> (text).text;

	protected static bool Playing (string clip) => GameObject.Find ("Main Camera").GetComponents<AudioSource> ().Any (s => s.clip.name == clip && s.isPlaying);

	protected static string GameOver () => Active ("GameOverPanel") ? Get<Image> ("GameOverPanel").sprite.name : "none";
}
