// Starts the game as the Android player would: PlayerPrefs in playerprefs.txt, then one typed
// command a line, each followed by the screen. Ends at end of input or when the game quits.
using System;
using UnityEngine;

static class Program
{
	static void Main()
	{
		PlayerPrefs.UseFile("playerprefs.txt");
		Play.Build();
		Console.WriteLine(Play.Screen());
		string line;
		while (!Application.quitting && (line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			var said = Play.Command(line.Trim());
			if (said != null) Console.WriteLine(said);
			Console.WriteLine(Play.Screen());
		}
	}
}
