using System;

/// <summary>The start: one command a line from standard input, until it ends.</summary>
public static class Program
{
	public static void Main()
	{
		Player.Start();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (Console.IsInputRedirected) Console.WriteLine("> " + line);
			Player.Run(line);
		}
	}
}
