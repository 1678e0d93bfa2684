using System;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Run play: a run started from the menu, driven with swipes and taps; the level pieces a
/// runner meets (obstacles, pickups, robots, tutorials) are placed ahead of it, as a level would.
/// </summary>
public class RunPlayTests : GameTest
{
	GameObject runner;
	MyCharacterController cc;
	PauseMenu pm;

	/// <summary>Tap to start, the Run card, the character, the costume: the run is on.</summary>
	void StartRun()
	{
		LaunchToMenu();
		TapIntoRun();
		runner = GameObject.FindGameObjectWithTag("Player");
		cc = runner.GetComponent<MyCharacterController>();
		pm = Find<PauseMenu>("PauseMenu");
	}

	float X { get { return runner.transform.position.x; } }
	float Energy { get { return cc.EnergyBarFill.localScale.x; } }

	/// <summary>
	/// A level piece that far ahead of the runner: a trigger box of that size standing on the ground,
	/// with those scripts; set fills their fields before it wakes.
	/// </summary>
	GameObject Place(string name, string tag, float ahead, Vector3 size, Action<GameObject> set, params Type[] scripts)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		if (tag != null) go.tag = tag;
		go.transform.position = new Vector3(X + ahead, size.y / 2, runner.transform.position.z);
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = true;
		foreach (Type t in scripts) go.AddComponent(t);
		set?.Invoke(go);
		go.SetActive(true);
		return go;
	}

	/// <summary>Frames until the runner is at x (or 20 s passed).</summary>
	void RunTo(float x)
	{
		for (float t = 0; X < x && t < 20; t += 1f / 30) EngineHost.Frame();
	}

	[Fact]
	public void SwipesJumpSlideAttackAndChangeLanesWhileCameraAndDroneFollow()
	{
		StartRun();
		Assert.Equal("YoshikoDefault", runner.name);
		Assert.True(cc.grounded && pm.PlayTime);
		float x0 = X;
		Player.Wait(1);
		// A steady side-view run: 7 x 1.05 = 7.35 m/s, once the start has eased in.
		Assert.InRange(X - x0, 7, 7.4f);

		Player.Swipe("up");
		Player.Wait(0.3f);
		Assert.True(runner.transform.position.y > 2 && !cc.grounded);
		Player.Swipe("right");
		Assert.True(cc.anim.GetBool("AirAttack"));
		// No second jump in the air: the runner tops out at one jump's height and lands.
		Player.Swipe("up");
		float top = 0;
		for (int i = 0; i < 45; i++, EngineHost.Frame()) top = Mathf.Max(top, runner.transform.position.y);
		Assert.InRange(top, 3, 5.5f);
		Assert.True(cc.grounded && runner.transform.position.y < 0.1f);

		Player.Swipe("down");
		Assert.True(SawLine("anim YoshikoDefault: ChanSlide"));
		// Right swipes on the ground cycle three attacks.
		Seen.Clear();
		foreach (string attack in new[] { "ChanAttack1", "ChanAttack3", "ChanAttack2", "ChanAttack1" })
		{
			Player.Swipe("right");
			Assert.Equal("anim YoshikoDefault: " + attack, Seen[Seen.Count - 1]);
			Player.Wait(0.5f);
		}

		// The run camera keeps ahead of and above the runner; the drone flies ahead of it, turned to its way.
		Transform cam = GameObject.Find("RunCamera").transform, drone = GameObject.Find("DroneHolder").transform;
		Assert.Equal("YoshikoDefault", cam.GetComponent<ProjectileFollow1>().CurrentRunner);
		Assert.InRange(cam.position.x - X, 20, 45);
		Assert.InRange(cam.position.y - runner.transform.position.y, 10, 20);
		Assert.InRange(drone.position.x - X, 0, 15);
		Assert.InRange(drone.position.y, 3, 7);
		Assert.InRange(drone.eulerAngles.y, 85, 90);

		// A switch zone turns the side view into lane view and, 3 s on, pulls the runner over to its fixed
		// lane, 6 m past it; in the middle lane either way is open, once.
		float lane = X + 11;
		Place("LaneSwitch", "Triggers", 5, new Vector3(1, 4, 4), go =>
		{
			TirggerSwitch s = go.GetComponent<TirggerSwitch>();
			s.Switch = true; s.CC = cc; s.ColObject = runner.name;
			s.FixedPosition = true; s.FixedPos = new Vector3(lane, 0, 0);
		}, typeof(TirggerSwitch));
		Place("Middle", null, 5, new Vector3(40, 4, 4), null);
		Player.Wait(3);
		Assert.True(cc.ThreeDementionTime && !cc.TwoDementionTime && cc.Playable);
		Seen.Clear();
		Player.Swipe("right");
		Player.Swipe("right");
		Player.Swipe("left");
		Assert.Equal(new[] { "anim YoshikoDefault: GoRight", "anim YoshikoDefault: GoLeft" }, Seen.FindAll(l => l.StartsWith("anim YoshikoDefault")));
		Player.Swipe("up");
		Player.Wait(0.2f);
		Assert.False(cc.grounded);
		// In lane view the camera looks on from behind at a pitch and the drone hangs back.
		Player.Wait(3);
		Assert.InRange(cam.eulerAngles.x, 5, 6.2f);
		Assert.InRange(drone.eulerAngles.y, 0, 5);
		Assert.Equal(lane, X, 1);
	}

	GameObject Cell(float ahead)
	{
		return Place("EnergyCell", "Energy", ahead, Vector3.one, go =>
		{
			EnergyCell cell = go.GetComponent<EnergyCell>();
			cell.ParentAnim = go.GetComponent<Animation>();
			cell.PSIdle = cell.Boom = go.GetComponent<ParticleSystem>();
		}, typeof(Animation), typeof(ParticleSystem), typeof(AudioSource), typeof(EnergyCell));
	}

	[Fact]
	public void ObstaclesCostEnergyAndPickupsRestoreItUpToAFullBar()
	{
		StartRun();
		DronFollow drone = Find<DronFollow>("DroneHolder");
		drone.Shootable = true;  // as an enemy droid's first shot leaves it
		GameObject mine = Place("Mine", "Enemy", 30, Vector3.one, null);
		Place("Mine2", "Enemy", 30.5f, Vector3.one, null);
		// The drone fires at the mines: its bullet leaves the drone and closes in on a spot past the nearer one.
		Player.Wait(1.6f);
		Transform bullet = drone.Bullet.transform;
		Assert.True(drone.BulletGo && drone.Bullet.GetComponent<SphereCollider>().enabled);
		Vector3 aim = drone.GetClosestTarget("Enemy").transform.position + new Vector3(5, 0, 0);
		float gap = Vector3.Distance(bullet.position, aim);
		for (int i = 0; i < 30; i++, EngineHost.Frame()) gap = Mathf.Min(gap, Vector3.Distance(bullet.position, aim));
		Assert.True(gap < 0.5f);

		RunTo(mine.transform.position.x - 2);
		float e0 = Energy;
		RunTo(mine.transform.position.x + 1.5f);
		// Two mines in a row cost once: 0.7 for the hit and 0.4 for the knock-back, which slows the run
		// (and the bar drains meanwhile).
		Assert.InRange(e0 - Energy, 1.1f, 1.25f);
		Assert.True(SawLine("clip RunCamera: CamShakeHurt") && cc.BBoxSpeedDoer);
		// A pickup met while knocked back bursts but gives nothing.
		float e1 = Energy;
		GameObject lost = Cell(1f);
		RunTo(lost.transform.position.x + 1);
		Assert.False(lost.GetComponent<BoxCollider>().enabled);
		Assert.True(Energy <= e1);

		Player.Wait(2);
		Assert.False(cc.BBoxSpeedDoer);
		Assert.True(cc.PlatformTime);
		float e2 = Energy;
		Seen.Clear();
		GameObject cell = Cell(4);
		RunTo(cell.transform.position.x + 1);
		Assert.InRange(Energy - e2, 0.8f, 0.95f);
		Assert.True(SawLine("clip EnergyCell: EnergyBoom"));
		Assert.False(cell.GetComponent<BoxCollider>().enabled);
		// A battery adds one drone, though both of the runner's colliders touch it in one step.
		GameObject battery = Place("Battery", null, 4, Vector3.one, go =>
		{
			EnergyCell b = go.GetComponent<EnergyCell>();
			b.Energy = false; b.Battery = true;
			b.DroneCounter = go.GetComponent<TextMesh>();
			b.CirShape = new GameObject("CirShape");
			b.ParentAnim = go.GetComponent<Animation>();
			b.PSIdle = b.Boom = go.GetComponent<ParticleSystem>();
		}, typeof(TextMesh), typeof(Animation), typeof(ParticleSystem), typeof(AudioSource), typeof(EnergyCell));
		RunTo(battery.transform.position.x + 1);
		Assert.Equal(1, GameControl.control.DroneCounter);
		Assert.True(SawLine("text Battery: 1") && SawLine("clip Battery: NumberChange"));
		// Pickups never fill the bar past full.
		for (int i = 0; i < 3; i++)
		{
			GameObject more = Cell(8);
			RunTo(more.transform.position.x + 1);
		}
		Player.Wait(0.1f);
		Assert.InRange(Energy, 5.3f, 5.49457f);
		// Stairs whose step is on the wall layer: the runner's down blocker passes it there, and the run goes on past them.
		GameObject feet = new GameObject("DownBlocker");
		feet.SetActive(false);
		feet.transform.parent = runner.transform;
		feet.transform.localPosition = new Vector3(0, 0.4f, 0);
		feet.AddComponent<BoxCollider>().isTrigger = true;
		feet.AddComponent<PlayerCollisions>().BlockedDown = true;
		feet.SetActive(true);
		GameObject stairs = Place("Stairs", "Stairs", 10, new Vector3(12, 4, 4), null);
		Obstacle("Wall", 10, 0, 1);
		RunTo(stairs.transform.position.x + 12);
		Assert.True(cc.PlatformTime && !cc.BlockedDone);
	}

	[Fact]
	public void SwordHitsOnRobotsAndBombsScore()
	{
		StartRun();
		// The robot of the level (ahead at x 100) gets a part that sees the runner and one the sword can break.
		AndroidOne robot = Find<AndroidOne>("AndroidOne");
		AndroidOne hurt = Part(robot, "AndroidCore", 0, a => a.GetHurt = true);
		Part(robot, "AndroidEye", -6, a => { a.Detection = true; a.AOHurt = hurt; });
		RunTo(robot.transform.position.x - 4);
		Assert.True(SawLine("anim AndroidOne: AndroidAttack1"));
		RunTo(robot.transform.position.x + 2);
		Assert.True(SawLine("anim AndroidOne: AndroidHit") && hurt.Death);
		Assert.Equal(1, GameControl.control.RKC);
		int robotXp = pm.RunXpCount;
		Assert.InRange(robotXp, 16, 48);
		Assert.True(SawLine("text HitScore: " + robotXp) && SawLine("text XpCounterHUD: " + robotXp));

		// A bomb the sword meets bursts and scores too.
		GameObject bomb = Place("Bomb", null, 5, Vector3.one, go =>
		{
			go.GetComponent<BoxCollider>().enabled = false;
			go.GetComponent<SphereCollider>().isTrigger = true;
			EnergyCell cell = go.GetComponent<EnergyCell>();
			cell.Energy = false;
			cell.EDBullet = true;
			cell.ParentAnim = go.GetComponent<Animation>();
			cell.PSIdle = cell.Boom = go.GetComponent<ParticleSystem>();
		}, typeof(SphereCollider), typeof(Animation), typeof(ParticleSystem), typeof(EnergyCell));
		RunTo(bomb.transform.position.x + 2);
		Assert.True(SawLine("clip Bomb: EnergyBoom"));
		Assert.False(bomb.GetComponent<SphereCollider>().enabled);
		Assert.InRange(pm.RunXpCount - robotXp, 16, 48);
	}

	/// <summary>A part of the robot, that far along x from it, with the robot's animator, sounds and effects.</summary>
	AndroidOne Part(AndroidOne robot, string name, float dx, Action<AndroidOne> role)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		go.transform.parent = robot.transform;
		go.transform.localPosition = new Vector3(dx, 1, 0);
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(1, 2, 1);
		box.isTrigger = true;
		AndroidOne part = go.AddComponent<AndroidOne>();
		foreach (FieldInfo f in typeof(AndroidOne).GetFields()) f.SetValue(part, f.GetValue(robot));
		part.AOHurt = part;
		part.anim = robot.GetComponent<Animator>();
		part.HurtCol = box;
		role(part);
		go.SetActive(true);
		return part;
	}

	[Fact]
	public void ClearedObstaclesScoreAndQuickClearsMakeCombos()
	{
		StartRun();
		// A crate jumped over: 7 XP.
		GameObject crate = Obstacle("Boxes", 8, 0, 1);
		RunTo(crate.transform.position.x - 2);
		Player.Swipe("up");
		Player.Wait(1);
		Assert.True(SawLine("text JS: 7 xp"));
		Assert.Equal(7, pm.RunXpCount);
		// Another within two seconds is a combo: half the sum plus 7, shown with the count.
		crate = Obstacle("Boxes", 3, 0, 1);
		RunTo(crate.transform.position.x - 2);
		Player.Swipe("up");
		Player.Wait(1);
		Assert.True(SawLine("text CS: 7 x 2") && SawLine("text CSText:     combo!"));
		Assert.Equal(14, pm.RunXpCount);
		Assert.True(SawLine("text XpCounterHUD: 14"));
		// Later, a bar slid under starts over: 8 XP, no combo.
		Player.Wait(2.5f);
		GameObject bar = Obstacle("Ground", 8, 1.5f, 1);
		RunTo(bar.transform.position.x - 2);
		Player.Swipe("down");
		RunTo(bar.transform.position.x + 1);
		Assert.True(SawLine("text SS: 8 xp"));
		Assert.Equal(22, pm.RunXpCount);
		Assert.Single(Seen.FindAll(l => l.StartsWith("text CS: ")));
	}

	/// <summary>A box on that layer, far ahead, its bottom at that height.</summary>
	GameObject Obstacle(string layer, float ahead, float bottom, float height)
	{
		GameObject go = Place(layer + "Obstacle", null, ahead, new Vector3(1, height, 2), go => go.layer = LayerMask.NameToLayer(layer));
		go.transform.position += new Vector3(0, bottom, 0);
		return go;
	}

	/// <summary>A tutorial zone that far ahead, showing its swipe on the SwipeTutorial animator.</summary>
	GameObject Tutorial(float ahead, Action<TriggerTutorial> kind)
	{
		return Place("Tutorial", null, ahead, new Vector3(1, 4, 4), go =>
		{
			kind(go.GetComponent<TriggerTutorial>());
			go.GetComponent<TriggerTutorial>().SwipeAC = Find<Animator>("SwipeTutorial");
		}, typeof(TriggerTutorial));
	}

	[Fact]
	public void ATutorialPausesTheRunUntilItsSwipe()
	{
		StartRun();
		Tutorial(5, t => t.UpTutorial = true);
		Player.Wait(1);
		Assert.True(SawLine("anim SwipeTutorial: SwipeUp"));
		Assert.Equal(0, Time.timeScale);
		float x = X, e = Energy;
		Player.Wait(3);
		Player.Swipe("down");
		Player.Wait(1);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(x, X);
		Assert.Equal(e, Energy);

		Player.Swipe("up");
		Assert.True(SawLine("anim SwipeTutorial: SwipeUpOut"));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("Yes", GameControl.control.UpTutorial);
		Player.Wait(0.3f);
		Assert.True(X > x && runner.transform.position.y > 1);
		Player.Wait(1);
		Assert.False(Find<Animator>("SwipeTutorial").enabled);
		// Once done, a zone of that tutorial switches itself off.
		GameObject again = Tutorial(60, t => t.UpTutorial = true);
		Player.Wait(2.5f);
		Assert.False(again.activeSelf);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void BalanceButtonsSwingTheHandleAndFallingOffCostsEnergy()
	{
		StartRun();
		Transform handle = GameObject.Find("BalanceHandle").transform;
		Rigidbody swing = handle.GetComponent<Rigidbody>();
		GameObject beam = Place("Beam", "Balance", 8, new Vector3(12, 4, 4), null);
		beam.transform.position += new Vector3(6, 0, 0);
		Tutorial(9, t => t.BalanceTutorial = true);
		RunTo(beam.transform.position.x - 5);
		Assert.True(cc.BalanceTime && SawLine("anim BalanceBar: BalanceBarFadeIn"));
		Assert.True(SawLine("anim SwipeTutorial: BalanceT"));
		Assert.Equal(0, Time.timeScale);
		// A tap on a balance button ends the tutorial and swings the handle; each tap swings it anew.
		Player.Tap("LeftBL");
		Assert.True(SawLine("anim SwipeTutorial: BalanceTOut"));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("Yes", GameControl.control.BalanceTutorial);
		Player.Tap("RightBL");
		Assert.Equal(0.1f, swing.velocity.x, 3);
		Player.Tap("LeftBL");
		Assert.Equal(-0.1f, swing.velocity.x, 3);
		// Left alone, the handle drifts to a bound: the runner falls off, loses energy and stops a while.
		float e = Energy;
		for (int i = 0; i < 90 && !cc.BalanceOut; i++) EngineHost.Frame();
		Assert.True(cc.BalanceOut);
		Player.Wait(0.1f);
		Assert.InRange(e - Energy, 0.35f, 0.45f);
		Assert.False(cc.PlatformTime);
		float x = X;
		Player.Wait(2);
		Assert.Equal(x, X, 2);
		Player.Wait(1);
		Assert.True(cc.PlatformTime && !cc.BalanceOut);
		// Taps that keep pushing the handle back to the centre carry the runner over the rest of the beam
		// without another fall.
		Transform centre = GameObject.Find("BalanceCenter").transform;
		for (int i = 0; i < 100 && cc.BalanceTime; i++)
		{
			Player.Tap(handle.position.x > centre.position.x ? "LeftBL" : "RightBL");
			Player.Wait(0.1f);
			Assert.False(cc.BalanceOut);
		}
		Assert.True(X > beam.transform.position.x + 6);
		Assert.True(!cc.BalanceTime && SawLine("anim BalanceBar: BalanceBarFadeOut"));
	}
}
