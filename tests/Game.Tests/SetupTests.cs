/*
 * Drives the main menu by taps and in-game waits to pick the Run, Ride or Drive mode, buy outfits,
 * cars and motorbikes with coins or a store purchase, and upgrade them, then checks the saved
 * GameControl values and which GameHandler objects are active. Each test reaches the mode cards
 * through ToCard and sets coin totals, tutorial flags and start places on GameControl directly
 * before tapping. Before the mode starts, the tests move the expected start marker to a far x such
 * as 1000 or 3000. The spawned character or vehicle landing near that x then shows which marker
 * was used.
 */
using System.IO;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Vehicles.Car;
using Xunit;

/// <summary>Run, drive and ride setup: choosing, buying with coins, upgrading, starting at a place.</summary>
public class SetupTests : GameTest
{
	/// <summary>
	/// Each access looks the object up again, so after a scene load these return the new scene's
	/// objects while locals such as mm and gh still hold the old ones.
	/// </summary>
	static GameControl GC { get { return GameControl.control; } }
	static MainMenu MM { get { return Find<MainMenu>("MainMenu"); } }
	static GameHandler GH { get { return Find<GameHandler>("GameManager"); } }

	/// <summary>
	/// The wait runs in-game time after the tap, so menu animations finish before the next tap or
	/// assertion reads their result.
	/// </summary>
	static void Tap(string name, float wait) { Player.Tap(name); Player.Wait(wait); }

	/// <summary>To the mode cards, then the card of that many steps to the right (Run, Ride, Drive).</summary>
	void ToCard(int steps)
	{
		LaunchToMenu();
		Tap("TapToStartButton", 1.5f);
		Tap("LetsPlayButton", 1.2f);
		// Each right arrow moves one card along; 1.2 s lets the slide finish before the next tap.
		for (int i = 0; i < steps; i++) Tap("CardArrowRightButton", 1.2f);
	}

	static void AssertOnlyMarker(Transform on)
	{
		GameHandler gh = GH;
		// Of the six car start markers only the one passed in may be active; the marker's name is
		// the failure message. Passing null would require every marker to be inactive.
		foreach (Transform m in new[] { gh.CarPosCity, gh.CarPosParkingLot, gh.CarPosRoad, gh.CarPosBridge, gh.CarPosWayBack, gh.CarPosWayBackEnd })
			Assert.True(m.gameObject.activeSelf == (m == on), m.name);
	}

