/*
 * Each test starts a scene through Run, presets stored preferences with "pref" commands, clicks
 * menu buttons, then checks printed output, the current scene, UI objects and PlayerPrefs.
 * Host.Run continues the same session without resetting what was printed.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void SplashSetsUpAdsThenOpensTheMainMenu ()
	{
		string output = Run (0, "wait 2.9");
		Assert.Contains ("ad shown: type 16", output);
		Assert.Equal ("Splash", Engine.scene);
		// Run restarts scene 0 and clears output, so this three-second wait starts from a fresh
		// splash.
		Run (0, "wait 3");
		Assert.Equal ("MainMenu", Engine.scene);
	}

	[Fact]
	public void MainMenuPlaysMoreAndRates ()
	{
		Run (0, "wait 3", "click MainMenu More");
		Assert.True (Get<AudioSource> ("MainMenu").isPlaying);
		// Host.Run is used instead of Run so that Printed collects output from all three clicks.
		Host.Run ("click MainMenu Rate");
		Host.Run ("click MainMenu OnClickPlay");
		string output = Printed;
		Assert.Contains ("OpenURL https://play.google.com/store/apps/developer?id=Example+Studio", output);
		Assert.Contains ("OpenURL http://www.studio.example/privacy-policy/", output);
		Assert.Contains ("ad shown: type 1", output);
		Assert.Equal ("LevelSelection", Engine.scene);
	}

	[Fact]
	public void AnOpenLevelStartsGamePlay ()
	{
		Run (1, "pref LevelS 3", "click MainMenu OnClickPlay");
		Assert.False (Active ("2") || Active ("3"));
		Assert.True (Active ("4") && Active ("10"));
		Run (2, "click LevelSelection L_3");
		Assert.Equal ("GamePlay", Engine.scene);
		Assert.Equal (3, PlayerPrefs.GetInt ("Level"));
	}

	[Fact]
	public void WithNoLevelStoredOnlyLevelOneIsOpen ()
	{
		// With LevelS 0, clicking L_2 should neither change the scene nor overwrite the stored
		// Level 7.
		Run (1, "pref LevelS 0", "pref Level 7", "click MainMenu OnClickPlay", "click LevelSelection L_2");
		Assert.True (Active ("2"));
		Assert.False (Get<Image> ("B2").raycastTarget);
		Assert.Equal ("LevelSelection", Engine.scene);
		Assert.Equal (7, PlayerPrefs.GetInt ("Level"));
		Run (2, "click LevelSelection L_1");
		Assert.Equal (1, PlayerPrefs.GetInt ("Level"));
		Assert.Equal ("GamePlay", Engine.scene);
	}
}
