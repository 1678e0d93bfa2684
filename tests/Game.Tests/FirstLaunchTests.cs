/*
 * Drives the game's first and later launches with taps and timed waits, then checks the lines
 * collected in Seen, the active scene and the files written under DataPath. Launch and
 * LaunchToMenu clear Seen, so each assertion covers only what happened since the latest launch.
 * Tests that launch twice reuse the same DataPath, so the second launch reads what the first one
 * saved. Social.FailNextSignIn and the redirect of Console.Error change conditions for a single
 * step only, and the waits give animations and scene loads time to finish before the next tap.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class FirstLaunchTests : GameTest
{
	/// <summary>
	/// Counts exact matches in Seen, because SawLine can only say whether a clip played, not how
	/// many times.
	/// </summary>
	int Count(string line) { return Seen.Count(l => l == line); }

	[Fact]
	public void FirstLaunchThroughLinksAFailedSignInConsentAndPermissionReachesTheMenuWithStartingValues()
	{
		Launch();
		// The opening comic has to finish before the consent buttons take taps.
		Player.Wait(8);
		Assert.True(SawLine("clip FirstSceneHandler: FirstSceneComicAnim"));
		Player.Tap("TermsButton");
		Player.Wait(2);
		Player.Tap("PrivacyButton");
		Player.Wait(2);
		// Each tap opens one page, in tap order, so the exact sequence also fails on a page opened
		// twice.
		Assert.Equal(new[] { "https://www.studio.example/terms-and-conditions", "https://www.studio.example/privacy-policy" }, Application.OpenedURLs);

		// The flag covers only the next sign-in: the retry below succeeds without it being
		// cleared.
		Social.FailNextSignIn = true;
		Player.Tap("SignInButton");
		Player.Wait(2);
		Assert.True(SawLine("clip FirstSceneHandler: FirstSceneSignInFailedAnim"));
		Assert.False(Social.localUser.authenticated);
		Player.Tap("SignInButton");
		Player.Wait(2);
		Assert.True(SawLine("clip FirstSceneHandler: FirstSceneSignInAnim"));
		Assert.True(Social.localUser.authenticated);

		Player.Tap("IAgreeButton");
		Player.Wait(2);
		Assert.True(SawLine("clip FirstSceneHandler: FirstSceneAgreedAnim"));
		// Agreeing alone leaves the game in FirstScene, because the permission screen still has to
		// be passed.
		Assert.Equal("FirstScene", SceneManager.GetActiveScene().name);
		// The permission screen's settings button opens this app's page of the phone's settings.
		StringWriter errors = new StringWriter();
		TextWriter stderr = Console.Error;
		// Catches anything the settings intent writes to standard error; the finally restores the
		// real writer even if the tap throws, so later tests are not left redirected.
		Console.SetError(errors);
		try { Player.Tap("SettingsPerButton"); }
		finally { Console.SetError(stderr); }
		Assert.Equal("", errors.ToString());
		Assert.True(SawLine("activity android.settings.APPLICATION_DETAILS_SETTINGS android.net.Uri.fromParts(package, null, null)"));
		Player.Wait(2);
		Player.Tap("ContinuePerButton");
		Player.Wait(12);
		Assert.True(SawLine("clip FirstSceneHandler: FirstScenePer1Anim"));
		Assert.True(File.Exists(Path.Combine(DataPath, "PlayerData.json")));
		// Exactly these three scene lines, in order, so any scene loaded twice also fails.
		Assert.Equal(new[] { "scene FirstScene", "scene LoadingScene", "scene RunScene" }, Seen.Where(l => l.StartsWith("scene ")));
		Assert.True(SawLine("text CoinCounter: 300"));
		Assert.True(SawLine("text GemCounter: 5"));
		// The starting values for a fresh player are 300 coins, 5 gems and 8 energy boosts.
		Assert.True(SawLine("text EBCounter: 8"));
	}

	[Fact]
	public void FirstLaunchButtonsFireOncePerTap()
	{
		Launch();
		Player.Wait(8);
		Player.Tap("SignInButton");
		Player.Wait(2);
		// The second tap comes while Do still blocks after the first one's action.
		Player.Tap("IAgreeButton");
		Player.Tap("IAgreeButton");
		Assert.Equal(1, Count("clip FirstSceneHandler: FirstSceneAgreedAnim"));
		// Released after its tap: once Do is back, the next tap fires it again.
		Player.Wait(2);
		Player.Tap("IAgreeButton");
		Assert.Equal(2, Count("clip FirstSceneHandler: FirstSceneAgreedAnim"));
		Player.Wait(2);
		Player.Tap("ContinuePerButton");
		// The second tap comes with no wait, so only one permission clip and one loading scene may
		// follow.
		Player.Tap("ContinuePerButton");
		Player.Wait(12);
		Assert.Equal(1, Count("clip FirstSceneHandler: FirstScenePer1Anim"));
		Assert.Equal(1, Count("scene LoadingScene"));
		Assert.Equal("RunScene", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void LaterLaunchGoesStraightToLoadingWithTheSavedProgressAndSettings()
	{
		LaunchToMenu();
		Player.Tap("TapToStartButton");
		Player.Wait(2);
		// Spend coins in the store (120 coins for 3 energy boosts), close the shop goal's panel and the store.
		Player.Tap("StoreButton");
		Player.Wait(2);
		Player.Tap("StoreEBButton");
		Player.Wait(1);
		Player.Tap("DailyGoalOkButton");
		Player.Wait(2);
		Player.Tap("StoreXButton");
		Player.Wait(2);
		// Low resolution, accepted at the restart question.
		Player.Tap("OptionsButton");
		Player.Wait(2);
		Player.Tap("ResLowButton");
		Player.Tap("OptionsXButton");
		Player.Wait(1);
		Player.Tap("RestartOptAcceptButton");
		Player.Wait(2);
		// 300 starting coins minus 120 for the boosts leaves 180.
		Assert.Equal(180, GameControl.control.TotalCoins);

		// Same DataPath as the first launch, so the saved progress and settings are still there.
		Launch();
		Player.Wait(6);
		Assert.Equal("FirstScene", SceneManager.GetActiveScene().name);
		Assert.True(Social.localUser.authenticated);
		Player.Wait(4);
		Assert.Equal(new[] { "scene FirstScene", "scene LoadingScene", "scene RunScene" }, Seen.Where(l => l.StartsWith("scene ")));
		// A later launch plays only the saved-install clip and none of the consent, sign-in or
		// permission clips.
		Assert.Equal(new[] { "clip FirstSceneHandler: FirstSceneSaveInsAnim" }, Seen.Where(l => l.StartsWith("clip FirstSceneHandler")));
		Assert.True(SawLine("text CoinCounter: 180"));
		// The starting 8 boosts plus the 3 bought come to 11.
		Assert.True(SawLine("text EBCounter: 11"));
		Assert.Equal("Low", GameControl.control.ResSelected);
		Assert.True(GameObject.Find("ResLowTick").activeSelf);
		// GameObject.Find skips inactive objects, so null here means the normal-resolution tick is
		// hidden.
		Assert.Null(GameObject.Find("ResNormalTick"));
	}

	[Fact]
	public void LaterLaunchWithAFailedSilentSignInOrARevokedPermissionAsksAgain()
	{
		LaunchToMenu();

		Launch();
		// Set after Launch but before the wait, so it is the silent sign-in during startup that
		// fails.
		Social.FailNextSignIn = true;
		Player.Wait(8);
		Assert.True(SawLine("clip FirstSceneHandler: FirstSceneJustSignInAnim"));
		Assert.Equal("FirstScene", SceneManager.GetActiveScene().name);
		Player.Tap("SignInButton");
		Player.Wait(4);
		Assert.True(SawLine("clip FirstSceneHandler: FirstSceneJustSignInGoLoadAnim"));
		Assert.Equal("FirstScene", SceneManager.GetActiveScene().name);
		Player.Wait(4);
		Assert.Equal("RunScene", SceneManager.GetActiveScene().name);

		// The player took the storage permission back in the phone's settings.
		File.Delete(Path.Combine(DataPath, "permissions.txt"));
		Launch();
		Player.Wait(8);
		// With the permission file gone, only the permission screen comes back; sign-in and
		// consent are not asked again.
		Assert.True(SawLine("clip FirstSceneHandler: FirstSceneJustPerAnim"));
		Assert.Equal("FirstScene", SceneManager.GetActiveScene().name);
		Player.Tap("ContinuePerButton");
		Player.Wait(6);
		Assert.Equal("RunScene", SceneManager.GetActiveScene().name);
	}
}