	[Fact]
	public void CostumeBoughtWithCoinsRunsAtTheNextPlace()
	{
		ToCard(0);
		GC.RightTutorial = GC.RightTutorial1 = GC.UpTutorial = GC.DownTutorial = GC.BalanceTutorial = GC.EBTutorial = "Yes";
		// Tutorials are done and the run place starts at "1"; the test expects place "3", so
		// RunPos3 is moved to x 3000 to make the spawn position show it.
		GC.RunPlace = "1";
		MainMenu mm = MM;
		GameHandler gh = GH;
		gh.RunPos3.position = new Vector3(3000, 0, 0);
		Tap("CardRunButton", 3.5f);
		Tap("CCSelectButton", 1.5f);
		Tap("CCCArrowRightButton", 0.6f);
		Assert.True(mm.YoshikoSchool.gameObject.activeSelf && mm.LockIcon.activeSelf && mm.YoshikoPriceGift.activeSelf);
		Tap("CCCArrowRightButton", 0.6f);
		Assert.True(mm.YoshikoHeadPhone.gameObject.activeSelf && mm.LockIcon.activeSelf && mm.YoshikoPrice1.activeSelf);
		Assert.False(mm.YoshikoSchool.gameObject.activeSelf || mm.YoshikoPriceGift.activeSelf);
		// A locked outfit is neither played nor left.
		Tap("CCCSelectButton", 1.5f);
		Tap("CCCXButton", 0.6f);
		Assert.Equal("MainMenu", GC.ModeSelected);
		Assert.False(SawLine("anim MainMenu: MainMenuCChosenBack"));
		// 300 coins do not buy the 2700 outfit.
		Tap("YoshikoPrice1", 0.5f);
		Assert.True(SawLine("anim MainMenu: MainMenuNotEnoughCoinsMain"));
		// 300 is the starting coin total; a refused purchase leaves it unchanged.
		Assert.Equal(300, GC.TotalCoins);
		Assert.Equal("No", GC.YHeadPhoneUnlocked);
		Tap("NGCancelButton", 1.5f);
		GC.TotalCoins = 3000;
		// 3000 - 2700 = 300 coins left after the headphone outfit is bought.
		Tap("YoshikoPrice1", 0.6f);
		Assert.Equal(300, GC.TotalCoins);
		Assert.Equal("Yes", GC.YHeadPhoneUnlocked);
		Assert.True(mm.SuccessUnlock.activeInHierarchy);
		Assert.False(mm.Do); // the daily goal's panel holds the menu until its OK
		// The unlock is already written to SavedGame.json under DataPath before the run starts.
		Assert.Contains("\"YHeadPhoneUnlocked\":\"Yes\"", File.ReadAllText(Path.Combine(DataPath, "SavedGame.json")));
		Tap("DailyGoalOkButton", 0.5f);
		// 11.5 s covers the select animation and the load into the run.
		Tap("CCCSelectButton", 11.5f);
		Assert.Equal("Run", GC.ModeSelected);
		Assert.Equal("3", GC.CharacterMade);
		Assert.Equal("3", GC.RunPlace);
		Assert.True(gh.YoshikoHeadphone.activeSelf && gh.RunCamera.activeSelf);
		Assert.False(gh.YoshikoDefault.activeSelf || gh.YoshikoSchool.activeSelf || gh.YoshikoHat.activeSelf || gh.MenuCamera.activeSelf);
		Assert.InRange(gh.YoshikoHeadphone.transform.position.x, 3000f, 3050f);
		Assert.True(gh.RunEndCP3.activeSelf);
		Assert.False(gh.RunEndCP1.activeSelf || gh.RunEndCP2.activeSelf);
		Assert.Equal("Yes", GC.RP3);
		// The scene loaded again during the run starts straight in it, with the same outfit.
		SceneManager.LoadScene("RunScene");
		Player.Wait(1);
		Assert.True(GH.YoshikoHeadphone.activeSelf);
	}

	[Fact]
	public void RikuRunsFromHisOwnPlace()
	{
		ToCard(0);
		MainMenu mm = MM;
		GameHandler gh = GH;
		// Riku's first run position is moved to x 2000, so his x after the load shows he started
		// from it.
		gh.RikuRunPos1.position = new Vector3(2000, 0, 0);
		Tap("CardRunButton", 3.5f);
		// Two right arrows reach the holder that shows Riku, which greets with its Hi animation.
		Tap("CCArrowRightButton", 0.6f);
		Tap("CCArrowRightButton", 0.6f);
		Assert.True(mm.MisakiHolder.activeSelf && mm.Riku.gameObject.activeSelf);
		Assert.False(mm.YoshikoHolder.activeSelf || mm.ItsukiHolder.activeSelf);
		Assert.True(SawLine("anim Riku: Hi"));
		Tap("CCSelectButton", 1.5f);
		Tap("CCCArrowRightButton", 0.6f);
		Assert.True(mm.Riku1.gameObject.activeSelf && mm.LockIcon.activeSelf && mm.MisakiPrice1.activeSelf);
		Tap("CCCXButton", 0.6f);
		Assert.False(SawLine("anim MainMenu: MainMenuCChosenBack"));
		// The 4500 outfit costs what it asks.
		GC.TotalCoins = 5000;
		// 5000 - 4500 = 500, which the menu's coin text shows at once.
		Tap("MisakiPrice1", 0.6f);
		Assert.Equal("500", mm.PrefTotalCoin.text);
		Tap("DailyGoalOkButton", 0.5f);
		Tap("CCCArrowLeftButton", 0.6f);
		Assert.True(mm.Riku.gameObject.activeSelf);
		Assert.False(mm.Riku1.gameObject.activeSelf || mm.LockIcon.activeSelf || mm.MisakiPrice1.activeSelf);
		// Unfinished tutorials keep Riku at his first place; Yoshiko's place is his own counter.
		Tap("CCCSelectButton", 11.5f);
		Assert.Equal("5", GC.CharacterMade);
		Assert.Equal("1", GC.RunPlaceRiku);
		Assert.Equal("2", GC.RunPlace);
		Assert.True(gh.Ruki.activeSelf);
		Assert.False(gh.Ruki1.activeSelf || gh.YoshikoDefault.activeSelf);
		Assert.InRange(gh.Ruki.transform.position.x, 2000f, 2050f);
		Assert.True(gh.RikuRunEndCP1.activeSelf);
		Assert.False(gh.RikuRunEndCP2.activeSelf || gh.RikuRunEndCP3.activeSelf);
		Assert.Equal("Yes", GC.RPR1);
	}

