using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GamePlayTests : Play
{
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
