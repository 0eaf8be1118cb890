using UnityEngine;
using Xunit;

public class HostTests
{
	[Fact]
	public void StartsOnTheMenuAndPlaysIntoTheCharacterSelect()
	{
		string output = Game.Play("look", "press MenuHandler Play_Pressed", "wait 2", "look", "lok");
		Assert.Contains("scene: Menu", output);
		Assert.Contains("SignInText: Sign In", output);
		Assert.Contains("scene: CrocsSelectD", output);
		Assert.Contains("CashText: CASH:100", output);
		Assert.Contains("unknown command: lok", output);
	}

	[Fact]
	public void EveryScenePlaysASecond()
	{
		Game.Play();
		foreach (var scene in Engine.Scenes.ToArray())
		{
			string output = Game.Play("load " + scene.Key, "wait 1", "look");
			Assert.Contains("scene: " + scene.Key, output);
		}
	}
}