	[Fact]
	public void CarUpgradesChargeTheirPricesAndReachTheDrive()
	{
		// Two steps right reach the Drive card; CarPosCity at x 1000 is where Car1 is expected to
		// appear.
		ToCard(2);
		MainMenu mm = MM;
		GameHandler gh = GH;
		gh.CarPosCity.position = new Vector3(1000, 0, 0);
		Tap("CardDriveButton", 5f);
		Tap("CarUpgradeButton", 1.5f);
		Tap("CarUpdateGasButton", 0.5f);
		Assert.True(SawLine("anim MainMenu: MainMenuNotEnoughCoinsCar"));
		Assert.Equal(300, GC.TotalCoins);
		Assert.Equal("0", GC.CarGasLevel);
		Tap("CarCancelStoreButton", 1.5f);
		GC.TotalCoins = 10000;
		// The first gas level costs 512; the next price shown is 1024, and the shield level
		// becomes 1.15.
		Tap("CarUpdateGasButton", 0.2f);
		Assert.Equal(10000 - 512, GC.TotalCoins);
		Assert.Equal("1", GC.CarGasLevel);
		Assert.Equal("1024", mm.CarPriceGas.text);
		Assert.Equal(1.15f, GC.CarShieldLevel);
		Tap("DailyGoalOkButton", 0.2f);
		// The next three gas levels cost 1024, 2048 and 4096, a total of 7680 with the first. At
		// level 4 the gas button hides and the shield reaches 1.7.
		for (int i = 0; i < 3; i++) Tap("CarUpdateGasButton", 0.2f);
		Assert.Equal(10000 - 512 - 1024 - 2048 - 4096, GC.TotalCoins);
		Assert.Equal("4", GC.CarGasLevel);
		Assert.Equal(1.7f, GC.CarShieldLevel);
		Assert.False(mm.CarUpdateGasButton.gameObject.activeSelf);
		Tap("CarUpdatePerfButton", 0.2f);
		Tap("CarUpdateEngineButton", 0.2f);
		// Performance costs 485 and engine 528 after the 7680 spent on gas; the engine power 2375
		// and NPL 0.0004375 are later read off the car's components.
		Assert.Equal(10000 - 7680 - 485 - 528, GC.TotalCoins);
		Assert.Equal(2375f, GC.CarEnginePower);
		Assert.Equal(0.0004375f, GC.CarNPL);
		Tap("CarUpgradeXButton", 1.5f);
		// 10.5 s covers the load into the drive scene.
		Tap("CarPlayButton", 10.5f);
		Assert.Equal("Drive", GC.ModeSelected);
		Assert.Equal("1", GC.CarMade);
		Assert.True(gh.Car1.activeSelf && gh.DriveCamera.activeSelf);
		Assert.False(gh.Car2.activeSelf || gh.Car3.activeSelf || gh.Car4.activeSelf || gh.Motor.activeSelf);
		Assert.InRange(gh.Car1.transform.position.x, 995f, 1005f);
		AssertOnlyMarker(gh.CarPosCity);
		Assert.Equal(2375f, gh.Car1.GetComponent<CarController>().m_FullTorqueOverAllWheels);
		Assert.Equal(1.7f, gh.Car1.GetComponent<CarUserControl>().ShieldLevel);
		Assert.Equal(0.0004375f, gh.Car1.GetComponent<CarUserControl>().NPL);
		Assert.Equal("Yes", GC.DP1);
	}

