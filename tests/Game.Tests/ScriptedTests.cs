using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ScriptedTests : GameTest
{
	static GameControl GC { get { return GameControl.control; } }
	static void Tap(string name, float wait) { Player.Tap(name); Player.Wait(wait); }

	/// <summary>A run of Yoshiko from the menu, its tutorials done; returns the runner, on its way.</summary>
	MyCharacterController StartRun(Action atMenu = null)
	{
		LaunchToMenu();
		atMenu?.Invoke();
		GC.RightTutorial = GC.RightTutorial1 = GC.UpTutorial = GC.DownTutorial = GC.BalanceTutorial = GC.EBTutorial = "Yes";
		TapIntoRun();
		return UnityEngine.Object.FindObjectsOfType<MyCharacterController>().Single(c => c.isActiveAndEnabled);
	}

	/// <summary>A level designer's trigger box across the track at that x, its script set before it wakes.</summary>
	static T Place<T>(string name, float x, Action<T> set, string tag = null) where T : Component
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		if (tag != null) go.tag = tag;
		go.transform.position = new Vector3(x, 0, 0);
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.size = new Vector3(1, 10, 10);
		T t = go.AddComponent<T>();
		set(t);
		go.SetActive(true);
		return t;
	}

	static GameObject Off(string name) { GameObject go = new GameObject(name); go.SetActive(false); return go; }

	/// <summary>Frames for that long; each frame adds the names whose test turned true since the last frame.</summary>
	static List<string> Watch(float seconds, params (string name, Func<bool> test)[] marks)
	{
		List<string> seen = new List<string>();
		bool[] was = marks.Select(m => m.test()).ToArray();
		double end = Time.unscaledTime + seconds;
		while (Time.unscaledTime < end - 1e-4)
		{
			EngineHost.Frame();
			for (int i = 0; i < marks.Length; i++)
			{
				bool now = marks[i].test();
				if (now && !was[i]) seen.Add(marks[i].name);
				was[i] = now;
			}
		}
		return seen;
	}

	[Fact]
	public void ACutSceneStopsTheRunnerShowsItsStepsInOrderBringsItBackAndTheEndingFadesToBlack()
	{
		MyCharacterController cc = StartRun();
		float x = cc.transform.position.x;
		GameObject t1 = Off("Text1"), t2 = Off("Text2"), t3 = Off("Text3"), c1 = Off("Comic1"), c2 = Off("Comic2");
		Animation cam = new GameObject("CutCam").AddComponent<Animation>();
		Vector3 back = new Vector3(x + 40, 0, 0);
		Place<CutSceneHandler>("CutScene", x + 20, c =>
		{
			c.Ending = false;
			c.GoToPlay = cam; c.GoClip = "CutCamIn"; c.DelayGoClip = 0.2f;
			c.BringChanBack = true; c.DelayPlatformTimeFalse = 0.4f; c.ChanSetPos = true; c.ChanPos = back; c.ChanDelayBack = 3.3f;
			c.FirstText = t1; c.DelayFirstText = 0.6f; c.FirstComic = c1; c.DelayFirstComic = 0.6f;
			c.PlayerACPlay = true; c.ACAnim = "ChanLookBack"; c.DelayACAnim = 1f;
			c.SecondText = t2; c.DelaySecondText = 1.6f; c.SecondComic = c2; c.DelaySecondComic = 1.6f;
			c.ThirdText = t3; c.DelayThirdText = 2.6f;
		});
		// The ending further on: the runner stops, the screen goes black, and it runs on later.
		GameObject black = Off("BlackScreen");
		Place<CutSceneHandler>("EndScene", x + 70, c =>
		{
			c.DelayPlatformTimeFalse = 0.5f; c.BlackScreen = black; c.DelayBlackScreen = 1f;
			c.SetPlatformTrue = true; c.PlatformTrueDelay = 2.5f;
		});
		StringWriter errors = new StringWriter();
		TextWriter stderr = Console.Error;
		Console.SetError(errors);
		List<float> stopped = new List<float>();
		List<string> steps;
		try
		{
			steps = Watch(14,
				("clip", () => SawLine("clip CutCam: CutCamIn")),
				("stop", () => { if (!cc.PlatformTime) stopped.Add(cc.transform.position.x); return !cc.PlatformTime; }),
				("text1", () => t1.activeSelf), ("comic1", () => c1.activeSelf),
				("look", () => SawLine("anim YoshikoDefault: ChanLookBack")),
				("text2", () => t2.activeSelf && !t1.activeSelf), ("comic2", () => c2.activeSelf),
				("text3", () => t3.activeSelf && !t2.activeSelf),
				("back", () => cc.PlatformTime && Mathf.Abs(cc.transform.position.x - back.x) < 1f),
				("black", () => black.activeSelf),
				("run", () => cc.PlatformTime && black.activeSelf));
		}
		finally { Console.SetError(stderr); }
		Assert.Equal("", errors.ToString());
		Assert.Equal(new[] { "clip", "stop", "text1", "comic1", "look", "text2", "comic2", "text3", "back", "stop", "black", "run" }, steps);
		Assert.True(c1.activeSelf && c2.activeSelf && t3.activeSelf);
		// Stopped, it stays where it stopped: just past each trigger.
		Assert.True(stopped.Count > 60 && stopped.All(s => s > x + 20 && s < x + 28 || s > x + 70 && s < x + 78));
		Assert.True(cc.transform.position.x > x + 80);
		// A skip while a scene's first text shows moves on to its second text only.
		GameObject[] texts = Enumerable.Range(1, 6).Select(i => Off("SkipText" + i)).ToArray();
		CutSceneHandler skip = Place<CutSceneHandler>("SkipScene", cc.transform.position.x + 5, c =>
		{
			c.Ending = false;
			c.FirstText = texts[0]; c.SecondText = texts[1]; c.ThirdText = texts[2]; c.ForthText = texts[3]; c.FifthText = texts[4]; c.SixthText = texts[5];
			c.DelaySecondText = c.DelayThirdText = c.DelayForthText = c.DelayFifthText = c.DelaySixthText = 30;
		});
		WaitUntil(() => texts[0].activeSelf, 3);
		skip.Skip();
		Assert.True(texts[1].activeSelf);
		Assert.False(texts[0].activeSelf || texts[2].activeSelf || texts[5].activeSelf);
	}

	[Fact]
	public void TriggersAlongARunFireOnceInTheirModeCallTheRobotsAndTheResetterRespawnsAtTheCheckpoint()
	{
		MyCharacterController cc = StartRun();
		PauseMenu pm = Find<PauseMenu>("PauseMenu");
		GameHandler gh = Find<GameHandler>("GameManager");
		float x = cc.transform.position.x;
		// Before the attack run has begun (5 s into the run) a run-mode trigger does nothing.
		GameObject early = Off("Early");
		ParticleSystem earlyFx = new GameObject("EarlyFx").AddComponent<ParticleSystem>();
		Place<TriggerGetAnim>("EarlyTrigger", x + 10, t => { t.ToBeActive = early; t.PSToPlay = earlyFx; });
		GameObject street = new GameObject("Street"), tunnel = Off("Tunnel");
		Place<OnEnterAcDe>("Swap", x + 15, t => { t.Deactive1 = street; t.Active1 = tunnel; });
		GameObject sign = new GameObject("Sign");
		sign.transform.position = new Vector3(-50, 3, 1);
		Place<TriggerAnimPos>("SignPos", x + 20, t => t.GoAnim = sign);
		Place<CheckPoints>("CheckPoint", x + 25, t => t.CheckPointPS = new GameObject("CPFx").AddComponent<ParticleSystem>());
		// Debris above the track, in the run camera's view for a while: once out of view it is put back and frozen.
		Rigidbody rock = new GameObject("Rock").AddComponent<Rigidbody>();
		rock.isKinematic = true;
		ConOBJSePost debris = Place<ConOBJSePost>("Debris", x + 60, t => { t.ParentAnim = t.gameObject.AddComponent<Animation>(); t.OBJ1 = rock; t.SetPosClip = "DebrisSetPos"; });
		debris.gameObject.AddComponent<MeshRenderer>();
		debris.transform.position = new Vector3(x + 60, 14, 0);
		Animation boxes = new GameObject("BoxesHolder").AddComponent<Animation>();
		Animator door = new GameObject("Door").AddComponent<Animator>();
		GameObject wall = new GameObject("Wall");
		BoxCollider boxTrigger = Place<TriggerGetAnim>("BoxTrigger", x + 70, t =>
		{
			t.GoToPlayAnim1 = boxes; t.GoToPlayClip1 = "BoxesHolder"; t.GoToPlayDelay1 = 0.2f;
			t.GoAnimator = door; t.GoAnimatorClip = "DoorOpen"; t.ToBeDeactive = wall; t.ToBeDeactiveDelay = 0.5f;
		}).GetComponent<BoxCollider>();
		Place<TriggerGetAnim>("RobotTrigger", x + 80, t => t.RobotCall = true).transform.position = new Vector3(x + 80, 4, 0);
		Place<TriggerResetter>("Pit", x + 100, t => { });
		// A mine beside the track that the drone shoots at: its bullet stops at the first hit.
		DronFollow holder = Find<DronFollow>("DroneHolder");
		holder.Shootable = true;
		GameObject bullet = holder.Bullet;
		bullet.AddComponent<BulletTrigger>();
		Place<Rigidbody>("Mine", x + 45, r => { r.isKinematic = true; r.GetComponent<BoxCollider>().size = Vector3.one; }, "Enemy").transform.position = new Vector3(x + 45, 3, 3);
		bool shot = false, hit = false;
		Func<string, AndroidOne> robot = n => GameObject.Find(n).GetComponent<AndroidOne>();
		Func<string, bool> entered = n => robot(n).anim.GetCurrentAnimatorStateInfo(0).IsName("AndroidEntery");
		List<string> steps = Watch(22,
			("visible", () => !rock.isKinematic),
			("boxes", () => SawLine("clip BoxesHolder: BoxesHolder") && SawLine("anim Door: DoorOpen") && !boxTrigger.enabled),
			("wall", () => !wall.activeSelf),
			("robots", () => entered("AndroidOne") && entered("AndroidTwo")),
			("putBack", () => SawLine("clip Debris: DebrisSetPos") && debris.ParentAnim.enabled),
			("frozen", () => rock.isKinematic && rock.velocity == Vector3.zero),
			("pit", () => SawLine("anim PauseMenu: PauseMenuDoneRunningEr")),
			("away", () => !cc.gameObject.activeSelf),
			("rearmed", () => boxTrigger.enabled && SawLine("clip BoxesHolder: BoxesHolderReverse")),
			("shot", () => shot = shot || holder.BulletGo && bullet.GetComponent<SphereCollider>().enabled),
			("hit", () => hit = hit || shot && !holder.BulletGo && !bullet.GetComponent<SphereCollider>().enabled && !bullet.GetComponent<ParticleSystem>().isPlaying
				&& Mathf.Abs(bullet.transform.position.x - (x + 45)) < 1.5f),
			("respawn", () => SawLine("anim PauseMenu: PauseMenuDoneRunningEr") && cc.gameObject.activeSelf && cc.PlatformTime && pm.PlayTime && Mathf.Abs(cc.transform.position.x - (x + 25)) < 2));
		Assert.True(steps.IndexOf("shot") >= 0 && steps.IndexOf("shot") < steps.IndexOf("hit"));
		steps.RemoveAll(st => st == "shot" || st == "hit");
		Assert.Equal(new[] { "visible", "putBack", "frozen", "boxes", "wall", "robots", "pit", "rearmed", "away", "respawn", "visible", "putBack" }, steps);
		Assert.False(early.activeSelf || earlyFx.isPlaying);
		Assert.False(street.activeSelf);
		Assert.True(tunnel.activeSelf);
		Assert.Equal(new Vector3(x + 20, 3, 1), sign.transform.position);
		Assert.Equal(new Vector3(x + 25, 0, 0), gh.CarCheckPointPos.position);
		Assert.Equal(1, Seen.Count(l => l == "clip BoxesHolder: BoxesHolder"));
		// The runner's two colliders enter the robot trigger together: each robot is called in once, in turn, 7 below the trigger.
		Assert.Equal(2, Seen.Count(l => l == "anim anim: AndroidEntery"));
		Assert.Equal(-3f, robot("AndroidOne").transform.position.y);
		Assert.Equal(-130f, robot("AndroidTwo").transform.position.z);
		// A crafter that flies out of view and back within a second keeps its animation on.
		OnBcameVisibleSetActive crafter = Place<OnBcameVisibleSetActive>("Crafter", cc.transform.position.x + 40, c => { c.Crafter = true; c.ParentAnim = c.gameObject.AddComponent<Animation>(); });
		MeshRenderer seen = crafter.gameObject.AddComponent<MeshRenderer>();
		crafter.transform.position += Vector3.up * 14;
		Player.Wait(0.2f);
		crafter.transform.position += Vector3.up * 500;
		Player.Wait(0.3f);
		crafter.transform.position -= Vector3.up * 500;
		Player.Wait(1.2f);
		Assert.True(SawLine("clip Crafter: RunCrafterReverse") && seen.isVisible && crafter.ParentAnim.enabled);
	}

	[Fact]
	public void ASwitchTriggerTakesControlTurnsTheRunIntoLaneViewAndGivesControlBack()
	{
		MyCharacterController cc = StartRun();
		float x = cc.transform.position.x;
		Place<TirggerSwitch>("LaneSwitch", x + 15, t =>
		{
			t.ColObject = cc.name; t.CC = cc; t.Switch = true; t.DelaySwitch = 0.5f;
			t.MCamActive = true; t.MCanAnim = "RunCamLane"; t.MCamAnimDelay = 0.3f;
			t.CCanimActive = true; t.CCanimbool = "Turn"; t.CCanimDelay = 0.2f;
			t.FixedPosition = true; t.FixedPos = new Vector3(x + 30, 0, 4);
		}, "Triggers");
		Func<bool> turning = () => cc.anim.GetBool("Turn");
		List<string> steps = Watch(2.7f,
			("locked", () => !cc.Playable), ("turn", turning), ("cam", () => SawLine("clip RunCamera: RunCamLane")),
			("lane", () => cc.ThreeDementionTime && !cc.TwoDementionTime && !turning()));
		Assert.Equal(new[] { "locked", "turn", "cam", "lane" }, steps);
		Assert.Equal(x + 30, cc.TDFixedPos.x);
		// While control is away a swipe up does not jump; once it is back (2 s after entry), it does.
		Player.Swipe("up");
		Player.Wait(0.3f);
		Assert.False(cc.JumpAudio.isPlaying);
		steps = Watch(3.6f, ("control", () => cc.Playable), ("fixed", () => cc.FixeThePos && cc.FixedPosPlayTime), ("free", () => !cc.FixeThePos));
		Assert.Equal(new[] { "control", "fixed", "free" }, steps);
		Player.Swipe("up");
		Player.Wait(0.3f);
		Assert.True(cc.JumpAudio.isPlaying && !cc.grounded);
	}

	/// <summary>A robot's hurt part beside the track, struck by the sword; its one live hit effect plays the hit sound.</summary>
	static void Robot(float x, RunHitAudio sounds)
	{
		Place<AndroidOne>("RobotPart", x, r =>
		{
			r.GetHurt = true; r.AOHurt = r; r.HurtCol = r.GetComponent<BoxCollider>(); r.runHitAudio = sounds;
			r.anim = r.gameObject.AddComponent<Animator>();
			r.AttackAudio = r.DeathAudio = r.gameObject.AddComponent<AudioSource>();
			r.HitParticle1 = r.gameObject.AddComponent<ParticleSystem>();
			GameObject spare = Off("Spare");
			r.HitParticle2 = r.HitParticle3 = r.HitParticle4 = r.HitParticle5 = r.HitParticle6 = spare.AddComponent<ParticleSystem>();
		}).transform.position = new Vector3(x, 1, 1);
	}

	[Fact]
	public void SoundFadesInAtStartZonesFadeTheirSoundAndReverbAndRobotHitsClimbTheHitSounds()
	{
		float[] fade = new float[3];
		MyCharacterController cc = StartRun(() =>
		{
			GameObject level = Off("LevelSound");
			level.AddComponent<AudioFadeIn>().DoAudioFadeIn = true;
			level.SetActive(true);
			fade[0] = AudioListener.volume;
			Player.Wait(1);
			fade[1] = AudioListener.volume;
			Player.Wait(1.2f);
			fade[2] = AudioListener.volume;
		});
		Assert.Equal(0f, fade[0]);
		Assert.InRange(fade[1], 0.4f, 0.6f);
		Assert.Equal(1f, fade[2]);
		float x = cc.transform.position.x;
		// The runner's sword strikes robots in a row: each hit within 5.5 s of the last plays the next sound, after the fifth the first.
		GameObject sword = new GameObject("Sword");
		sword.transform.parent = cc.transform;
		sword.transform.localPosition = new Vector3(0, 1, 0);
		BoxCollider blade = sword.AddComponent<BoxCollider>();
		blade.isTrigger = true;
		blade.size = new Vector3(1, 1, 3);
		RunHitAudio sounds = new GameObject("RunHitAudio").AddComponent<RunHitAudio>();
		AudioSource[] hit = new AudioSource[5];
		for (int i = 0; i < 5; i++) hit[i] = new GameObject("Hit" + (i + 1)).AddComponent<AudioSource>();
		sounds.HitAudio1 = hit[0]; sounds.HitAudio2 = hit[1]; sounds.HitAudio3 = hit[2]; sounds.HitAudio4 = hit[3]; sounds.HitAudio5 = hit[4];
		foreach (float at in new[] { 20f, 30, 40, 50, 60, 70, 150 }) Robot(x + at, sounds);
		// A zone whose sound fades in up to 0.4 while the runner is in it, then out and off.
		AudioSource hum = Place<AudioSource>("HumZone", x + 90, a => { a.enabled = false; a.volume = 0; a.GetComponent<BoxCollider>().size = new Vector3(20, 10, 10); });
		hum.gameObject.AddComponent<SoundFadeIn>();
		// A covered part: reverb rises, the rain stops and the light beam goes while the runner is under it.
		AudioReverbFilter reverb = Find<AudioReverbFilter>("AudioReverbHolder");
		ParticleSystem rain = new GameObject("Rain").AddComponent<ParticleSystem>();
		rain.Play();
		GameObject beam = new GameObject("Beam");
		Place<AudioReverb>("Underpass", x + 115, r => { r.Rain = rain; r.Beam = beam; r.GetComponent<BoxCollider>().size = new Vector3(20, 10, 10); });
		float loudest = 0;
		bool wet = false;
		Func<int, Func<bool>> played = i => () => { bool p = hit[i].isPlaying; hit[i].Stop(); return p; };
		List<string> steps = Watch(21,
			("1", played(0)), ("2", played(1)), ("3", played(2)), ("4", played(3)), ("5", played(4)),
			("hum", () => { loudest = Mathf.Max(loudest, hum.volume); return hum.enabled && hum.isPlaying && hum.volume > 0; }),
			("humLoud", () => hum.volume == 0.4f), ("humQuiet", () => hum.enabled && hum.volume == 0 && loudest > 0), ("humOff", () => !hum.enabled),
			("under", () => !rain.isPlaying && !beam.activeSelf), ("wet", () => wet = wet || reverb.decayTime > 2.88f),
			("out", () => rain.isPlaying && beam.activeSelf && wet), ("dry", () => reverb.decayTime < 0.21f && wet));
		Assert.Equal(new[] { "1", "2", "3", "4", "5", "1", "hum", "humLoud", "under", "humQuiet", "humOff", "wet", "out", "dry", "1" }, steps);
		Assert.Equal(0.4f, loudest);
	}

	[Fact]
	public void OnAWideScreenRunSceneTakesTheWideMenuAndHudAndAFixedAspectCameraKeepsSixteenToNine()
	{
		Launch();
		// The device's screen is 19.5:9; the scenes after the first one read it as they load.
		EngineHost.SetScreen(2340, 1080);
		Player.Wait(8);
		Tap("SignInButton", 4);
		Tap("IAgreeButton", 3);
		Tap("ContinuePerButton", 12);
		OrthoCam tcam = Find<OrthoCam>("TCam");
		Assert.True(tcam.Wide);
		Assert.Equal(2.0555556f, tcam.GetComponent<Camera>().aspect);
		Assert.True(tcam.MenuWide.activeSelf && tcam.EBTextWide.activeSelf && tcam.EBTWide.enabled && tcam.DriftTWide.enabled && tcam.DriftUTWide.enabled);
		Assert.False(tcam.Menu.activeSelf || tcam.EBText.activeSelf || tcam.EBT.enabled || tcam.DriftT.enabled || tcam.DriftUT.enabled);
		Assert.Equal(5.696f, tcam.CamQuad.transform.localScale.x);
		// The wide menu is the one the taps reach, through to a run.
		GC.RightTutorial = GC.RightTutorial1 = GC.UpTutorial = GC.DownTutorial = GC.BalanceTutorial = GC.EBTutorial = "Yes";
		TapIntoRun();
		Assert.True(SawLine("anim MainMenuWide: MainMenuTapStart") && SawLine("anim MainMenuWide: MainMenuCCChosen"));
		Assert.DoesNotContain(Seen, l => l.StartsWith("anim MainMenu: "));
		Assert.True(Find<PauseMenu>("PauseMenu").PlayTime && Find<GameHandler>("GameManager").YoshikoDefault.activeSelf);
		// A camera that fixes its aspect keeps 16:9 whatever the screen.
		GameObject fixedCam = Off("CutSceneCam");
		fixedCam.AddComponent<Camera>();
		fixedCam.AddComponent<CameraAspectRatio>();
		fixedCam.SetActive(true);
		Assert.Equal(1.7777778f, fixedCam.GetComponent<Camera>().aspect);
		Assert.Equal(TransparencySortMode.Orthographic, fixedCam.GetComponent<Camera>().transparencySortMode);
	}

	/// <summary>A finger down on that object as the camera sees it, one frame; then up, one frame.</summary>
	static void Press(Camera cam, GameObject on, Action whileDown)
	{
		Vector3 p = cam.WorldToScreenPoint(on.transform.position);
		Touch touch = new Touch { fingerId = 0, position = new Vector2(p.x, p.y), phase = TouchPhase.Began, tapCount = 1 };
		EngineHost.SetTouches(touch);
		EngineHost.Frame();
		whileDown();
		touch.phase = TouchPhase.Ended;
		EngineHost.SetTouches(touch);
		EngineHost.Frame();
		EngineHost.SetTouches();
	}

	[Fact]
	public void UiHelpersPauseAndBoostFromTheirButtonsTurnTheViewWithTheMouseAndLoadASceneOrALink()
	{
		GameObject menu = null;
		MyCharacterController cc = StartRun(() =>
		{
			// Mouse look: yaw follows Mouse X, pitch Mouse Y up to its limit of 60; a yaw-only look turns by Mouse X alone.
			GameObject look = Off("LookCam");
			look.AddComponent<Rigidbody>();
			look.AddComponent<MouseLook>();
			GameObject pan = Off("PanCam");
			pan.transform.localEulerAngles = new Vector3(0, 20, 0);
			pan.AddComponent<MouseLook>().axes = MouseLook.RotationAxes.MouseX;
			look.SetActive(true);
			pan.SetActive(true);
			EngineHost.SetAxis("Mouse X", 1);
			EngineHost.SetAxis("Mouse Y", 1.5f);
			for (int i = 0; i < 4; i++) EngineHost.Frame();
			EngineHost.SetAxis("Mouse X", 0);
			EngineHost.SetAxis("Mouse Y", 0);
			Assert.True(Vector3.Distance(new Vector3(300, 60, 0), look.transform.localEulerAngles) < 0.01f);
			Assert.True(look.GetComponent<Rigidbody>().freezeRotation);
			Assert.True(Vector3.Distance(new Vector3(0, 80, 0), pan.transform.localEulerAngles) < 0.01f);
			// A loader whose pause menu is a child: a link opens; a scene load closes the menu and loads.
			GameObject loader = Off("Loader");
			menu = new GameObject("Pausemenu");
			menu.transform.parent = loader.transform;
			menu.AddComponent<Pausemenu>();
			SceneAndURLLoader sl = loader.AddComponent<SceneAndURLLoader>();
			loader.SetActive(true);
			sl.LoadURL("https://www.studio.example/more-games");
			sl.SceneLoad("LoadingScene");
			Assert.False(menu.activeSelf);
			Player.Wait(3);
		});
		Assert.True(SawLine("url https://www.studio.example/more-games"));
		Assert.Equal(new[] { "scene FirstScene", "scene LoadingScene", "scene RunScene", "scene LoadingScene", "scene RunScene" }, Seen.Where(l => l.StartsWith("scene ")));
		Assert.False(menu);
		// A camera of 3D buttons above the level, its buttons named as UIMethods knows them.
		GameObject ui = Off("UICam");
		ui.transform.position = new Vector3(0, 50, -10);
		ui.AddComponent<Camera>();
		UIMethods uim = ui.AddComponent<UIMethods>();
		uim.PauseMenuCanvas = GameObject.Find("PauseMenu");
		uim.PauseButtonMask = Off("PauseMask"); uim.DronButtonMask = Off("DronMask"); uim.EBButtonMask = Off("EBMask");
		ui.SetActive(true);
		GameObject[] buttons = new GameObject[3];
		string[] names = { "PauseButton", "DronButton", "EBButton" };
		for (int i = 0; i < 3; i++)
		{
			buttons[i] = new GameObject(names[i]);
			buttons[i].transform.parent = ui.transform;
			buttons[i].transform.position = new Vector3(3 * (i - 1), 50, -5);
			buttons[i].AddComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 0.5f);
		}
		Camera cam = ui.GetComponent<Camera>();
		Player.Wait(0.1f);
		Press(cam, buttons[1], () => Assert.True(uim.DronButtonMask.activeSelf));
		Assert.False(uim.DronButtonMask.activeSelf);
		float bar = cc.EnergyBarFill.localScale.x;
		Press(cam, buttons[2], () => Assert.True(uim.EBButtonMask.activeSelf));
		Assert.InRange(cc.EnergyBarFill.localScale.x - bar, 1.05f, 1.15f);
		Assert.False(uim.EBButtonMask.activeSelf);
		Press(cam, buttons[0], () => Assert.True(uim.PauseButtonMask.activeSelf));
		Assert.True(SawLine("anim PauseMenu: MenuIn") && uim.IsPaused);
		Assert.Equal(0f, Time.timeScale);
		// Paused, its buttons do nothing.
		bar = cc.EnergyBarFill.localScale.x;
		Press(cam, buttons[2], () => Assert.False(uim.EBButtonMask.activeSelf));
		Assert.Equal(bar, cc.EnergyBarFill.localScale.x);
	}
}
