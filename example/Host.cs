// The example host: plays the engine's part for the game in src/. It registers the scenes, loads
// one, and runs commands, one a line, from standard input until "quit" or the end of input.
using System;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Host
{
	// One frame of the example lasts 1/60 s.
	const float frame = 1f / 60;
	static bool loaded;

	static Host ()
	{
		Scenes.Register ();
		Engine.onLoad = name => {
			loaded = true;
			Console.WriteLine ("scene " + Application.loadedLevel + " " + name + " loaded");
		};
	}

	public static void Main ()
	{
		Start (0);
		string line;
		while ((line = Console.ReadLine ()) != null && Run (line)) {
		}
	}

	/// <summary>
	/// Starts the game afresh at that scene.
	/// </summary>
	public static void Start (int scene)
	{
		Engine.quitRequested = false;
		Time.timeScale = 1;
		SceneManager.LoadScene (scene);
		Settle ();
	}

	/// <summary>
	/// Carries out a pending load, and gives a new scene its first frame before the next command,
	/// as the engine shows a scene before anyone can touch it.
	/// </summary>
	static void Settle ()
	{
		Engine.Flush ();
		while (loaded) {
			loaded = false;
			Engine.Frame (frame);
		}
	}

	/// <summary>
	/// Runs one command; false once the game is to stop.
	/// </summary>
	public static bool Run (string line)
	{
		string[] a = Regex.Matches (line, "\"([^\"]*)\"|\\S+").Select (m => m.Groups[1].Success ? m.Groups[1].Value : m.Value).ToArray ();
		if (a.Length == 0)
			return true;
		if (a[0] == "quit")
			return false;
		switch (a[0] + "/" + a.Length) {
		case "wait/2":
			for (int i = (int)Math.Round (double.Parse (a[1], CultureInfo.InvariantCulture) / frame); i > 0; i--)
				Engine.Frame (frame);
			break;
		case "key/2":
			if (!Enum.TryParse (a[1], out KeyCode key)) {
				Console.WriteLine ("no key " + a[1]);
				break;
			}
			Input.Hold (key, true);
			Engine.Frame (frame);
			Input.Hold (key, false);
			break;
		case "click/3":
		case "click/4":
			GameObject target = Find (a[1]);
			if (target != null && !target.SendMessage (a[2], a.Length > 3 ? int.Parse (a[3]) : null))
				Console.WriteLine ("no script of " + a[1] + " has " + a[2]);
			break;
		case "hit/3":
			Touch (a, "OnCollisionEnter", o => new Collision { gameObject = o });
			break;
		case "enter/3":
		case "stay/3":
		case "exit/3":
			string when = char.ToUpper (a[0][0]) + a[0].Substring (1);
			Touch (a, "OnTrigger" + when, o => o.GetComponent<Collider> () ?? o.AddComponent<Collider> ());
			break;
		case "pref/2":
			Console.WriteLine (a[1] + " = " + PlayerPrefs.GetInt (a[1]));
			break;
		case "pref/3":
			PlayerPrefs.SetInt (a[1], int.Parse (a[2]));
			break;
		case "show/1":
			Show ();
			break;
		default:
			Console.WriteLine ("unknown command: " + line);
			break;
		}
		Settle ();
		if (Engine.quitRequested)
			Console.WriteLine ("Quit");
		return !Engine.quitRequested;
	}

	static GameObject Find (string name)
	{
		GameObject o = GameObject.Find (name);
		if (o == null)
			Console.WriteLine ("no active object " + name);
		return o;
	}

	/// <summary>
	/// Sends the contact to both objects, each told of the other.
	/// </summary>
	static void Touch (string[] a, string message, Func<GameObject, object> other)
	{
		GameObject first = Find (a[1]), second = Find (a[2]);
		if (first != null && second != null) {
			first.SendMessage (message, other (second));
			second.SendMessage (message, other (first));
		}
	}

	static void Show ()
	{
		Console.WriteLine ("scene " + Engine.scene + ", timeScale " + Time.timeScale);
		foreach (GameObject o in Engine.objects.Where (o => o.activeSelf))
			Console.WriteLine (o.name + " " + o.transform.position + " facing " + o.transform.forward + ": "
				+ string.Join (", ", o.GetComponents<Behaviour> ().Select (Describe)));
	}

	static string Describe (Behaviour c)
	{
		string state = c switch {
			UnityEngine.UI.Text t => " \"" + t.text + "\"",
			UnityEngine.UI.Image i => string.Format (CultureInfo.InvariantCulture, " fill {0:0.###} sprite {1} raycastTarget {2}", i.fillAmount, i.sprite?.name ?? "none", i.raycastTarget),
			AudioSource s => " " + s.clip?.name + (s.isPlaying ? " playing" : ""),
			Animation n => " " + n.clip,
			_ => "",
		};
		return c.GetType ().Name + state + (c.enabled ? "" : " (off)");
	}
}
