/*
 * Drives the main menu, its settings, stores, purchases and rewarded ads with taps as a player
 * would make them, and checks MainMenu, PauseMenu and GameControl.control state along with the
 * lines in Seen and the saved JSON. Most taps go through the local Tap, which waits afterwards so
 * that MainMenu.Do, the flag that lets the menu take input, is back before the next tap. Buy and
 * WatchAd set the static StandardPurchasingModule.PayForTests and Advertisement.ResultForTests
 * around a single tap and reset them in finally, so the next test sees the default. Prices are
 * traced from the starting 300 coins, 5 gems and 8 energy boosts.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using Xunit;

/// <summary>
/// The main menu: its pages, the settings, the coin and gem stores, in-app purchases
/// and rewarded ads, driven by taps as a player would.
/// </summary>
public class MainMenuTests : GameTest
{
	/// <summary>
	/// Looked up fresh on every read, because a new Launch builds a new menu object; that is why
	/// the settings test reads it again after relaunching.
	/// </summary>
	MainMenu MM { get { return Find<MainMenu>("MainMenu"); } }

	/// <summary>Taps NAME and waits long enough for the menu to take taps again.</summary>
	static void Tap(string name, float wait = 1.6f)
	{
		Player.Tap(name);
		// Defaults to 1.6 s, long enough for most menu animations to let go of Do; short steps
		// inside a page pass 0.1 s.
		Player.Wait(wait);
	}

	/// <summary>
	/// Leaves the player on the main menu with tap-to-start already passed.
	/// </summary>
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
		// LetsPlay does nothing before tap-to-start has played.
		Assert.False(SawLine("anim MainMenu: MainMenuLetsPlay"));
		Tap("TapToStartButton");
		Assert.True(SawLine("anim MainMenu: MainMenuTapStart"));
		Tap("LetsPlayButton");
		Assert.True(SawLine("anim MainMenu: MainMenuLetsPlay"));

		MainMenu mm = MM;
		Player.Tap("CardArrowRightButton");
		Player.Tap("CardArrowRightButton");
		// The second quick tap is ignored while the first card animation runs, so Run only steps
		// to Ride.
		Assert.True(mm.Ride.activeSelf && !mm.Run.activeSelf && !mm.Drive.activeSelf);
		Assert.True(SawLine("clip CardHodler: CardHodlerRide"));
		Player.Wait(1.1f);
		Tap("CardArrowRightButton");
		// From Ride, two timed right taps end on Drive, so the arrows stop at the last card and do
		// not wrap; likewise three left taps from Drive stop at Run.
		Tap("CardArrowRightButton");
		Assert.True(mm.Drive.activeSelf && !mm.Ride.activeSelf && !mm.Run.activeSelf);
		Tap("CardArrowLeftButton");
		Tap("CardArrowLeftButton");
		Tap("CardArrowLeftButton");
		Assert.True(mm.Run.activeSelf && !mm.Ride.activeSelf && !mm.Drive.activeSelf);
		Assert.True(SawLine("clip CardHodler: CardHodlerRun"));
		Tap("CardXButton");
		Assert.True(SawLine("anim MainMenu: MainMenuLetsPlayBack"));
		// Tap to start acts once.
		Tap("TapToStartButton");
		// The second tap-to-start adds no second animation.
		Assert.Equal(1, Count("anim MainMenu: MainMenuTapStart"));
	}

	[Fact]
	public void MenuPagesOpenAndTheirButtonsAct()
	{
		ToMenu();
		MainMenu mm = MM;
		Tap("OptionsButton");
		Tap("OptionsXButton");
		Assert.True(SawLine("anim MainMenu: MainMenuOptionsBack"));
		// Closing options with nothing changed asks no restart question.
		Assert.False(SawLine("anim RestartOptQ: BackToMainMenuPannelIn"));

		Tap("MoreGamesButton");
		Assert.True(SawLine("anim MainMenu: MainMenuMoreGames"));
		Tap("MGArrowRightButton", 0.1f);
		Tap("MGArrowRightButton", 0.1f);
		// Two right taps step the screenshots from the first to the third, and one left tap goes
		// back to the second.
		Assert.True(mm.RalnerixSC3.activeSelf && !mm.RalnerixSC1.activeSelf && !mm.RalnerixSC2.activeSelf);
		Tap("MGArrowLeftButton", 0.1f);
		Assert.True(mm.RalnerixSC2.activeSelf && !mm.RalnerixSC3.activeSelf);
		Tap("RalnerixGoogleButton", 0.1f);
		Assert.Single(Application.OpenedURLs);
		// Exactly one page opened, and the same address logged as a url line.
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
		// The first options animation came from the earlier open, so a count above one would mean
		// the blocked tap got through.
		Assert.False(Count("anim MainMenu: MainMenuOptions") > 1 || mm.Do);
		Tap("CloseButton");
		Assert.True(SawLine("anim MainMenu: MainMenuAchClose") && mm.Do);

		Tap("LeaderBoardButton");
		Assert.Equal(new[] { "leaderboard" }, Social.ShownUI);
	}

	/// <summary>
	/// Kept in the same order that Settings returns its values: resolution, HDR, brightness, motion
	/// blur.
	/// </summary>
	static readonly string[] LowSettings = { "ResLowButton", "HDROffButton", "BrDarkButton", "MBOffButton" };

	static string[] Settings(GameControl gc) { return new[] { gc.ResSelected, gc.HDRSelected, gc.BrightnessSelected, gc.MotionBlurSelected }; }

	[Fact]
	public void ChangedSettingsAskToRestartCancelRestoresAndAcceptSavesForTheNextStart()
	{
		ToMenu();
		MainMenu mm = MM;
		GameControl gc = GameControl.control;
		// A setting changed and changed back asks nothing.
		Tap("OptionsButton");
		Tap("ResLowButton", 0.1f);
		Tap("ResNormalButton", 0.1f);
		Tap("OptionsXButton");
		// A change that is undone leaves nothing to restart for, so the page closes normally and
		// the menu takes taps again.
		Assert.True(SawLine("anim MainMenu: MainMenuOptionsBack") && mm.Do);

		Tap("OptionsButton");
		foreach (string b in LowSettings)
			Tap(b, 0.1f);
		Assert.Equal(new[] { "Low", "Off", "Dark", "Off" }, Settings(gc));
		Assert.True(mm.ResLowTick.activeSelf && !mm.ResNormalTick.activeSelf && mm.HDROffTick.activeSelf && mm.BrDarkTick.activeSelf && mm.MBOffTick.activeSelf);
		Assert.False(Find<Camera>("MenuCamera").hdr || Find<RadialBlurScript>("MenuCamera").enabled);
		// Dark brightness sets the material to 0.59, against 0.615 at Normal.
		Assert.Equal(0.59f, mm.TTexMaterial.GetFloat("_Brightness"));
		Tap("OptionsXButton");
		Assert.True(SawLine("anim RestartOptQ: BackToMainMenuPannelIn"));
		// This close shows the restart question instead of the back animation, so the count stays
		// at the one from the first close.
		Assert.Equal(1, Count("anim MainMenu: MainMenuOptionsBack"));
		Assert.False(mm.Do);
		Tap("RestartOptCancelButton", 2.5f);
		// Cancel puts all four settings, their ticks, the camera effects and the brightness back
		// to Normal and On, then plays the back animation, the second in all.
		Assert.Equal(new[] { "Normal", "On", "Normal", "On" }, Settings(gc));
		Assert.True(mm.ResNormalTick.activeSelf && !mm.ResLowTick.activeSelf && mm.HDROnTick.activeSelf && mm.BrNormalTick.activeSelf && mm.MBOnTick.activeSelf);
		Assert.True(Find<Camera>("MenuCamera").hdr && Find<RadialBlurScript>("MenuCamera").enabled);
		Assert.Equal(0.615f, mm.TTexMaterial.GetFloat("_Brightness"));
		Assert.True(Count("anim MainMenu: MainMenuOptionsBack") == 2 && !mm.RestartOptQ.enabled && mm.Do);

		Tap("OptionsButton");
		foreach (string b in LowSettings)
			Tap(b, 0.1f);
		Tap("OptionsXButton");
		Tap("RestartOptAcceptButton", 2.5f);
		Assert.True(mm.Do);
		// The next start reads the saved settings and applies them.
		Launch();
		// The long wait covers the later-launch path through loading into the menu.
		Player.Wait(25);
		Assert.Equal(new[] { "Low", "Off", "Dark", "Off" }, Settings(GameControl.control));
		mm = MM;
		Assert.True(mm.ResLowTick.activeSelf && !mm.ResNormalTick.activeSelf && mm.HDROffTick.activeSelf && mm.BrDarkTick.activeSelf && mm.MBOffTick.activeSelf);
		Assert.False(Find<Camera>("MenuCamera").hdr || Find<RadialBlurScript>("MenuCamera").enabled);
		Assert.Equal(0.59f, mm.TTexMaterial.GetFloat("_Brightness"));
		// Low renders to a texture a third of the screen's width, using integer division.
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

	/// <summary>
	/// Reads the save file, to check that a change was written and not only held in memory.
	/// </summary>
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
		// 300 - 120 = 180 coins, and 8 + 3 = 11 boosts.
		Assert.Equal(new[] { 180, 11 }, new[] { gc.TotalCoins, gc.EBCounter });
		Assert.Equal("180", mm.CoinCounter.text);
		// The first buy of the day shows the shop goal, which holds the menu until its OK.
		Assert.True(gc.DailyGoalShopDone && !mm.Do);
		Tap("StoreBatteryButton", 0.1f);
		// The battery takes the remaining 180 coins, leaving 0.
		Assert.Equal(new[] { 0, 2 }, new[] { gc.TotalCoins, gc.DroneCounter });
		Tap("StoreEBButton", 0.1f);
		Tap("StoreEBButton", 0.1f);
		// At 0 coins the first tap opens the not-enough panel, which blocks the second tap, so the
		// animation plays once and nothing changes.
		Assert.Equal(1, Count("anim MainMenu: MainMenuNotEnoughCoins"));
		Assert.Equal(new[] { 0, 11 }, new[] { gc.TotalCoins, gc.EBCounter });
		Tap("CancelCoinsMoneyButton", 0.1f);
		Assert.True(SawLine("anim MainMenu: MainMenuNotEnoughCoinsCancle"));
		Tap("StoreCoinsButton", 0.1f);
		// Trading gems for coins turns 5 gems into 1 and 0 coins into 380; a second trade with 1
		// gem shows the not-enough-gems panel.
		Assert.Equal(new[] { 380, 1 }, new[] { gc.TotalCoins, gc.TotalGems });
		Tap("StoreCoinsButton", 0.1f);
		Assert.True(SawLine("anim MainMenu: MainMenuNotEnoughGems"));
		Assert.Equal(new[] { 380, 1 }, new[] { gc.TotalCoins, gc.TotalGems });
		Tap("CancelGemsMoneyButton", 0.1f);
		Assert.True(SawLine("anim MainMenu: MainMenuNotEnoughGemsCancle"));

		Tap("StoreXButton");
		// The shop goal's panel is still holding the menu, so the store stays open until its OK.
		Assert.False(SawLine("anim MainMenu: MainMenuStoreBack"));
		Tap("DailyGoalOkButton", 0.1f);
		Tap("StoreXButton");
		Assert.True(SawLine("anim MainMenu: MainMenuStoreBack") && mm.PrefTotalCoin.text == "380");
		// Closing the store saved the new total.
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
		// Two right steps reach the headphone outfit, which shows its price.
		Assert.True(MM.YoshikoHeadPhone.gameObject.activeSelf && MM.YoshikoPrice1.activeSelf);
		Tap("YoshikoPrice1");
		Assert.True(SawLine("anim MainMenu: MainMenuNotEnoughCoinsMain") && !MM.Do);
		Tap("NGCancelButton");
		Assert.True(SawLine("anim MainMenu: MainMenuNotEnoughCoinsMainCancel") && MM.Do);
		Tap("YoshikoPrice1");
		Tap("NGAcceptButton");
		Assert.True(SawLine("anim MainMenu: MainMenuNotEnoughCoinsMainAccept"));
		Tap("StoreXButton");
		// A store reached from an outfit's price closes with its own animation, not the usual
		// store back, and the outfit stays locked.
		Assert.True(SawLine("anim MainMenu: MainMenuNotEnoughCoinsMainStoreX"));
		Assert.False(SawLine("anim MainMenu: MainMenuStoreBack"));
		Assert.Equal("No", GameControl.control.YHeadPhoneUnlocked);
	}

	/// <summary>Taps a buy button, the billing stand-in answering paid or unpaid; the answer shows its message.</summary>
	void Buy(string button, bool paid)
	{
		// Reset in finally, so the paid answer never outlasts this one tap, even when the tap
		// throws.
		StandardPurchasingModule.PayForTests = paid;
		try { Tap(button, 0.2f); }
		finally { StandardPurchasingModule.PayForTests = false; }
		Assert.True(MM.IAPMessages.activeSelf);
		// The failure message shows exactly when the purchase was unpaid.
		Assert.Equal(!paid, MM.IAPFailed.activeSelf);
	}

	int[] Totals() { GameControl gc = GameControl.control; return new[] { gc.TotalCoins, gc.TotalGems, gc.EBCounter }; }

	[Fact]
	public void PurchasesGrantNothingUnpaidAndTheirProductWhenPaid()
	{
		ToMenu();
		MainMenu mm = MM;
		GameControl gc = GameControl.control;
		Tap("StoreButton", 1);
		(string button, int[] grant, GameObject success)[] packs = {
			("StoreVPButton", new[] { 850, 3, 6 }, mm.IAPSuccessValuePack), ("StoreGemsButton", new[] { 0, 12, 0 }, mm.IAPSuccess12Gems),
			("BuyCoinsMoneyButton", new[] { 680, 0, 0 }, mm.IAPSuccess680Coins), ("BuyGemsMoneyButton", new[] { 0, 8, 0 }, mm.IAPSuccess8Gems) };
		// Each pack is tried unpaid and then paid, from whatever totals the previous pack left.
		foreach (var pack in packs)
		{
			int[] before = Totals();
			Buy(pack.button, false);
			Assert.Equal(before, Totals());
			Buy(pack.button, true);
			// For the value pack first: 300, 5, 8 becomes 1150, 8, 14.
			Assert.Equal(new[] { before[0] + pack.grant[0], before[1] + pack.grant[1], before[2] + pack.grant[2] }, Totals());
			Assert.True(pack.success.activeSelf);
		}
		Assert.Equal(gc.TotalCoins.ToString(), mm.CoinCounter.text);
		Assert.Equal(gc.TotalGems.ToString(), mm.GemCounter.text);
		Player.Wait(4);
		// The purchase messages hide on their own after a few seconds.
		Assert.False(mm.IAPMessages.activeSelf);
		// The shop goal from the first purchase holds the store until its OK.
		Tap("DailyGoalOkButton", 0.1f);
		Tap("StoreXButton");

		Tap("CardDriveButton", 5);
		// Three right steps reach the car that carries a buy button.
		foreach (string step in new[] { "CarArrowRightButton", "CarArrowRightButton", "CarArrowRightButton" })
			Tap(step, 0.1f);
		Assert.True(mm.Lamborghini.activeSelf && mm.CarBuyButton.gameObject.activeSelf);
		Buy("CarBuyButton", false);
		Assert.Equal("No", gc.LamborghiniCheck);
		Buy("CarBuyButton", true);
		Assert.True(gc.LamborghiniCheck == "Yes" && mm.IAPSuccessLamborghini.activeSelf && SawLine("anim ItsukiCar: nod_01"));
		// Once bought, the buy button and the lock both hide.
		Assert.False(mm.CarBuyButton.gameObject.activeSelf || mm.CarLock.activeSelf);
		Tap("DailyGoalOkButton", 0.1f);
		Tap("CarArrowLeftButton", 0.1f);
		Buy("CarBuyButton", false);
		Assert.Equal("No", gc.AudiR8Check);
		Buy("CarBuyButton", true);
		Assert.True(gc.AudiR8Check == "Yes" && mm.IAPSuccessAudiR8.activeSelf);
		Tap("CarXButton", 4);

		Tap("CardRideButton", 5);
		Tap("MotorArrowRightButton", 0.1f);
		Buy("MotorBuyButton", false);
		Assert.Equal("No", gc.Motor2Check);
		Buy("MotorBuyButton", true);
		Assert.True(gc.Motor2Check == "Yes" && mm.IAPSuccessMotor.activeSelf && SawLine("anim MisakiMotor: Selected"));
		// Both the vehicle purchases were written to the save file.
		Assert.Contains("\"Motor2Check\":\"Yes\"", SavedGame());
		Assert.Contains("\"LamborghiniCheck\":\"Yes\"", SavedGame());
	}

	/// <summary>Taps NAME while the ad service reports RESULT for every ad shown.</summary>
	static void WatchAd(string name, ShowResult result)
	{
		// Put back to Finished in finally, so later ads in any test finish unless they set
		// otherwise.
		Advertisement.ResultForTests = result;
		try { Tap(name, 0.6f); }
		finally { Advertisement.ResultForTests = ShowResult.Finished; }
	}

	[Fact]
	public void StoreAdAndOutfitGiftRewardOnlyAFinishedAd()
	{
		ToMenu();
		MainMenu mm = MM;
		GameControl gc = GameControl.control;
		Tap("StoreButton", 1);
		// Neither a skipped nor a failed ad grants anything; only the failure message shows.
		foreach (ShowResult result in new[] { ShowResult.Skipped, ShowResult.Failed })
		{
			WatchAd("StoreAdButton", result);
			Assert.True(mm.AdsMessages.activeSelf && mm.FailedMessage.activeSelf && !mm.SuccessMessage.activeSelf);
			Assert.Equal(new[] { 300, 5 }, new[] { gc.TotalCoins, gc.TotalGems });
		}
		WatchAd("StoreAdButton", ShowResult.Finished);
		Assert.True(mm.SuccessMessage.activeSelf && !mm.FailedMessage.activeSelf);
		// A finished ad gives 50 coins and 1 gem: 300 becomes 350 and 5 becomes 6.
		Assert.Equal(new[] { 350, 6 }, new[] { gc.TotalCoins, gc.TotalGems });
		Assert.Equal(new[] { "350", "6" }, new[] { mm.CoinCounter.text, mm.GemCounter.text });
		Player.Wait(4);
		Assert.False(mm.AdsMessages.activeSelf);
		Tap("StoreXButton");

		// The school outfit is the ad's gift.
		Tap("LetsPlayButton");
		Tap("CardRunButton", 3.5f);
		Tap("CCSelectButton");
		Tap("CCCArrowRightButton", 0.6f);
		Assert.True(mm.YoshikoSchool.gameObject.activeSelf && mm.YoshikoPriceGift.activeSelf && mm.LockIcon.activeSelf);
		WatchAd("YoshikoPriceGift", ShowResult.Skipped);
		// A skipped gift ad leaves the outfit locked.
		Assert.True(mm.FailedMessage.activeSelf && gc.YSchoolUnlocked == "No" && !mm.YoshikoSchoolUnlocked);
		Tap("CCCXButton");
		// The close tap right after the failed gift ad does not leave the outfit screen.
		Assert.False(SawLine("anim MainMenu: MainMenuCChosenBack"));
		WatchAd("YoshikoPriceGift", ShowResult.Finished);
		Assert.True(mm.SuccessUnlock.activeSelf && gc.YSchoolUnlocked == "Yes" && mm.YoshikoSchoolUnlocked);
		// The outfit's unlock animation plays once.
		Assert.Equal(1, Count("anim YoshikoSchool: WIN00 0"));
		Assert.True(SawLine("clip CPriceHolder: PriceHolderUnlock"));
		Assert.Contains("\"YSchoolUnlocked\":\"Yes\"", SavedGame());
	}

	/// <summary>From the menu into a run with the default runner.</summary>
	void StartRun()
	{
		Tap("LetsPlayButton");
		Tap("CardRunButton", 3.5f);
		Tap("CCSelectButton");
		// The long wait lets the run intro finish.
		Tap("CCCSelectButton", 15);
	}

	[Fact]
	public void PauseStoreSellsForCoinsGemsMoneyAndAds()
	{
		ToMenu();
		StartRun();
		PauseMenu pm = Find<PauseMenu>("PauseMenu");
		GameControl gc = GameControl.control;
		Tap("PauseButton");
		Tap("PauseMenu/StoreButton", 1);
		// Opening the store from the pause menu sets PMStore and shows the same 300 coins.
		Assert.True(SawLine("anim PauseMenu: PauseMenuStore") && MM.PMStore && pm.CoinCounter.text == "300");
		Tap("PauseMenu/StoreEBButton", 0.1f);
		Tap("PauseMenu/StoreBatteryButton", 0.1f);
		// 300 - 120 - 180 leaves 0 coins, with 11 boosts and 2 drones.
		Assert.Equal(new[] { 0, 11, 2 }, new[] { gc.TotalCoins, gc.EBCounter, gc.DroneCounter });
		Tap("PauseMenu/StoreEBButton", 0.1f);
		// The not-enough panel blocks the pause store.
		Assert.True(SawLine("anim PauseMenu: PauseMenuNotEnoughCoins") && pm.Blocked);
		WatchAd("PauseMenu/StoreAdButton", ShowResult.Finished);
		// While blocked, even a finished ad grants nothing.
		Assert.Equal(0, gc.TotalCoins);
		Buy("PauseMenu/BuyCoinsMoneyButton", false);
		Assert.True(gc.TotalCoins == 0 && pm.Blocked);
		Buy("PauseMenu/BuyCoinsMoneyButton", true);
		// A paid coin purchase adds 680, closes the not-enough panel and unblocks the store.
		Assert.True(gc.TotalCoins == 680 && !pm.Blocked && pm.CoinCounter.text == "680");
		Assert.True(SawLine("anim PauseMenu: PauseMenuNotEnoughCoinsCancle"));
		Tap("PauseMenu/StoreCoinsButton", 0.1f);
		// 680 + 380 = 1060 coins, and 5 - 4 = 1 gem.
		Assert.Equal(new[] { 1060, 1 }, new[] { gc.TotalCoins, gc.TotalGems });
		Tap("PauseMenu/StoreCoinsButton", 0.1f);
		Assert.True(SawLine("anim PauseMenu: PauseMenuNotEnoughGems"));
		Tap("PauseMenu/CancelGemsMoneyButton", 0.1f);
		Assert.True(SawLine("anim PauseMenu: PauseMenuNotEnoughGemsCancle") && !pm.Blocked);
		WatchAd("PauseMenu/StoreAdButton", ShowResult.Skipped);
		Assert.True(MM.FailedMessage.activeSelf && gc.TotalCoins == 1060);
		WatchAd("PauseMenu/StoreAdButton", ShowResult.Finished);
		Assert.True(MM.SuccessMessage.activeSelf);
		// A finished ad adds 50 coins and 1 gem: 1110 and 2.
		Assert.Equal(new[] { 1110, 2 }, new[] { gc.TotalCoins, gc.TotalGems });
		Tap("PauseMenu/StoreXButton");
		// The in-run HUD counter is updated once the store closes.
		Assert.Equal("2", pm.GemCounterHUD.text);
		Assert.Contains("\"TotalCoins\":1110", SavedGame());
	}


	[Fact]
	public void ContinueAndDoubleUpAdsGrantNothingUnlessFinished()
	{
		ToMenu();
		StartRun();
		PauseMenu pm = Find<PauseMenu>("PauseMenu");
		GameControl gc = GameControl.control;
		// Waits up to 60 s for the run's bar to empty and raise the continue question.
		WaitUntil(() => pm.DoneRunningMessage, 60);
		Player.Wait(0.5f);
		WatchAd("WatchAdQButton", ShowResult.Failed);
		Assert.True(MM.FailedMessage.activeSelf && !pm.PlayTime && gc.TotalGems == 5);
		// A failed ad shows the question again, the second time in all, and takes no gems.
		Assert.Equal(2, Count("anim PauseMenu: PauseMenuDoneRunning"));
		WatchAd("WatchAdQButton", ShowResult.Finished);
		// A finished ad resumes the run without spending gems.
		WaitUntil(() => pm.PlayTime, 6);
		Assert.Equal(5, gc.TotalGems);

		// The route's end checkpoint just ahead: the finish banks the run, then the double-up ad is offered.
		EndPointAhead(5);
		WaitUntil(() => pm.EndPointReached, 5);
		Player.Wait(5);
		int coins = gc.TotalCoins;
		// Totals noted before the double-up ad, so the skipped ad can be shown to change neither.
		string collected = pm.CollectedCoins.text;
		WatchAd("DoubleUpSp", ShowResult.Skipped);
		Assert.True(MM.FailedMessage.activeSelf && !MM.SuccessMessage1.activeSelf);
		Assert.Equal(coins, gc.TotalCoins);
		Assert.Equal(collected, pm.CollectedCoins.text);
		// The offer is spent by the one request.
		WatchAd("DoubleUpSp", ShowResult.Finished);
		Assert.Equal(coins, gc.TotalCoins);
	}
}
