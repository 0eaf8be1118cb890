using System;
using System.IO;
using UnityEngine;
using Xunit;

// Engine state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the host afresh and types commands into it, as a player would.</summary>
public static class Game
{
	public static string Play(params string[] commands)
	{
		TextWriter console = Console.Out;
		var output = new StringWriter();
		Console.SetOut(output);
		try
		{
			Player.Start();
			foreach (string command in commands) Player.Run(command);
		}
		finally
		{
			Console.SetOut(console);
		}
		Assert.Empty(Engine.Exceptions);
		return output.ToString();
	}
}
