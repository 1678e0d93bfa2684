using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using Xunit;

/// <summary>
/// The main menu (jobs 4-8): its pages, the settings, the coin and gem stores, in-app purchases
/// and rewarded ads, driven by taps as a player would.
/// </summary>
public class MainMenuTests : GameTest
{
	MainMenu MM { get { return Find<MainMenu>("MainMenu"); } }

	/// <summary>Taps NAME and waits long enough for the menu to take taps again.</summary>
	static void Tap(string name, float wait = 1.6f)
	{
		Player.Tap(name);
		Player.Wait(wait);
	}

	void ToMenu()
	{
		LaunchToMenu();
		Tap("TapToStartButton");
	}

	[Fact]
	public void TapToStartThenArrowsStepTheModeCardsOneAtATime()
	{
		LaunchToMenu();
		Player.Tap("LetsPlayButton");
		Assert.False(SawLine("anim MainMenu: MainMenuLetsPlay"));
		Tap("TapToStartButton");
		Assert.True(SawLine("anim MainMenu: MainMenuTapStart"));
		Tap("LetsPlayButton");
		Assert.True(SawLine("anim MainMenu: MainMenuLetsPlay"));

		MainMenu mm = MM;
		Player.Tap("CardArrowRightButton");
		Player.Tap("CardArrowRightButton");
		Assert.True(mm.Ride.activeSelf && !mm.Run.activeSelf && !mm.Drive.activeSelf);
		Assert.True(SawLine("clip CardHodler: CardHodlerRide"));
		Player.Wait(1.1f);
		Tap("CardArrowRightButton");
		Tap("CardArrowRightButton");
		Assert.True(mm.Drive.activeSelf && !mm.Ride.activeSelf && !mm.Run.activeSelf);
		Tap("CardArrowLeftButton");
		Tap("CardArrowLeftButton");
		Tap("CardArrowLeftButton");
		Assert.True(mm.Run.activeSelf && !mm.Ride.activeSelf && !mm.Drive.activeSelf);
		Assert.True(SawLine("clip CardHodler: CardHodlerRun"));
		Tap("CardXButton");
		Assert.True(SawLine("anim MainMenu: MainMenuLetsPlayBack"));
	}

	[Fact]
	public void MenuPagesOpenAndTheirButtonsAct()
	{
		ToMenu();
		MainMenu mm = MM;
		Tap("OptionsButton");
		Tap("OptionsXButton");
		Assert.True(SawLine("anim MainMenu: MainMenuOptionsBack"));
		Assert.False(SawLine("anim RestartOptQ: BackToMainMenuPannelIn"));

		Tap("MoreGamesButton");
		Assert.True(SawLine("anim MainMenu: MainMenuMoreGames"));
		Tap("MGArrowRightButton", 0.1f);
		Tap("MGArrowRightButton", 0.1f);
		Assert.True(mm.RalnerixSC3.activeSelf && !mm.RalnerixSC1.activeSelf && !mm.RalnerixSC2.activeSelf);
		Tap("MGArrowLeftButton", 0.1f);
		Assert.True(mm.RalnerixSC2.activeSelf && !mm.RalnerixSC3.activeSelf);
		Tap("RalnerixGoogleButton", 0.1f);
		Assert.Single(Application.OpenedURLs);
		Assert.True(SawLine("url " + Application.OpenedURLs[0]));
		Tap("MoreGamesXButton");
		Assert.True(SawLine("anim MainMenu: MainMenuMoreGamesBack"));

		Tap("CButton");
		Tap("CXButton");
		Assert.True(SawLine("anim MainMenu: CreditsPageIn") && SawLine("anim MainMenu: CreditsPageOut"));

		Tap("YoshikoInfoButton");
		Assert.True(SawLine("anim MainMenu: YoshikoInfo") && mm.YoshikoInfo.activeSelf && !mm.RikuInfo.activeSelf);
		Tap("YoshikoInfoBackButton");
		Assert.True(SawLine("anim MainMenu: YoshikoInfoBack"));

		// The achievements page keeps the menu's other buttons off until it closes.
		Tap("OpenButton");
		Assert.True(SawLine("anim MainMenu: MainMenuAchOpen"));
		Tap("OptionsButton");
		Assert.DoesNotContain("anim MainMenu: MainMenuOptions", Seen.GetRange(Seen.Count - 1, 1));
		Assert.False(mm.Do);
		Tap("CloseButton");
		Assert.True(SawLine("anim MainMenu: MainMenuAchClose") && mm.Do);

		Tap("LeaderBoardButton");
		Assert.Equal(new[] { "leaderboard" }, Social.ShownUI);
	}

