using System;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>Pause, resume, restart and back to the menu; game over and continue; the finish.</summary>
public class PauseFinishTests : GameTest
{
	static PauseMenu PM { get { return Find<PauseMenu>("PauseMenu"); } }

	/// <summary>From the first launch: tap to start, the Run card, the character and its costume; the intro plays.</summary>
	void StartRun()
	{
		LaunchToMenu();
		TapIntoRun();
		Assert.True(PM.PlayTime);
	}

	[Fact]
	public void PauseStopsTheRunAndResumeRestartAndTheMenuBringItBack()
	{
		StartRun();
		Player.Tap("PauseButton");
		Player.Wait(1);
		Assert.True(SawLine("anim PauseMenu: MenuIn"));
		Assert.Equal(0f, Time.timeScale);
		int meters = PM.Meters;
		Vector3 at = PM.CC.transform.position;
		Player.Wait(3);
		Assert.Equal(meters, PM.Meters);
		Assert.Equal(at, PM.CC.transform.position);

		Player.Tap("ResumeButton");
		Player.Wait(2);
		Assert.True(SawLine("anim PauseMenu: ResumeGame"));
		Assert.Equal(1f, Time.timeScale);
		Player.Wait(2);
		Assert.True(PM.Meters > meters);

		// Restart: the question, then the run starts over from its intro with time running.
		Player.Tap("PauseButton");
		Player.Wait(1);
		Player.Tap("RestartButton");
		Player.Wait(1);
		Assert.True(SawLine("anim TryAgainQ: BackToMainMenuPannelIn"));
		Seen.Clear();
		Player.Tap("TAAcceptButton");
		Player.Wait(3);
		Assert.True(SawLine("anim PauseMenu: PauseMenuRestart"));
		Assert.Equal(0, PM.Meters);
		Player.Wait(9);
		Assert.True(SawLine("clip YoshikoDefaultDemo: YoshikoRunIntro1"));
		Assert.True(PM.PlayTime);
		Assert.Equal(1f, Time.timeScale);
		Player.Wait(2);
		Assert.True(PM.Meters > 0);

		// Back to the main menu: the menu camera, no runner, time running, and the menu answers taps.
		Player.Tap("PauseButton");
		Player.Wait(1);
		Player.Tap("MainMenuButton");
		Player.Wait(1.5f);
		Player.Tap("MMQAcceptButton");
		Player.Wait(5);
		Assert.Equal("MainMenu", GameControl.control.ModeSelected);
		Assert.True(SawLine("clip MenuCamera: MainMenuCamHolderTapStart"));
		Assert.NotNull(GameObject.Find("MenuCamera"));
		Assert.Null(GameObject.Find("RunCamera"));
		Assert.False(PM.CC.gameObject.activeInHierarchy);
		Assert.False(PM.PlayTime || PM.IsPaused);
		Assert.Equal(1f, Time.timeScale);
		Seen.Clear();
		Player.Tap("CardRunButton");
		Assert.True(SawLine("anim MainMenu: MainMenuChosen"));
	}

	[Fact]
	public void AnEmptyBarAsksToContinueForGemsAtADoublingPriceOrAnAd()
	{
		StartRun();
		Assert.False(PM.FailNotEnoughGems.activeSelf);
		try
		{
			// The first empty bar: price 1, and an ad may pay it; a skipped ad shows the question again.
			WaitUntil(() => PM.DoneRunningMessage, 60);
			Player.Wait(0.5f);
			Assert.True(SawLine("anim PauseMenu: PauseMenuDoneRunning"));
			Assert.True(SawLine("text RequiredGem: 1"));
			Assert.False(PM.WatchAdQHolder.activeSelf);
			Advertisement.ResultForTests = ShowResult.Skipped;
			Seen.Clear();
			Player.Tap("WatchAdQButton");
			Player.Wait(0.5f);
			Assert.True(SawLine("anim PauseMenu: PauseMenuDoneRunning"));
			Assert.False(PM.PlayTime);
			Advertisement.ResultForTests = ShowResult.Finished;
			Player.Tap("WatchAdQButton");
			Player.Wait(5);
			Assert.True(SawLine("anim PauseMenu: PauseMenuDoneRunningAccept"));
			Assert.Equal(5, GameControl.control.TotalGems);
			Assert.True(PM.PlayTime && PM.CC.gameObject.activeInHierarchy);
			Assert.Equal(1f, Time.timeScale);

			// The second: price 2, no ad; two gems pay it.
			Seen.Clear();
			WaitUntil(() => PM.DoneRunningMessage, 60);
			Player.Wait(0.5f);
			Assert.True(SawLine("text RequiredGem: 2"));
			Assert.True(PM.WatchAdQHolder.activeSelf);
			Seen.Clear();
			Player.Tap("WatchAdQButton");
			Player.Wait(0.5f);
			Assert.False(SawLine("anim PauseMenu: PauseMenuDoneRunningAccept"));
			Player.Tap("AcceptButton");
			Player.Wait(5);
			Assert.Equal(3, GameControl.control.TotalGems);
			Assert.True(SawLine("text GemCounterHUD: 3"));
			Assert.True(PM.PlayTime);
			Assert.Equal(1f, Time.timeScale);

			// The third: price 4 with 3 gems: the not-enough message, then the run is over, unbanked.
			Seen.Clear();
			WaitUntil(() => PM.DoneRunningMessage, 60);
			Player.Wait(0.5f);
			Assert.True(SawLine("text RequiredGem: 4"));
			Player.Tap("AcceptButton");
			Assert.True(PM.FailNotEnoughGems.activeSelf);
			Assert.Equal(3, GameControl.control.TotalGems);
			Player.Wait(5);
			Assert.False(PM.FailNotEnoughGems.activeSelf);
			Assert.False(PM.PlayTime);
			Assert.Equal(0f, Time.timeScale);
			Assert.Equal(300, GameControl.control.TotalCoins);
		}
		finally
		{
			Advertisement.ResultForTests = ShowResult.Finished;
		}
	}

