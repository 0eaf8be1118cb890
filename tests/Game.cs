using System;
using System.IO;
using UnityEngine;
using Xunit;

// Engine state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the host afresh and types commands into it, as a player would.</summary>
public static class Game
{
	/// <summary>A fresh start on the Menu; what it printed.</summary>
	public static string Start()
	{
		return Capture(Player.Start);
	}

	/// <summary>What the commands printed; no script may have thrown.</summary>
	public static string Do(params string[] commands)
	{
		return Capture(() => { foreach (string command in commands) Player.Run(command); });
	}

	static string Capture(Action action)
	{
		TextWriter console = Console.Out;
		var output = new StringWriter();
		Console.SetOut(output);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		Assert.Empty(Engine.Exceptions);
		return output.ToString().Replace("\r\n", "\n");
	}
}
