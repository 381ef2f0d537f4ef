/*
 * Checks the GamePlay scene and its menus end to end through the example host: each test opens a
 * level or scene with Play's helpers, feeds host commands, and reads back object activity, texts,
 * clips, meters and prefs. Time moves only in wait and key commands, at 1/60 s a frame scaled by
 * Time.timeScale. PlayerPrefs, Time.timeScale and the engine's object list are static and carry
 * over from one test to the next in the same process.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GamePlayTests : Play
{
	[Fact]
	public void LevelsPlaceThePlayerAndShowTheirObjectAndInfo ()
	{
		Level (2);
		// ToString rounds to two places, so the string compare tolerates float noise below 0.005.
		Assert.Equal ("(74.88, 0.99, 29.29) facing (-1.00, 0.00, 0.00)", Get<Transform> ("Player").position + " facing " + Get<Transform> ("Player").forward);
		Assert.True (Active ("Level 2"));
		Assert.False (Active ("Level 1"));
		Assert.StartsWith ("Wait for the person to load Chickens", Shown ("Info"));
		Level (3);
		Assert.Equal ("(-16.47, 0.99, 334.90)", Get<Transform> ("Player").position.ToString ());
		Assert.StartsWith ("Go to Chicken Farm", Shown ("Info"));
	}

	[Fact]
	public void ALevelOutsideOneToTenChangesNothing ()
	{
		// Level 11 is outside 1 to 10, so the player stays at the origin where Make put it, Info
		// keeps its empty text, and every level object stays inactive as built.
		Run (1, "pref Level 11");
		Run (3);
		Assert.Equal ("(0.00, 0.00, 0.00)", Get<Transform> ("Player").position.ToString ());
		Assert.Equal ("", Shown ("Info"));
		for (int i = 1; i <= 10; i++)
			Assert.False (Active ("Level " + i));
	}

	[Fact]
	public void ALevelStartsFrozenBehindTheInfoPanel ()
	{
		Run (1, "pref LevelS 10", "click MainMenu OnClickPlay", "click LevelSelection L_4");
		// At timeScale 0 FixedUpdate, deltaTime and Invoke timers all stand still until OKButton
		// restores 1.
		Assert.Equal (0, Time.timeScale);
		Assert.True (Active ("InfoPanel") && !Active ("InGameUI"));
		Assert.Equal ("Level: 4", Shown ("LevelText"));
		Assert.True (Playing ("bgMusic"));
		Host.Run ("click GameManager OKButton");
		Assert.Equal (1, Time.timeScale);
		Assert.True (Active ("InGameUI") && !Active ("InfoPanel"));
	}

	[Fact]
	public void TheCountdownShowsMinutesAndSecondsThenEndsTheGame ()
	{
		// The numbers fit a 150 s countdown: 150 - 30.3 = 119.7 shows as 1:59; after 119.6 s more,
		// 0.1 s is left and no panel shows; one more second runs it out.
		Level (1, "wait 30.3");
		Assert.Equal ("1:59", Shown ("Timer"));
		Host.Run ("wait 119.6");
		Assert.Equal ("none", GameOver ());
		Host.Run ("wait 1");
		Assert.Equal ("timeup", GameOver ());
		Assert.Equal ("0:00", Shown ("Timer"));
		Assert.Equal (0, Time.timeScale);
		// Restart2 continues only with a stored diamond, so one is set first; a second later the
		// timer reads 2:29, a fresh 150 s less that second.
		Host.Run ("pref diamondPref 1");
		Host.Run ("click GameManager Restart2");
		Host.Run ("wait 1");
		Assert.Equal ("none", GameOver ());
		Assert.Equal ("2:29", Shown ("Timer"));
	}

	[Fact]
	public void AnObstacleEndsTheGameOnce ()
	{
		// After a continue, a second hit shows no panel by itself; ActiveGameOver brings it
		// between 0.45 s and 0.55 s later, that is, between 27 and 33 frames.
		Level (1, "hit Player Obstacle");
		Assert.Equal ("crash", GameOver ());
		Assert.False (Active ("InGameUI"));
		Assert.False (Get<AudioListener> ("Main Camera").enabled);
		Host.Run ("pref diamondPref 1");
		Host.Run ("click GameManager Restart2");
		Assert.True (Get<AudioListener> ("Main Camera").enabled);
		Host.Run ("hit Player Obstacle");
		Assert.Equal ("none", GameOver ());
		Host.Run ("click GameManager ActiveGameOver");
		Host.Run ("wait 0.45");
		Assert.Equal ("none", GameOver ());
		Host.Run ("wait 0.1");
		Assert.Equal ("crash", GameOver ());
	}

	[Fact]
	public void TheWorkerLoadsTheChickensOntoTheTruck ()
	{
		// After one second the worker is 1.5 units along from z 270 toward the crate, and Controls
		// and the car controller stay off.
		Level (1, "wait 1");
		Assert.Equal ("(-10.00, 0.99, 271.50)", Get<Transform> ("Worker").position.ToString ());
		Assert.Equal ("walk1", Get<Animation> ("Worker").clip);
		Assert.False (Active ("Controls"));
		Assert.False (Get<RCC_CarControllerV3> ("Player").enabled);
		Host.Run ("hit Worker Crate");
		Host.Run ("wait 0.1");
		Assert.False (Active ("Crate"));
		Assert.Equal ("walk6", Get<Animation> ("Worker").clip);
		Host.Run ("enter Player Chickens");
		Assert.False (Active ("Chickens") || Active ("Worker"));
		Assert.True (Active ("Load") && Active ("Controls"));
		Assert.True (Get<RCC_CarControllerV3> ("Player").enabled);
	}

	[Fact]
	public void ParkingFillsTheMeterUntilTheLevelIsWon ()
	{
		// The meter gains 0.12 a second while parked: 8.3 s gives 0.996, and 8.4 s gives 1.008,
		// which the clamp holds at 1, and the win follows.
		Level (3, "stay Player Finished", "wait 8.3");
		Assert.Equal (0.996f, Get<Image> ("Parked").fillAmount, 3);
		Assert.False (Active ("WinPanel"));
		Host.Run ("wait 0.1");
		Assert.True (Active ("WinPanel"));
		Assert.Equal (0, Time.timeScale);
		Assert.True (Playing ("boost"));
		Assert.Equal (10, PlayerPrefs.GetInt ("LevelS"));
		Level (1, "stay Player Finished", "wait 2", "hit Player Obstacle", "wait 9");
		Assert.Equal ("crash", GameOver ());
		Assert.False (Active ("WinPanel"));
	}

	[Fact]
	public void TheMeterDrainsOutsideTheParkingZone ()
	{
		// It drains at the same rate: 1 s in gives 0.12, half a second out takes off 0.06, and a
		// further second would go below zero, which clamps to 0.
		Level (1, "stay Player Finished", "wait 1", "exit Player Finished", "wait 0.5");
		Assert.Equal (0.06f, Get<Image> ("Parked").fillAmount, 3);
		Host.Run ("wait 1");
		Assert.Equal (0, Get<Image> ("Parked").fillAmount);
	}

	[Fact]
	public void TheReceiverCarriesTheLoadAwayThenTheLevelIsWon ()
	{
		Level (1, "enter Player Chickens", "stay Player Finished", "wait 1");
		Assert.Equal ("walk1", Get<Animation> ("Receiver").clip);
		Assert.True (Get<Transform> ("Receiver").position.z > 0.9f);
		Host.Run ("hit Receiver Player");
		Host.Run ("exit Player Finished");
		Assert.False (Active ("Load"));
		Assert.True (Active ("Delivery"));
		Host.Run ("wait 0.1");
		Assert.Equal ("walk6", Get<Animation> ("Receiver").clip);
		Host.Run ("hit Receiver endObj");
		Assert.False (Active ("Delivery"));
		Assert.True (Active ("Delivered"));
		Host.Run ("wait 0.95");
		Assert.False (Active ("WinPanel"));
		Host.Run ("wait 0.1");
		Assert.True (Active ("WinPanel"));
	}

	[Fact]
	public void PauseFreezesAndMutesUntilResume ()
	{
		Level (1, "click GameManager OnClickPause");
		Assert.True (Active ("PauseMenu") && !Active ("InGameUI"));
		Assert.False (Get<AudioListener> ("Main Camera").enabled);
		Assert.Equal (0, Time.timeScale);
		Host.Run ("click GameManager OnClickResume");
		Assert.True (Active ("InGameUI") && !Active ("PauseMenu"));
		Assert.True (Get<AudioListener> ("Main Camera").enabled);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void GameOverRestartsLeavesOrQuits ()
	{
		// The line comes from Host's onLoad, with 3 as GamePlay's build index.
		string output = Level (5, "hit Player Obstacle", "click GameManager Restart");
		Assert.Contains ("scene 3 GamePlay loaded", output);
		Assert.Equal ("none", GameOver ());
		Assert.Equal ("Level: 5", Shown ("LevelText"));
		Host.Run ("click GameManager MainMenu");
		Assert.Equal ("MainMenu", Engine.scene);
		Level (1, "hit Player Obstacle");
		// Host.Run returns false only once Engine.quitRequested is set, which Application.Quit
		// does.
		Assert.False (Host.Run ("click GameManager OnClickExit"));
	}

	[Fact]
	public void CoinsAndDiamondsAreCountedAndStored ()
	{
		Level (1, "pref Coins 5", "pref diamondPref 4", "click GameManager CoinsPoints 3");
		Assert.Equal ("3", Shown ("Coins"));
		Assert.Equal (6, PlayerPrefs.GetInt ("Coins"));
		Host.Run ("wait 0.1");
		Assert.Equal ("6", Shown ("Coins"));
		Host.Run ("click GameManager DiamondsPoints 2");
		Host.Run ("click GameManager DiamondsPoints 1");
		// Diamonds add to the stored count: 4 + 2 + 1 = 7.
		Assert.Equal (7, PlayerPrefs.GetInt ("diamondPref"));
	}

	[Fact]
	public void EachSoundPlaysItsClipAndTheMusicStops ()
	{
		// The quotes keep Main Camera as one word in Host.Run, and -2 is parsed as the int
		// argument for playMusic.
		Level (1, "click \"Main Camera\" playMusic -2");
		Assert.False (Playing ("bgMusic"));
		foreach (var (method, clip) in new[] { ("playButtonClickSound", "buttonClick"), ("PlayCrashSound", "Crash"), ("PlayJumpSound", "Jump"),
			("PlayCoinSound", "GetCoin"), ("PlayMagnetSound", "magnet"), ("PlayBoostSound", "boost") }) {
			Assert.False (Playing (clip));
			Host.Run ("click \"Main Camera\" " + method);
			Assert.True (Playing (clip));
		}
		Host.Run ("click \"Main Camera\" playMusic -1");
		Assert.True (Playing ("bgMusic"));
	}

	[Fact]
	public void TheCamerasTakeTurnsAndWrapToTheFirst ()
	{
		Level (1);
		// key C holds C for a single frame, so GetKeyDown is true for that frame only; each step
		// swaps which camera is on.
		foreach (string next in new[] { "key C", "key C", "click \"Main Camera\" CameraSwitchButton", "click \"Main Camera\" CameraSwitchButton" }) {
			bool mainWasOn = Get<Camera> ("Main Camera").enabled;
			Host.Run (next);
			Assert.Equal (mainWasOn, Get<Camera> ("Rear Camera").enabled);
			Assert.Equal (!mainWasOn, Get<Camera> ("Main Camera").enabled);
		}
	}

	[Fact]
	public void EachPressOfCSavesAScaledScreenshot ()
	{
		string before = Directory.GetCurrentDirectory ();
		string folder = Directory.CreateTempSubdirectory ().FullName;
		// CaptureScreenshot writes to a relative path, so the process-wide working directory moves
		// to a temporary folder and is restored in finally.
		Directory.SetCurrentDirectory (folder);
		try {
			Level (1, "key C", "key C");
			byte[] png = File.ReadAllBytes ("ScreenShot_2.png");
			// IHDR keeps width and height big-endian at bytes 16 to 23, after the 8-byte signature
			// and the chunk's length and type; here 160 × 2 = 320 = 1 × 256 + 64, and 90 × 2 =
			// 180.
			Assert.Equal (Screen.width * 2, png[18] * 256 + png[19]);
			Assert.Equal (Screen.height * 2, png[22] * 256 + png[23]);
			Assert.False (File.Exists ("ScreenShot_3.png"));
		} finally {
			Directory.SetCurrentDirectory (before);
			Directory.Delete (folder, true);
		}
	}

	[Fact]
	public void TheWindmillTurnsFiveDegreesASecond ()
	{
		// At 5 degrees a second, 18 s gives 90 degrees about y, which turns forward (0, 0, 1) into
		// (1, 0, 0).
		Level (1, "wait 18");
		Assert.Equal (1, Get<Transform> ("Windmill").forward.x, 3);
		Assert.Equal (0, Get<Transform> ("Windmill").forward.z, 3);
	}

	[Fact]
	public void AdsShowWhereTheGameAsks ()
	{
		string[] start = ["wait 3", "click MainMenu OnClickPlay", "click LevelSelection L_1", "click GameManager OKButton"];
		// Keeps the output lines starting with ad, strips the stub's prefix and any carriage
		// return, and joins the type numbers in order.
		string Ads (string output) => string.Join (",", output.Split ('\n').Where (l => l.StartsWith ("ad"))).Replace ("\r", "").Replace ("ad shown: type ", "");
		Assert.Equal ("16,1,1,1,128,128", Ads (Run (0, [.. start, "click GameManager OnClickPause", "click GameManager OnClickResume",
			"hit Player Obstacle", "click GameManager OnClickExit"])));
		Assert.Equal ("16,1,1,2", Ads (Run (0, [.. start, "stay Player Finished", "wait 10"])));
		Assert.Equal ("16,1,1,128", Ads (Run (0, [.. start, "wait 152"])));
	}

	[Fact]
	public void AWinUnlocksTheNextLevelAndNextOpensLevelSelection ()
	{
		Run (1, "pref LevelS 0", "click MainMenu OnClickPlay", "click LevelSelection L_1", "click GameManager OKButton",
			"stay Player Finished", "wait 9", "click GameManager OnNext");
		Assert.Equal ("LevelSelection", Engine.scene);
		Assert.Equal (2, PlayerPrefs.GetInt ("LevelS"));
		Assert.False (Active ("2"));
		Host.Run ("click LevelSelection L_2");
		Assert.Equal ("GamePlay", Engine.scene);
		Assert.Equal ("Level: 2", Shown ("LevelText"));
	}

	[Fact]
	public void ContinueSpendsOneStoredDiamond ()
	{
		// Each continue spends one diamond, 2 to 1 to 0; with none left Restart2 leaves the crash
		// panel up. The 0.6 s waits outlast the panel's delay.
		Level (1, "pref diamondPref 2", "hit Player Obstacle", "click GameManager Restart2");
		Assert.Equal ("none", GameOver ());
		Assert.Equal (1, Time.timeScale);
		Host.Run ("click GameManager ActiveGameOver");
		Host.Run ("wait 0.6");
		Host.Run ("click GameManager Restart2");
		Assert.Equal (0, PlayerPrefs.GetInt ("diamondPref"));
		Host.Run ("click GameManager ActiveGameOver");
		Host.Run ("wait 0.6");
		Host.Run ("click GameManager Restart2");
		Assert.Equal ("crash", GameOver ());
		Assert.Equal (0, PlayerPrefs.GetInt ("diamondPref"));
	}

	[Fact]
	public void RateUsOpensTheRatePage ()
	{
		string output = Level (1, "hit Player Obstacle", "click GameManager RateUs");
		Assert.Contains ("OpenURL http://www.studio.example/privacy-policy/", output);
		Assert.True (Playing ("buttonClick"));
	}
}