	[Fact]
	public void ChangedSettingsAskToRestartCancelRestoresAndAcceptSaves()
	{
		ToMenu();
		MainMenu mm = MM;
		GameControl gc = GameControl.control;
		Tap("OptionsButton");
		foreach (string b in new[] { "ResLowButton", "HDROffButton", "BrDarkButton", "MBOffButton" })
			Tap(b, 0.1f);
		Assert.Equal(new[] { "Low", "Off", "Dark", "Off" }, new[] { gc.ResSelected, gc.HDRSelected, gc.BrightnessSelected, gc.MotionBlurSelected });
		Assert.True(mm.ResLowTick.activeSelf && !mm.ResNormalTick.activeSelf && mm.HDROffTick.activeSelf && mm.BrDarkTick.activeSelf && mm.MBOffTick.activeSelf);
		Assert.False(Find<Camera>("MenuCamera").hdr);
		Assert.False(Find<RadialBlurScript>("MenuCamera").enabled);
		Assert.Equal(0.59f, mm.TTexMaterial.GetFloat("_Brightness"));

		Tap("OptionsXButton");
		Assert.True(SawLine("anim RestartOptQ: BackToMainMenuPannelIn"));
		Assert.False(SawLine("anim MainMenu: MainMenuOptionsBack"));
		Tap("RestartOptCancelButton", 2.5f);
		Assert.Equal(new[] { "Normal", "On", "Normal", "On" }, new[] { gc.ResSelected, gc.HDRSelected, gc.BrightnessSelected, gc.MotionBlurSelected });
		Assert.True(SawLine("anim MainMenu: MainMenuOptionsBack") && !mm.RestartOptQ.enabled && mm.Do);

		Tap("OptionsButton");
		Tap("ResLowButton", 0.1f);
		Tap("OptionsXButton");
		Tap("RestartOptAcceptButton", 2.5f);
		Assert.True(mm.Do);
		// The next start reads the saved settings and applies them.
		Launch();
		Player.Wait(25);
		Assert.Equal("Low", GameControl.control.ResSelected);
		Assert.Equal("On", GameControl.control.HDRSelected);
		Assert.True(MM.ResLowTick.activeSelf && !MM.ResNormalTick.activeSelf);
		Assert.Equal(Screen.width / 3, Find<Camera>("MenuCamera").targetTexture.width);
		Assert.False(Find<LensFlare>("OBVFlare").enabled);
		// A drive's camera drops its rain trail and flare at Low.
		Tap("TapToStartButton");
		Tap("CardDriveButton", 5);
		Tap("CarPlayButton", 12);
		GameObject driveCam = Find<GameHandler>("GameManager").DriveCamera;
		Assert.True(driveCam.activeInHierarchy);
		Assert.False(driveCam.GetComponent<CamTargetTexture>().RainTrail.activeSelf || driveCam.GetComponent<FlareLayer>().enabled);
	}

	int Count(string line) { return Seen.FindAll(l => l == line).Count; }

	string SavedGame() { return File.ReadAllText(Path.Combine(DataPath, "SavedGame.json")); }

	[Fact]
	public void StoreSellsForCoinsAndGemsAndShowsTheNotEnoughPanels()
	{
		ToMenu();
		MainMenu mm = MM;
		GameControl gc = GameControl.control;
		Tap("StoreButton", 1);
		Assert.True(SawLine("anim MainMenu: MainMenuStore") && mm.CoinCounter.text == "300");
		Tap("StoreEBButton", 0.1f);
		Assert.Equal(new[] { 180, 11 }, new[] { gc.TotalCoins, gc.EBCounter });
		Assert.Equal("180", mm.CoinCounter.text);
		// The first buy of the day shows the shop goal, which holds the menu until its OK.
		Assert.True(gc.DailyGoalShopDone && !mm.Do);
		Tap("StoreBatteryButton", 0.1f);
		Assert.Equal(new[] { 0, 2 }, new[] { gc.TotalCoins, gc.DroneCounter });
		Tap("StoreEBButton", 0.1f);
		Tap("StoreEBButton", 0.1f);
		Assert.Equal(1, Count("anim MainMenu: MainMenuNotEnoughCoins"));
		Assert.Equal(new[] { 0, 11 }, new[] { gc.TotalCoins, gc.EBCounter });
		Tap("CancelCoinsMoneyButton", 0.1f);
		Assert.True(SawLine("anim MainMenu: MainMenuNotEnoughCoinsCancle"));
		Tap("StoreCoinsButton", 0.1f);
		Assert.Equal(new[] { 380, 1 }, new[] { gc.TotalCoins, gc.TotalGems });
		Tap("StoreCoinsButton", 0.1f);
		Assert.True(SawLine("anim MainMenu: MainMenuNotEnoughGems"));
		Assert.Equal(new[] { 380, 1 }, new[] { gc.TotalCoins, gc.TotalGems });
		Tap("CancelGemsMoneyButton", 0.1f);
		Assert.True(SawLine("anim MainMenu: MainMenuNotEnoughGemsCancle"));

		Tap("StoreXButton");
		Assert.False(SawLine("anim MainMenu: MainMenuStoreBack"));
		Tap("DailyGoalOkButton", 0.1f);
		Tap("StoreXButton");
		Assert.True(SawLine("anim MainMenu: MainMenuStoreBack") && mm.PrefTotalCoin.text == "380");
		Assert.Contains("\"TotalCoins\":380", SavedGame());
	}

	[Fact]
	public void TooFewCoinsForAnOutfitLeadThroughTheStoreAndBack()
	{
		ToMenu();
		Tap("LetsPlayButton");
		Tap("CardRunButton", 3.5f);
		Tap("CCSelectButton");
		Tap("CCCArrowRightButton", 0.6f);
		Tap("CCCArrowRightButton", 0.6f);
		Assert.True(MM.YoshikoHeadPhone.gameObject.activeSelf && MM.YoshikoPrice1.activeSelf);
		Tap("YoshikoPrice1");
		Assert.True(SawLine("anim MainMenu: MainMenuNotEnoughCoinsMain") && !MM.Do);
		Tap("NGCancelButton");
		Assert.True(SawLine("anim MainMenu: MainMenuNotEnoughCoinsMainCancel") && MM.Do);
		Tap("YoshikoPrice1");
		Tap("NGAcceptButton");
		Assert.True(SawLine("anim MainMenu: MainMenuNotEnoughCoinsMainAccept"));
		Tap("StoreXButton");
		Assert.True(SawLine("anim MainMenu: MainMenuNotEnoughCoinsMainStoreX"));
		Assert.False(SawLine("anim MainMenu: MainMenuStoreBack"));
		Assert.Equal("No", GameControl.control.YHeadPhoneUnlocked);
	}
}
