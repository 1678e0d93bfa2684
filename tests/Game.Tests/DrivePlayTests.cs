using System;
using System.Linq;
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;
using Xunit;

/// <summary>
/// Drive play: a drive started from the menu, driven with fingers held on the HUD buttons, through
/// the trigger objects that a level's track would hold.
/// </summary>
public class DrivePlayTests : GameTest
{
	const float Full = 5.49457f;
	GameObject car;
	CarController Car;
	CarUserControl User;
	PauseMenu PM;

	/// <summary>Tap to start, the Drive card, the free car, play; the drive runs once the intro ends.</summary>
	void StartDrive(string card = "CardDriveButton", string play = "CarPlayButton", string vehicle = "Car1")
	{
		Player.Tap("TapToStartButton");
		Player.Wait(3);
		Player.Tap(card);
		Player.Wait(5);
		Player.Tap(play);
		Player.Wait(11.5f);
		car = GameObject.Find(vehicle);
		Car = car.GetComponent<CarController>();
		User = car.GetComponent<CarUserControl>();
		PM = Find<PauseMenu>("PauseMenu");
	}

	Vector2[] held = new Vector2[0];

	/// <summary>Fingers down on the HUD buttons (one frame), then resting on them until Release.</summary>
	void Press(params string[] buttons)
	{
		held = buttons.Select(Player.PointOn).ToArray();
		Touches(TouchPhase.Began);
		Touches(TouchPhase.Stationary);
	}

	void Release()
	{
		Touches(TouchPhase.Ended);
		EngineHost.SetTouches();
	}

	void Touches(TouchPhase phase)
	{
		Player.Fingers(held, Vector2.zero, phase);
		if (phase != TouchPhase.Stationary) EngineHost.Frame();
	}

