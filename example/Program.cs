using System;
using System.IO;
using System.Globalization;

/// <summary>
/// Starts the game from FirstScene, prints what a player would see change, and reads commands:
/// tap NAME, hold NAME... SECONDS, swipe up|down|left|right, wait SECONDS, quit. Saves go to ./save,
/// or to the folder named by GAME_SAVE_DIR.
/// </summary>
public static class Program
{
	public static void Main()
	{
		string data = Environment.GetEnvironmentVariable("GAME_SAVE_DIR");
		if (string.IsNullOrEmpty(data)) data = Path.Combine(Directory.GetCurrentDirectory(), "save");
		Player.Start(data, Console.WriteLine);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] w = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0) continue;
			try
			{
				if (w[0] == "quit") break;
				else if (w[0] == "tap" && w.Length == 2) Player.Tap(w[1].Trim());
				else if (w[0] == "hold" && w.Length == 2 && w[1].Trim().Contains(' '))
				{
					string[] h = w[1].Split(' ', StringSplitOptions.RemoveEmptyEntries);
					Player.Hold(float.Parse(h[h.Length - 1], CultureInfo.InvariantCulture), h[..^1]);
				}
				else if (w[0] == "swipe" && w.Length == 2) Player.Swipe(w[1].Trim());
				else if (w[0] == "wait" && w.Length == 2) Player.Wait(float.Parse(w[1], CultureInfo.InvariantCulture));
				else Console.Error.WriteLine("commands: tap NAME, hold NAME... SECONDS, swipe up|down|left|right, wait SECONDS, quit");
			}
			catch (ArgumentException e) { Console.Error.WriteLine(e.Message); }
			catch (FormatException e) { Console.Error.WriteLine(e.Message); }
		}
	}
}