	[Fact]
	public void NissanBoughtWithCoinsDrivesFromTheNextPlace()
	{
		ToCard(2);
		// Drive tutorials are done and the drive place starts at "1"; the test expects place "3",
		// whose marker is CarPosRoad, moved to x 2000.
		GC.SteerTutorial = GC.SteerDriftTutorial = GC.DriftTutorial = "Yes";
		GC.DrivePlace = "1";
		MainMenu mm = MM;
		GameHandler gh = GH;
		gh.CarPosRoad.position = new Vector3(2000, 0, 0);
		Tap("CardDriveButton", 5f);
		Tap("CarArrowRightButton", 0.2f);
		Assert.True(mm.Nissan.activeSelf && mm.NissanPrice.activeSelf && mm.CarLock.activeSelf);
		Assert.False(mm.Mitsubishi.activeSelf || mm.CarBuyButton.gameObject.activeSelf);
		// A locked car does not play, and 300 coins do not buy it.
		Tap("CarPlayButton", 0.2f);
		Tap("NissanPrice", 0.6f);
		Assert.Equal("MainMenu", GC.ModeSelected);
		Assert.Equal(300, GC.TotalCoins);
		Assert.Equal("No", GC.NissanCheck);
		GC.TotalCoins = 9000;
		Tap("NissanPrice", 0.6f);
		// 9000 - 260 = 8740 is what the Nissan takes.
		Assert.Equal(260, GC.TotalCoins);
		Assert.Equal("Yes", GC.NissanCheck);
		Assert.False(mm.NissanPrice.activeSelf || mm.CarLock.activeSelf);
		Tap("DailyGoalOkButton", 0.2f);
		// AudiR8 is bought in the store; back on the Nissan nothing is locked.
		Tap("CarArrowRightButton", 0.2f);
		Assert.True(mm.AudiR8.activeSelf && mm.CarBuyButton.gameObject.activeSelf && mm.CarLock.activeSelf);
		Tap("CarArrowLeftButton", 0.2f);
		Assert.True(mm.Nissan.activeSelf);
		Assert.False(mm.CarBuyButton.gameObject.activeSelf || mm.NissanPrice.activeSelf || mm.CarLock.activeSelf);
		Tap("CarPlayButton", 10.5f);
		Assert.Equal("Drive", GC.ModeSelected);
		Assert.Equal("4", GC.CarMade);
		Assert.Equal("3", GC.DrivePlace);
		Assert.True(gh.Car4.activeSelf);
		Assert.False(gh.Car1.activeSelf || gh.Car2.activeSelf || gh.Car3.activeSelf);
		Assert.InRange(gh.Car4.transform.position.x, 1995f, 2005f);
		AssertOnlyMarker(gh.CarPosRoad);
		Assert.Equal("Yes", GC.DP3);
		Assert.True(SawLine("clip DemoCam: DemoCamCar3"));
	}