	/// <summary>
	/// A trigger box of the track, that far ahead of the car on its way, carrying the game's own
	/// script; set is run before the object wakes, as a scene's inspector values are.
	/// </summary>
	GameObject Place(string name, string tag, float ahead, Action<GameObject> set = null)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		go.tag = tag;
		go.transform.position = car.transform.position + car.transform.forward * ahead;
		go.transform.rotation = car.transform.rotation;
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.size = new Vector3(12, 4, 3);
		set?.Invoke(go);
		go.SetActive(true);
		return go;
	}

	float Fill { get { return User.EnergyBarFill.localScale.x; } }

	[Fact]
	public void DriveMovesTakesMissileAndRobotHitsBoostsAndEndsOnAnEmptyBar()
	{
		LaunchToMenu();
		// The first shield upgrade bought: every hit is divided by 1.15.
		GameControl.control.CarShieldLevel = 1.15f;
		StartDrive();
		Assert.Equal(1.15f, User.ShieldLevel);
		Assert.True(PM.PlayTime);
		Assert.Equal("Car1", Find<UnityStandardAssets.Cameras.AutoCam>("CarCameraRig").FinalCarName);
		float z = car.transform.position.z;
		Player.Wait(6);
		Assert.True(car.transform.position.z > z + 100);
		Assert.True(SawLine("text MetersCounter: 1 KM"));
		Assert.Equal(Full, Fill, 3);

		// A missile trap: the arming zone, at top speed, opens the near shoot zone and shows the
		// target; the shoot zone fires the armed missile and shakes the camera.
		MissileStrike trap = new GameObject("MissileTrap").AddComponent<MissileStrike>();
		GameObject missile = new GameObject("Missile1");
		missile.tag = "Missile";
		missile.transform.position = new Vector3(0, 100, 0);
		missile.AddComponent<BoxCollider>().isTrigger = true;
		missile.GetComponent<BoxCollider>().size = new Vector3(12, 4, 3);
		trap.Missile1 = missile.AddComponent<Animation>();
		trap.Missile2 = new GameObject("Missile2").AddComponent<Animation>();
		trap.Missile3 = new GameObject("Missile3").AddComponent<Animation>();
		trap.Missile4 = new GameObject("Missile4").AddComponent<Animation>();
		trap.RedBeam = new GameObject("RedBeam");
		trap.RedBeam.SetActive(false);
		trap.RedBeamPos = new GameObject("RedBeamPos").transform;
		GameObject target = new GameObject("TargetID");
		target.SetActive(false);
		GameObject[] shoot = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			shoot[i] = Place("ShootZone" + (i + 1), "Untagged", 150, go =>
			{
				MissileStrikeDetectore d = go.AddComponent<MissileStrikeDetectore>();
				d.MSObj = trap;
				d.DoShoot = true;
			});
			shoot[i].SetActive(false);
		}
		Place("MissileZone", "Untagged", 60, go =>
		{
			MissileStrikeDetectore d = go.AddComponent<MissileStrikeDetectore>();
			d.MSObj = trap;
			d.Trigger1 = true;
			d.TargetID = target;
			d.TriggerShoot1 = shoot[0];
			d.TriggerShoot2 = shoot[1];
			d.TriggerShoot3 = shoot[2];
		});
		Player.Wait(3);
		Assert.True(target.activeSelf && trap.RedBeam.activeSelf && shoot[0].activeSelf && !shoot[1].activeSelf);
		Assert.True(SawLine("clip Missile1: MissilStrike1"));
		Assert.False(SawLine("clip Missile3: MissilStrike2"));
		Player.Wait(1);
		Assert.True(SawLine("clip DriveCamera: CarCamHitRed"));

		// The missile reaches the car (the stand-in plays no clip curves: it is put where the clip
		// brings it): 1.9 of energy, softened by the shield.
		missile.transform.position = car.transform.position + car.transform.forward * 30;
		Player.Wait(1);
		float afterMissile = Full - 1.9f / 1.15f;
		Assert.Equal(afterMissile, Fill, 3);
		Assert.True(Find<AudioSource>("CarCollisionFx").isPlaying);

		// An electric robot on its hover: 1.4, softened; its EMP cuts engine and steering for
		// 0.75 s, and the robot crashes off the hover.
		GameObject tracker = new GameObject("TrackerID", typeof(BezierSolution.BezierWalkerWithSpeed));
		Animator rider = null;
		TrackIDFollower hover = Place("Hover", "Electric", 40, go =>
		{
			go.AddComponent<Rigidbody>().useGravity = false;
			tracker.transform.position = go.transform.position;
			rider = new GameObject("Rider", typeof(Animator), typeof(BoxCollider)).GetComponent<Animator>();
			rider.transform.parent = go.transform;
			rider.GetComponent<BoxCollider>().isTrigger = true;
			TrackIDFollower t = go.AddComponent<TrackIDFollower>();
			t.TrackerID = tracker.transform;
			t.Robot = rider;
			t.HoverHolder = go.transform;
			t.HitPS = go.AddComponent<ParticleSystem>();
			t.BlobLight = new GameObject("BlobLight");
			t.CarCam = Find<UnityStandardAssets.Cameras.AutoCam>("CarCameraRig");
		}).GetComponent<TrackIDFollower>();
		Player.Wait(0.9f);
		Assert.Equal(afterMissile - 1.4f / 1.15f, Fill, 3);
		Assert.True(Car.DoX);
		Assert.True(hover.Crashed);
		Assert.True(SawLine("anim Rider: AndroidHit"));
		Assert.True(Find<AudioSource>("CarCrashFx").isPlaying);
		Player.Wait(1);
		Assert.False(Car.DoX);

		// The energy boost button: 2.5 more for one boost.
		float before = Fill;
		Player.Tap("EBButton");
		Assert.Equal(before + 2.5f, Fill, 3);
		Assert.Equal(7, GameControl.control.EBCounter);
		Assert.True(SawLine("text EBCounterHUD: 7"));

		// Missiles until the bar is empty: the drive ends, the continue price doubles to 1 gem and
		// the done panel shows.
		int hits = 0;
		while (!User.Done && hits < 6)
		{
			Place("Missile", "Missile", 40);
			Player.Wait(1.5f);
			hits++;
		}
		Assert.Equal(4, hits);
		Assert.Equal(0f, Fill);
		Assert.Equal(1f, User.RequiredGem);
		Player.Wait(1);
		Assert.False(PM.PlayTime);
		Assert.True(SawLine("anim PauseMenu: PauseMenuDoneRunning"));
		Assert.True(SawLine("text RequiredGem: 1"));
	}

	[Fact]
	public void SteeringAndTheDriftButtonTurnTheCarAndADriftEarnsXpUnlessAWallSpoilsIt()
	{
		LaunchToMenu();
		StartDrive();
		// Steering alone, a finger held on a button as the player holds it, turns the car without a
		// slide: no drift XP.
		Player.Hold(1, "RightButton");
		float right = car.transform.forward.x;
		Assert.True(right > 0.3f);
		Player.Hold(1.5f, "LeftButton");
		Assert.True(car.transform.forward.x < right - 0.3f);
		Player.Wait(1);
		Assert.False(Car.Drifting);
		Assert.False(SawLine("anim CarXpAC: DriftScoreUp"));

		// The drift tutorial stops time until the drift button is touched.
		Place("DriftTutorial", "Untagged", 40, go =>
		{
			TriggerTutorial t = go.AddComponent<TriggerTutorial>();
			t.DriftTutorial = true;
			t.SwipeAC = Find<Animator>("SwipeTutorial");
		});
		Player.Wait(1.5f);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(SawLine("anim SwipeTutorial: DriftT"));
		Vector3 still = car.transform.position;
		Player.Wait(1);
		Assert.Equal(still, car.transform.position);

		// Drift held with the steering: the car slides and the slide earns XP, banked once it ends.
		Press("DriftButton", "RightButton");
		Player.Wait(1.5f);
		Assert.True(SawLine("anim SwipeTutorial: DriftTOut"));
		Assert.Equal("Yes", GameControl.control.DriftTutorial);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Car.Drifting);
		Assert.True(SawLine("anim CarXpAC: DriftScoreUp"));
		Release();
		Player.Wait(1.5f);
		Assert.False(Car.Drifting);
		Assert.True(SawLine("anim CarXpAC: DriftScoreDown"));
		// About 5 XP a frame at top speed; the counter shows the drift's total when it is banked.
		Assert.True(PM.CarXpSum > 60);
		Assert.StartsWith("text CarXp: " + PM.CarXpSum + " XP, ", Seen.Last(l => l.StartsWith("text CarXp: ")));
		Assert.True(SawLine("text XpCounterHUD: " + PM.CarXpSum));

		// A wall hit in the next drift throws that drift's XP away and greys its counter.
		int banked = PM.CarXpSum;
		Press("DriftButton", "LeftButton");
		Player.Wait(1);
		Assert.True(Car.Drifting);
		Assert.NotEqual("text CarXp: 0 XP!", Seen.Last(l => l.StartsWith("text CarXp: ")));
		Place("Wall", "Wall", 10).GetComponent<BoxCollider>().size = new Vector3(20, 4, 20);
		Player.Wait(0.5f);
		Assert.True(Car.GotHit);
		Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 1f), Find<TextMesh>("CarXp").color);
		Release();
		Player.Wait(1.5f);
		Assert.False(Car.Drifting);
		Assert.Equal(banked, PM.CarXpSum);
	}

	[Fact]
	public void ACheckpointSavesTheRespawnAndArmsTheWrongWayZoneASpeedZoneAndNitroDriveTheThrottle()
	{
		LaunchToMenu();
		StartDrive();
		// The wrong-way zone across the road is asleep until the checkpoint past it wakes it.
		GameObject warning = new GameObject("WrongWay");
		warning.SetActive(false);
		GameObject wrongWay = Place("WrongWayZone", "Untagged", 30, go =>
		{
			WrongWayID w = go.AddComponent<WrongWayID>();
			w.ID = true;
			w.WrongWayAnim = warning;
			go.GetComponent<BoxCollider>().size = new Vector3(400, 4, 3);
		});
		wrongWay.SetActive(false);
		GameObject checkpoint = Place("CheckPoint", "Untagged", 60, go =>
		{
			CheckPoints c = go.AddComponent<CheckPoints>();
			c.CheckPointPS = go.AddComponent<ParticleSystem>();
			c.WWGo = wrongWay;
		});
		Player.Wait(1.5f);
		Assert.True(wrongWay.activeSelf);
		Assert.False(warning.activeSelf);
		Assert.Equal(checkpoint.transform.position, Find<GameHandler>("GameManager").CarCheckPointPos.position);
		Assert.True(SawLine("clip CPFlash: ScreenFlash"));

		// A speed zone takes the throttle while the car is in it; nitro then kicks it back to top speed.
		Place("SpeedZone", "Untagged", 100, go =>
		{
			go.AddComponent<CheckPoints>().SpeedController = true;
			go.GetComponent<BoxCollider>().size = new Vector3(12, 4, 160);
		});
		Player.Wait(2);
		Assert.True(User.SpeedControl);
		Assert.True(Car.speed < 180);
		Player.Wait(2);
		Assert.False(User.SpeedControl);
		Place("Nitro", "Nitro", 20);
		Player.Wait(0.5f);
		Assert.True(User.NitroIn);
		Assert.True(Car.speed > 199);
		Assert.True(SawLine("clip NitroScreenFlash: ScreenFlash"));
		Assert.True(Find<AudioSource>("CarNitroFx").isPlaying);
		Player.Wait(0.5f);
		Assert.False(User.NitroIn);

		// A U-turn back over the wrong-way zone: the warning, and 2.4 s later the drive ends.
		Player.Hold(3.4f, "RightButton");
		for (int i = 0; i < 100 && !warning.activeSelf; i++) Player.Wait(0.1f);
		Assert.True(warning.activeSelf);
		Assert.False(User.Done);
		Player.Wait(2.5f);
		Assert.True(User.Done);
		Assert.False(warning.activeSelf);
		Assert.Equal(1f, User.RequiredGem);
		Player.Wait(1);
		Assert.True(SawLine("anim PauseMenu: PauseMenuDoneRunning"));
		Assert.True(SawLine("text RequiredGem: 1"));
	}

	[Fact]
	public void ARideJumpsOffADeckAndDriftsOnTheBikeAndBothEarnXp()
	{
		LaunchToMenu();
		// The first motorbike bought; the ride starts on a deck 3 m up that ends ahead.
		GameControl.control.Motor1Check = "Yes";
		Find<GameHandler>("GameManager").CarPosCity.position = new Vector3(0, 3, 0);
		GameObject deck = new GameObject("Deck");
		deck.layer = LayerMask.NameToLayer("Ground");
		deck.transform.position = new Vector3(0, 2.5f, 200);
		deck.AddComponent<BoxCollider>().size = new Vector3(20, 1, 600);
		StartDrive("CardRideButton", "MotorPlayButton", "Motor");
		Assert.True(PM.PlayTime);
		Assert.Equal("Motor", Find<UnityStandardAssets.Cameras.AutoCam>("CarCameraRig").FinalCarName);
		Assert.False(Car.DoGroundUP);
		Assert.Equal(3f, car.transform.position.y, 2);

		// Off the end of the deck: air XP while it flies, banked on landing.
		for (int i = 0; i < 100 && !Car.DoGroundUP; i++) Player.Wait(0.1f);
		Assert.True(SawLine("anim CarAirXpAC: DriftScoreUp"));
		Player.Wait(1.5f);
		Assert.False(Car.DoGroundUP);
		int air = PM.CarXpSum;
		Assert.True(air > 30);
		Assert.True(SawLine("text CarAirXp: " + air + " XP!"));
		Assert.True(SawLine("text XpCounterHUD: " + air));

		// A drift on the bike, the drift and steering buttons held together, earns XP too, added to the jump's.
		Player.Hold(1.5f, "DriftButton", "LeftButton");
		Assert.True(car.transform.forward.x < -0.3f);
		Player.Wait(1.5f);
		Assert.False(Car.Drifting);
		Assert.True(PM.CarXpSum > air + 60);
		Assert.True(SawLine("text XpCounterHUD: " + PM.CarXpSum));

		// Paused, the store's ad pays on a ride as on a run.
		Player.Tap("PauseButton");
		Player.Wait(1);
		Player.Tap("PauseMenu/StoreButton");
		Player.Wait(1);
		Player.Tap("PauseMenu/StoreAdButton");
		Player.Wait(0.6f);
		Assert.True(PM.CoinCounter.text == "350" && PM.GemCounter.text == "6" && PM.MM.SuccessMessage.activeSelf);
	}
}
