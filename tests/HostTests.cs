/*
 * Smoke tests for the text host. Each scene in Engine.Scenes loads from a fresh start and prints
 * its name after a second. A mistyped command, object, method or scene each prints its own error,
 * and the commands after it still run.
 */
using UnityEngine;
using Xunit;

public class HostTests
{
	[Fact]
	public void EveryScenePlaysASecond()
	{
		Game.Start();
		foreach (var scene in Engine.Scenes.ToArray())
		{
			Game.Start();
			Assert.Contains("scene: " + scene.Key + "\n", Game.Do("load " + scene.Key, "wait 1", "look"));
		}
	}

	[Fact]
	public void AMistypedCommandOrNameSaysSoAndTheHostReadsOn()
	{
		Game.Start();
		string output = Game.Do("lok", "click Nowhere", "press MenuHandler Fly", "load Level99", "look");
		Assert.Contains("unknown command: lok", output);
		Assert.Contains("nothing named Nowhere here", output);
		Assert.Contains("MenuHandler has no Fly", output);
		Assert.Contains("Scene 'Level99' couldn't be loaded", output);
		Assert.Contains("scene: Menu\n", output);
	}
}
