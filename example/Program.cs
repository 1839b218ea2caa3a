using System;
using UnityEngine;

/// <summary>
/// The start: `dotnet run --project example [free]`, commands on standard input (see README).
/// Settings are kept in game.prefs in the working directory.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Host host = new Host("game.prefs", args.Length > 0 && args[0] == "free");
		string line;
		while (!EngineHost.quit && (line = Console.ReadLine()) != null) {
			string answer = host.Run(line);
			if (answer != null) { Console.WriteLine(answer); }
		}
		if (!EngineHost.quit) { Application.Quit(); }
	}
}
