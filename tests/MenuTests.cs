using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void SplashSetsUpAdsThenOpensTheMainMenu ()
	{
		string output = Run (0, "wait 2.9");
		Assert.Contains ("ad shown: type 16", output);
		Assert.Equal ("Splash", Engine.scene);
		Run (0, "wait 3");
		Assert.Equal ("MainMenu", Engine.scene);
	}
}