	[Fact]
	public void FinishBanksTheRunOnceShowsItAndKeepsANewHighScoreWithItsBonus()
	{
		StartRun();
		// Before the end: an old high score above 10, 99,800 XP banked and 500 earned on the way.
		GameControl.control.RunHighScore = 20;
		GameControl.control.TotalXp = 99800;
		PM.RunXpCount = 500;
		EndPointAhead(20);
		Social.ReportedScores.Clear();
		WaitUntil(() => PM.EndPointReached, 5);
		Player.Wait(1.5f);
		Assert.True(SawLine("anim PauseMenu: PauseMenuCarEnd"));
		Assert.False(PM.PlayTime);
		Assert.True(SawLine("text FinalXp: 500"));
		Assert.True(SawLine("text FinalCoins: 50"));
		// The rank counts the run just banked.
		Assert.True(SawLine("text PlayerRankText: Intermediate"));
		Assert.True(SawLine("text RankPercentage: 33%"));
		Assert.Equal("Intermediate", GameControl.control.PlayerRank);
		int score = (int)(500 / (PM.minutes * 60f + PM.seconds) * 108f);
		Assert.True(SawLine("text FinalMetersDis1: New " + score));
		Assert.True(SawLine("text BonusEB: 3") && SawLine("text BonusGem: 2"));
		Assert.Equal(11, GameControl.control.EBCounter);
		Assert.Equal(7, GameControl.control.TotalGems);
		Assert.Equal(score, GameControl.control.RunHighScore);
		Assert.Equal("Yes", GameControl.control.ScoreDefeated);
		Assert.Contains(((long)(score / 3), "LEADERBOARD_ID_PLACEHOLDER"), Social.ReportedScores);

		// Banked once, and the finish freezes.
		Player.Wait(4);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(350, GameControl.control.TotalCoins);
		Assert.Equal(100300, GameControl.control.TotalXp);
		Player.Wait(5);
		Assert.Equal(350, GameControl.control.TotalCoins);
		Assert.Equal(100300, GameControl.control.TotalXp);

		// The double-up ad adds the earned coins once more, once per run.
		Player.Tap("DoubleUpSp");
		Player.Wait(0.1f);
		Assert.True(SawLine("text CollectedCoins: 100"));
		Assert.Equal(400, GameControl.control.TotalCoins);
		Player.Tap("DoubleUpSp");
		Player.Wait(0.1f);
		Assert.Equal(400, GameControl.control.TotalCoins);

		// Play again: the same route from its start; its finish is banked in its turn, and a
		// score under the high score shows the high score and gives no bonus.
		Player.Tap("PlayAgainButton");
		Player.Wait(1);
		Player.Tap("TAAcceptButton");
		WaitUntil(() => PM.PlayTime, 12);
		Assert.Equal(1f, Time.timeScale);
		PM.RunXpCount = 100;
		Seen.Clear();
		WaitUntil(() => PM.EndPointReached, 10);
		Player.Wait(5);
		Assert.True(SawLine("text FinalMetersDis1: " + score));
		Assert.True(SawLine("text BonusEB: 0") && SawLine("text BonusGem: 0"));
		Assert.Equal(7, GameControl.control.TotalGems);
		Assert.Equal(410, GameControl.control.TotalCoins);
		Assert.Equal(100400, GameControl.control.TotalXp);
	}
}
