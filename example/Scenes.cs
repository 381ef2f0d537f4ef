// The four scenes in build order, built in code as their scene files would hold them: every
// script of src/ on its object, and every field that a script reads wired to a real object.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder runs inside Engine.Flush while Engine.loading is set, so nothing here triggers
/// Awake; Flush then wakes the active objects in creation order, and the inactive ones wake on
/// their first SetActive(true).
/// </summary>
static class Scenes
{
	/// <summary>
	/// The call order fixes the build indexes: Splash 0, MainMenu 1, LevelSelection 2, GamePlay 3,
	/// which LoadScene(int) and Host.Start use.
	/// </summary>
	public static void Register ()
	{
		Engine.AddScene ("Splash", () => Add<Splash> ("Splash").loadTime = 3);
		Engine.AddScene ("MainMenu", () => {
			MainMenu menu = Add<MainMenu> ("MainMenu");
			menu.click = Click (menu);
		});
		Engine.AddScene ("LevelSelection", LevelSelection);
		Engine.AddScene ("GamePlay", GamePlay);
	}

	/// <summary>
	/// The constructor adds the object to Engine.objects as active; deactivating it afterwards
	/// hides it from GameObject.Find and FindGameObjectWithTag.
	/// </summary>
	static GameObject Make (string name, bool active = true, string tag = "Untagged")
	{
		GameObject o = new GameObject (name) { tag = tag };
		o.SetActive (active);
		return o;
	}

	/// <summary>
	/// Every component made this way gets an object of its own, named as given.
	/// </summary>
	static T Add<T> (string name, bool active = true) where T : Component, new ()
	{
		return Make (name, active).AddComponent<T> ();
	}

	/// <summary>
	/// Only x and z vary; every placed object sits at height 0.99.
	/// </summary>
	static GameObject At (GameObject o, float x, float z)
	{
		o.transform.position = new Vector3 (x, 0.99f, z);
		return o;
	}

	/// <summary>
	/// The source sits on the script's own object and holds a placeholder clip named click.
	/// </summary>
	static AudioSource Click (Component c)
	{
		AudioSource source = c.gameObject.AddComponent<AudioSource> ();
		source.clip = new AudioClip ("click");
		return source;
	}

	/// <summary>
	/// Sets the script's field of that name (B1..B10, lvl1..lvl10, the clips).
	/// </summary>
	static void Set (object script, string field, object value)
	{
		// GetField without flags finds public fields only; an unknown name gives null, and the
		// build then fails with a NullReferenceException.
		script.GetType ().GetField (field).SetValue (script, value);
	}

	static void LevelSelection ()
	{
		LevelSelection menu = Add<LevelSelection> ("LevelSelection");
		menu.click = Click (menu);
		for (int i = 1; i <= 10; i++) {
			Button button = Add<Button> ("B" + i);
			button.gameObject.AddComponent<Image> ();
			Set (menu, "B" + i, button);
			// Levels 2 to 10 also get a bare active object named by the number, which the tests
			// look up by that name.
			if (i > 1)
				Make (i.ToString ());
		}
	}

	static void GamePlay ()
	{
		GameObject cam = Make ("Main Camera");
		cam.AddComponent<AudioListener> ();
		AudioScript audio = cam.AddComponent<AudioScript> ();
		foreach (string clip in new[] { "bgMusic", "buttonClick", "Crash", "GetCoin", "Jump", "magnet", "boost" })
			Set (audio, clip, new AudioClip (clip));
		// The main camera comes first in the array, and the separate Rear Camera second.
		cam.AddComponent<CameraController> ().cameras = new[] { cam.AddComponent<Camera> (), Add<Camera> ("Rear Camera") };
		cam.AddComponent<ScreenShot> ();

		// The player comes before the farm worker: StartingScript.Start needs ControllerScript's.
		GameObject player = Make ("Player", tag: "Player");
		// Load starts inactive and is shared: it is also the ending script's plyrObj, just as
		// Controls is shared with the farm worker.
		GameObject load = Make ("Load", false);
		GameObject controls = Make ("Controls");
		ControllerScript driver = player.AddComponent<ControllerScript> ();
		driver.myObj = load;
		driver.control = controls;
		Add<StaticVariables> ("StaticVariables").rcc_script = player.AddComponent<RCC_CarControllerV3> ();

		// The crate stands 10 units ahead of the worker along z.
		GameObject worker = At (Make ("Worker"), -10, 270);
		worker.AddComponent<Animation> ();
		StartingScript farm = worker.AddComponent<StartingScript> ();
		farm.target = At (Make ("Crate", tag: "Pickable"), -10, 280).transform;
		farm.target1 = player.transform;
		farm.myObj = Make ("Chickens", false, "Pickable");
		farm.control = controls;

		Make ("Obstacle", tag: "Hardle");
		Make ("Finished");
		GameObject receiver = At (Make ("Receiver"), 0, 0);
		receiver.AddComponent<Animation> ();
		EndingScript ending = receiver.AddComponent<EndingScript> ();
		ending.myObj = Make ("Delivery", false);
		ending.endObj = At (Make ("endObj"), 10, 0);
		ending.endObj1 = Make ("Delivered", false);
		ending.plyrObj = load;

		Levels levels = Add<Levels> ("Levels");
		levels.Player = player;
		levels.info = Add<Text> ("Info");
		// All ten level objects start inactive.
		for (int i = 1; i <= 10; i++)
			Set (levels, "lvl" + i, Make ("Level " + i, false));

		GameManager game = Add<GameManager> ("GameManager");
		game.distanceCovered = Add<Text> ("Timer");
		game.finalscore = Add<Text> ("FinalScore");
		game.coinCounter = Add<Text> ("Coins");
		game.diamondText = Add<Text> ("LevelText");
		game.diamondInfoText = Add<Text> ("DiamondInfo");
		game.gameOverPanel = Add<Image> ("GameOverPanel", false).gameObject;
		game.inGame_UI = Make ("InGameUI", false);
		game.pauseMenu = Make ("PauseMenu", false);
		game.winPanel = Make ("WinPanel", false);
		game.infoPanel = Make ("InfoPanel", false);
		game.crashImg = new Sprite ("crash");
		game.timeupImg = new Sprite ("timeup");
		game.parked = Add<Image> ("Parked");
		// The meter starts empty; the setter clamps any value outside 0 to 1.
		game.parked.fillAmount = 0;

		Add<Rotating> ("Windmill");
	}
}
