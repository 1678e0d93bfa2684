using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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

	/// <summary>From the main menu into a run: tap to start, the Run card, the runner and its costume; the intro plays.</summary>
	protected static void TapIntoRun()
	{
		Player.Tap("TapToStartButton");
		Player.Wait(3);
		Player.Tap("CardRunButton");
		Player.Wait(4);
		Player.Tap("CCSelectButton");
		Player.Wait(2);
		Player.Tap("CCCSelectButton");
		Player.Wait(12);
	}

	/// <summary>The route's end checkpoint, as a level has it, that many metres ahead of the runner.</summary>
	protected static void EndPointAhead(float metres)
	{
		PauseMenu pm = Find<PauseMenu>("PauseMenu");
		GameHandler gh = Find<GameHandler>("GameManager");
		GameObject end = new[] { gh.RunEndCP1, gh.RunEndCP2, gh.RunEndCP3 }.Single(g => g.activeInHierarchy);
		end.transform.position = pm.CC.transform.position + Vector3.right * metres;
		BoxCollider box = end.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.size = new Vector3(1, 10, 10);
		CheckPoints cp = end.AddComponent<CheckPoints>();
		cp.End = true;
		cp.MM = pm.MM;
		cp.MMWide = pm.MMWide;
	}

	protected static void WaitUntil(Func<bool> done, float seconds)
	{
		for (float t = 0; t < seconds && !done(); t += 0.1f) Player.Wait(0.1f);
		Assert.True(done());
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
