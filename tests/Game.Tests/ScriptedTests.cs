using System;
using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class ScriptedTests : GameTest
{
	readonly ITestOutputHelper o;
	public ScriptedTests(ITestOutputHelper o) { this.o = o; }
	static GameControl GC { get { return GameControl.control; } }
	static void Tap(string name, float wait) { Player.Tap(name); Player.Wait(wait); }

	[Fact]
	public void Probe()
	{
		LaunchToMenu();
		GC.RightTutorial = GC.RightTutorial1 = GC.UpTutorial = GC.DownTutorial = GC.BalanceTutorial = GC.EBTutorial = "Yes";
		Tap("TapToStartButton", 1.5f);
		Tap("LetsPlayButton", 1.2f);
		Tap("CardRunButton", 3.5f);
		Tap("CCSelectButton", 1.5f);
		Tap("CCCSelectButton", 11.5f);
		var cc = UnityEngine.Object.FindObjectsOfType<MyCharacterController>().First(c => c.isActiveAndEnabled);
		for (int i = 0; i < 10; i++) { o.WriteLine(cc.name + " " + cc.transform.position + " PT=" + cc.PlatformTime + " g=" + cc.grounded + " PM.PlayTime=" + GameObject.Find("PauseMenu").GetComponent<PauseMenu>().PlayTime); Player.Wait(0.5f); }
		foreach (var l in Seen.Skip(Math.Max(0, Seen.Count - 40))) o.WriteLine(l);
	}
}
