using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh start of the game, as the example host starts it, with its own save folder; keeps the
/// lines a player would see change.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected readonly string DataPath = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
	protected readonly List<string> Seen = new List<string>();

	protected void Launch()
	{
		Seen.Clear();
		Player.Start(DataPath, Seen.Add);
	}

	/// <summary>A first launch through consent, sign-in and permission to the main menu.</summary>
	protected void LaunchToMenu()
	{
		Launch();
		Player.Wait(8);
		Player.Tap("SignInButton");
		Player.Wait(4);
		Player.Tap("IAgreeButton");
		Player.Wait(3);
		Player.Tap("ContinuePerButton");
		Player.Wait(12);
	}

	protected static T Find<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	protected bool SawLine(string line) { return Seen.Contains(line); }

	public void Dispose()
	{
		EngineHost.Reset();
		if (Directory.Exists(DataPath)) Directory.Delete(DataPath, true);
	}
}