	[Fact]
	public void MotorbikeBoughtWithCoinsAndUpgradedRides()
	{
		// One step right reaches the Ride card.
		ToCard(1);
		MainMenu mm = MM;
		GameHandler gh = GH;
		gh.CarPosCity.position = new Vector3(1000, 0, 0);
		Tap("CardRideButton", 5f);
		Assert.True(mm.Motor1.activeSelf && mm.Motor1Price.activeSelf && mm.MotorLock.activeSelf);
		// With no motorbike owned, neither the upgrades nor the ride open, and 300 coins buy nothing.
		Tap("MotorUpgradeButton", 0.2f);
		Tap("MotorPlayButton", 0.2f);
		Tap("Motor1Price", 0.6f);
		Assert.False(SawLine("anim MainMenu: MainMenuCRideUpgrade") || SawLine("anim MainMenu: MotorPlay"));
		Assert.Equal(300, GC.TotalCoins);
		Assert.Equal("No", GC.Motor1Check);
		GC.TotalCoins = 10000;
		Tap("Motor1Price", 0.6f);
		// 10000 - 4500 = 5500 after the first motorbike is bought.
		Assert.Equal(5500, GC.TotalCoins);
		Assert.Equal("Yes", GC.Motor1Check);
		Assert.False(mm.Motor1Price.activeSelf || mm.MotorLock.activeSelf);
		Tap("DailyGoalOkButton", 0.2f);
		Tap("MotorUpgradeButton", 1.5f);
		Assert.True(SawLine("anim MainMenu: MainMenuCRideUpgrade"));
		Tap("MotorUpdateGasButton", 0.2f);
		// The first upgrade brings up the daily goal panel, which must be dismissed before the
		// next upgrade taps register.
		Tap("DailyGoalOkButton", 0.2f);
		Tap("MotorUpdatePerfButton", 0.2f);
		Tap("MotorUpdateEngineButton", 0.2f);
		// The motorbike's first upgrade levels cost the same 512, 485 and 528 as the car's.
		Assert.Equal(5500 - 512 - 485 - 528, GC.TotalCoins);
		Assert.Equal("1", GC.MotorGasLevel);
		Assert.Equal("1", GC.MotorPerfLevel);
		Assert.Equal("1", GC.MotorEngineLevel);
		Assert.Equal("1024", mm.MotorPriceGas.text);
		Tap("MotorUpgradeXButton", 1.5f);
		Tap("MotorPlayButton", 10.5f);
		Assert.Equal("Ride", GC.ModeSelected);
		Assert.Equal("1", GC.MotorMade);
		Assert.True(gh.Motor.activeSelf);
		Assert.False(gh.MotorPaid.activeSelf || gh.Car1.activeSelf);
		Assert.InRange(gh.Motor.transform.position.x, 995f, 1005f);
		AssertOnlyMarker(gh.CarPosCity);
		Assert.Equal(2375f, gh.Motor.GetComponent<CarController>().m_FullTorqueOverAllWheels);
		Assert.Equal(1.15f, gh.Motor.GetComponent<CarUserControl>().ShieldLevel);
		Assert.Equal(0.0004375f, gh.Motor.GetComponent<CarUserControl>().NPL);

		// Still owned at the next start: no price or lock on its card.
		Launch();
		Player.Wait(10);
		Tap("TapToStartButton", 1.5f);
		Tap("LetsPlayButton", 1.2f);
		Tap("CardArrowRightButton", 1.2f);
		Tap("CardRideButton", 5f);
		Assert.True(MM.Motor1.activeSelf);
		Assert.False(MM.Motor1Price.activeSelf || MM.MotorLock.activeSelf);
	}

	[Fact]
	public void BoughtMotorbikeRidesFromTheWayBackEnd()
	{
		ToCard(1);
		GC.SteerTutorial = GC.SteerDriftTutorial = GC.DriftTutorial = "Yes";
		// With the drive place at "3", the test expects place "6", whose marker CarPosWayBackEnd
		// is moved to x 4000.
		GC.DrivePlace = "3";
		MainMenu mm = MM;
		GameHandler gh = GH;
		gh.CarPosWayBackEnd.position = new Vector3(4000, 0, 0);
		Tap("CardRideButton", 5f);
		Tap("MotorArrowRightButton", 0.2f);
		Assert.True(mm.Motor2.activeSelf && mm.MotorBuyButton.gameObject.activeSelf && mm.MotorLock.activeSelf);
		Assert.False(mm.Motor1Price.activeSelf);
		// The flag is on only for this tap; finally turns it off even if the tap throws, so later
		// tests see it false.
		StandardPurchasingModule.PayForTests = true;
		try { Tap("MotorBuyButton", 0.5f); }
		finally { StandardPurchasingModule.PayForTests = false; }
		Assert.Equal("Yes", GC.Motor2Check);
		Assert.False(mm.MotorBuyButton.gameObject.activeSelf || mm.MotorLock.activeSelf);
		Tap("DailyGoalOkButton", 0.2f);
		Tap("MotorPlayButton", 10.5f);
		Assert.Equal("Ride", GC.ModeSelected);
		Assert.Equal("2", GC.MotorMade);
		Assert.Equal("6", GC.DrivePlace);
		Assert.True(gh.MotorPaid.activeSelf);
		Assert.False(gh.Motor.activeSelf);
		Assert.InRange(gh.MotorPaid.transform.position.x, 3995f, 4005f);
		AssertOnlyMarker(gh.CarPosWayBackEnd);
		Assert.Equal("Yes", GC.DP6);
		Assert.True(SawLine("clip DemoCam: DemoCamCar6"));
	}
}
