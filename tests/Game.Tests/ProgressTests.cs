/*
 * Drives the game through taps and waits to check achievements and daily goals end to end, and
 * builds small scenes by hand to check condition-gated reactions. The menu tests read state from
 * GameControl.control, the Social.ReportedProgress log and the Seen output lines, then relaunch to
 * check what was saved. The reaction tests call Stage to build a Hall scene inside a fresh engine
 * host. Cond, When, Reactions and Make assemble its conditions, condition collections and
 * reactions before the first frame runs. Objects are captured through locals that the build lambda
 * assigns.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>Achievements, daily goals and the reaction system.</summary>
public class ProgressTests : GameTest
{
	/// <summary>
	/// GameObject.Find returns only active objects, so this is false both for a missing object and
	/// for an inactive one.
	/// </summary>
	static bool Active(string name) { return GameObject.Find(name) != null; }
	/// <summary>
	/// Counts exact matches in the Seen output log, to tell a single announcement from a repeated
	/// one.
	/// </summary>
	int Count(string line) { return Seen.Count(l => l == line); }

	[Fact]
	public void AThirdPerformanceUpgradeUnlocksGoodMechanicOnceAndItsRewardIsClaimedOnce()
	{
		LaunchToMenu();
		Player.Tap("TapToStartButton");
		Player.Wait(3);
		// Coins are set after the start tap so the upgrade costs below can be traced from a known
		// 5000.
		GameControl.control.TotalCoins = 5000;
		// A locked achievement's claim button gives nothing.
		Player.Tap("GoodMechanicButton");
		Player.Wait(1);
		Assert.Equal(5000, GameControl.control.TotalCoins);
		// The gem balance that a locked claim must leave unchanged.
		Assert.Equal(5, GameControl.control.TotalGems);

		Player.Tap("LetsPlayButton");
		Player.Wait(2);
		Player.Tap("CardArrowRightButton");
		Player.Wait(1.5f);
		Player.Tap("CardArrowRightButton");
		Player.Wait(1.5f);
		Player.Tap("CardDriveButton");
		Player.Wait(5);
		Player.Tap("CarUpgradeButton");
		Player.Wait(2);
		Player.Tap("CarUpdatePerfButton");
		Player.Wait(1);
		// The first upgrade of the day is announced as the daily goal; OK gives the menu back.
		Player.Tap("DailyGoalOkButton");
		Player.Wait(1);
		Player.Tap("CarUpdatePerfButton");
		Player.Wait(1);
		// Two upgrades are not enough: nothing is reported until the third.
		Assert.Empty(Social.ReportedProgress);
		Player.Tap("CarUpdatePerfButton");
		Player.Wait(1);
		// The three upgrade prices: 5000 - 485 - 1024 - 2048 leaves 1443 coins.
		Assert.Equal(5000 - 485 - 1024 - 2048, GameControl.control.TotalCoins);
		Assert.Equal(new[] { ("ACHIEVEMENT_ID_GOOD_MECHANIC", 100.0) }, Social.ReportedProgress);
		Assert.Equal("Yes", GameControl.control.GoodMechanicAchUnlocked);

		Player.Tap("OpenButton");
		Player.Wait(2);
		Assert.True(SawLine("anim MainMenu: MainMenuAchOpen"));
		Player.Tap("GoodMechanicButton");
		Player.Wait(1);
		// The claim adds 470 coins and 14 gems: 1443 + 470 = 1913 coins, 5 + 14 = 19 gems.
		Assert.Equal(1443 + 470, GameControl.control.TotalCoins);
		Assert.Equal(5 + 14, GameControl.control.TotalGems);
		Assert.True(SawLine("text PrefTotalCoin: 1913"));
		Assert.True(Active("SuccessClaimed"));
		// Claimed: its button is gone, and the check after the claim reports nothing again.
		Assert.False(Active("GoodMechanicButton"));
		Assert.Single(Social.ReportedProgress);
		Player.Tap("CloseButton");
		Player.Wait(2);

		// A relaunch reads back saved progress: the balance, the claimed state, and no new report.
		Launch();
		Player.Wait(10);
		Assert.Equal("RunScene", SceneManager.GetActiveScene().name);
		Assert.Equal(1913, GameControl.control.TotalCoins);
		Assert.Equal(19, GameControl.control.TotalGems);
		Assert.False(Active("GoodMechanicButton"));
		Assert.Empty(Social.ReportedProgress);
	}

	[Fact]
	public void BackInTheMenuAfterARunAPlayerWhoAlsoDroveAndRodeUnlocksThePlayer()
	{
		LaunchToMenu();
		// Earlier drives and rides.
		GameControl.control.DrivePlayed = "Yes";
		GameControl.control.RidePlayed = "Yes";
		// Having run as well completes all three modes, yet the achievement is not reported while
		// the run is on.
		TapIntoRun();
		Assert.Equal("Yes", GameControl.control.RunPlayed);
		Assert.Empty(Social.ReportedProgress);
		Assert.False(Find<MainMenu>("MainMenu").ThePlayerButton.enabled);

		Player.Tap("PauseButton");
		Player.Wait(1);
		Player.Tap("MainMenuButton");
		Player.Wait(1.5f);
		Player.Tap("MMQAcceptButton");
		Player.Wait(5);
		// It is reported only on the return to the menu through the quit confirmation.
		Assert.Equal(new[] { ("ACHIEVEMENT_ID_THE_PLAYER", 100.0) }, Social.ReportedProgress);
		Assert.Equal("Yes", GameControl.control.ThePlayerAchUnlocked);
		Assert.True(Find<MainMenu>("MainMenu").ThePlayerButton.enabled);
	}

	[Fact]
	public void AShopBuyMarksTheShopGoalOnceTheChecklistTicksItAndANewDayClearsIt()
	{
		LaunchToMenu();
		Player.Tap("TapToStartButton");
		Player.Wait(3);
		Player.Tap("StoreButton");
		Player.Wait(2);
		Player.Tap("StoreEBButton");
		Player.Wait(1);
		// The first buy marks the shop goal and opens the announcement, with only the shop item
		// ticked in it.
		Assert.True(GameControl.control.DailyGoalShopDone);
		Assert.True(SawLine("anim DailyGoal: BackToMainMenuPannelIn"));
		Assert.True(Active("DShop"));
		Assert.False(Active("DCars"));
		Assert.False(Active("D5"));
		// The announcement holds the menu until its OK.
		Player.Tap("StoreXButton");
		Player.Wait(2);
		Assert.False(SawLine("anim MainMenu: MainMenuStoreBack"));
		Player.Tap("DailyGoalOkButton");
		Player.Wait(1);
		// A second buy the same day is not announced again.
		Player.Tap("StoreEBButton");
		Player.Wait(1);
		// The count stays at one even though the shop was bought from twice.
		Assert.Equal(1, Count("anim DailyGoal: BackToMainMenuPannelIn"));
		Assert.Equal(60, GameControl.control.TotalCoins);
		Player.Tap("StoreXButton");
		Player.Wait(2);
		Player.Tap("DailyGoalButton");
		Player.Wait(2);
		// The checklist shows the shop ticked (SST on, SSX off) and the car upgrade not done (UCX
		// on, UCT off).
		Assert.True(SawLine("text FCText: 0"));
		Assert.True(Active("SST"));
		Assert.False(Active("SSX"));
		Assert.True(Active("UCX"));
		Assert.False(Active("UCT"));
		Player.Tap("DGXButton");
		Player.Wait(3);

		// Later the same day the tick stays.
		Launch();
		Player.Wait(10);
		Assert.True(GameControl.control.DailyGoalShopDone);

		// The next day: the saved date is yesterday's.
		string path = Path.Combine(DataPath, "PlayerData.json");
		JsonNode data = JsonNode.Parse(File.ReadAllText(path));
		// Rewriting LastDate to yesterday in the saved file makes the next launch see a new day,
		// which clears the goal.
		data["LastDate"] = DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd");
		File.WriteAllText(path, data.ToJsonString());
		Launch();
		Player.Wait(10);
		Player.Tap("TapToStartButton");
		Player.Wait(3);
		Player.Tap("DailyGoalButton");
		Player.Wait(2);
		Assert.False(GameControl.control.DailyGoalShopDone);
		Assert.True(Active("SSX"));
		Assert.False(Active("SST"));
	}

	// ---- the reaction system, in a scene built as the engine would load it ----

	static void Stage(Action build)
	{
		// Clears the host, registers Hall with build as its setup, loads it, and runs one frame so
		// the built objects wake.
		EngineHost.Reset();
		EngineHost.RegisterScene("Hall", build);
		SceneManager.LoadScene("Hall");
		EngineHost.Frame();
	}

	static Condition Cond(int hash, bool satisfied)
	{
		// A condition holding only a hash and a satisfied flag; the test below shows collections
		// match game conditions by hash.
		Condition c = ScriptableObject.CreateInstance<Condition>();
		c.hash = hash;
		c.satisfied = satisfied;
		return c;
	}

	static ConditionCollection When(ReactionCollection reactions, params Condition[] required)
	{
		// A condition collection that runs its reactions only when all required conditions match.
		ConditionCollection cc = ScriptableObject.CreateInstance<ConditionCollection>();
		cc.requiredConditions = required;
		cc.reactionCollection = reactions;
		return cc;
	}

	static ReactionCollection Reactions(string name, params Reaction[] reactions)
	{
		// Each collection gets its own new GameObject because ReactionCollection is a component.
		ReactionCollection rc = new GameObject(name).AddComponent<ReactionCollection>();
		rc.reactions = reactions;
		return rc;
	}

	static T Make<T>(Action<T> set) where T : Reaction
	{
		// set fills the reaction's fields before it is handed to a collection.
		T r = ScriptableObject.CreateInstance<T>();
		set(r);
		return r;
	}

	[Fact]
	public void ACollectionWhoseConditionsHoldRunsItsReactionsDelayedOnesLateAndOneThatFailsRunsNone()
	{
		TextMesh message = null;
		GameObject door = null;
		Animator gate = null;
		Inventory bag = null;
		Item lamp = null;
		Condition key = null;
		ConditionCollection openDoor = null, unknown = null, turnKey = null;
		Stage(() =>
		{
			key = Cond(1, false);
			// The game's conditions: key, with hash 1, starts unsatisfied, and hash 2 is
			// satisfied. No condition has hash 3.
			ScriptableObject.CreateInstance<AllConditions>().conditions = new[] { key, Cond(2, true) };
			message = new GameObject("Message").AddComponent<TextMesh>();
			new GameObject("TextManager").AddComponent<TextManager>().messageText = message;
			bag = new GameObject("Player").AddComponent<Inventory>();
			door = new GameObject("Door");
			gate = new GameObject("Gate").AddComponent<Animator>();
			lamp = ScriptableObject.CreateInstance<Item>();
			ReactionCollection opening = Reactions("Opening",
				Make<TextReaction>(r => { r.message = "The door opens"; r.delay = 0.3f; }),
				Make<AnimationReaction>(r => { r.animator = gate; r.trigger = "Open"; }),
				Make<PickedUpItemReaction>(r => { r.item = lamp; r.delay = 0.5f; }),
				Make<GameObjectReaction>(r => { r.gameObject = door; r.activeState = false; r.delay = 1f; }));
			// openDoor needs hashes 1 and 2 satisfied, unknown needs hash 3, and turnKey's only
			// reaction satisfies key.
			openDoor = When(opening, Cond(1, true), Cond(2, true));
			unknown = When(opening, Cond(3, true));
			turnKey = When(Reactions("TurnKey", Make<ConditionReaction>(r => { r.condition = key; r.satisfied = true; })));
		});

		// The key is not turned yet, and a condition the game does not hold never passes.
		Assert.False(openDoor.CheckAndReact());
		Assert.False(unknown.CheckAndReact());
		Player.Wait(2);
		Assert.Equal("", message.text);
		Assert.False(gate.GetBool("Open"));
		Assert.Empty(bag.items);
		Assert.True(door.activeSelf);

		// turnKey has no requirements, so it passes and satisfies key, which lets openDoor pass
		// next.
		Assert.True(turnKey.CheckAndReact());
		Assert.True(key.satisfied);
		Assert.True(openDoor.CheckAndReact());
		// Delay trace: at 0.2 s only the undelayed gate trigger has fired; the text follows at 0.3
		// s, the lamp at 0.5 s, and the door hides at 1 s.
		Player.Wait(0.2f);
		Assert.True(gate.GetBool("Open"));
		Assert.Equal("", message.text);
		Player.Wait(0.2f);
		Assert.Equal("The door opens", message.text);
		Assert.Empty(bag.items);
		Player.Wait(0.2f);
		// At 0.6 s the lamp is in the bag, while the door still waits for its 1 s delay.
		Assert.Equal(new[] { lamp }, bag.items);
		Assert.True(door.activeSelf);
		Player.Wait(0.5f);
		Assert.False(door.activeSelf);
		// Shown for 0.1 s a letter and 0.5 s more.
		Player.Wait(0.9f);
		Assert.Equal("The door opens", message.text);
		// The text, shown from 0.3 s, is still up at 2.0 s and gone by 2.4 s.
		Player.Wait(0.4f);
		Assert.Equal("", message.text);
	}

	[Fact]
	public void ASceneReactionKeepsTheStartingPointAndLoadsItsSceneOnceAfterTheFade()
	{
		int gardenLoads = 0;
		SpriteRenderer fader = null;
		SaveData save = null;
		ConditionCollection leave = null;
		Stage(() =>
		{
			ScriptableObject.CreateInstance<AllConditions>();
			fader = new GameObject("Fader").AddComponent<SpriteRenderer>();
			fader.color = new Color(0, 0, 0, 0);
			new GameObject("SceneController").AddComponent<SceneController>().faderSprite = fader;
			save = ScriptableObject.CreateInstance<SaveData>();
			leave = When(Reactions("Leave", Make<SceneReaction>(r => { r.sceneName = "Garden"; r.startingPointInLoadedScene = "Gate"; r.playerSaveData = save; })));
		});
		EngineHost.RegisterScene("Garden", () => gardenLoads++);

		// The starting point is saved as a key–value pair at once, before any fade.
		Assert.True(leave.CheckAndReact());
		Assert.Equal(new[] { "starting position" }, save.keys);
		Assert.Equal(new[] { "Gate" }, save.values);
		Player.Wait(0.5f);
		// A second request during the fade is ignored.
		Assert.True(leave.CheckAndReact());
		Assert.Equal("Hall", SceneManager.GetActiveScene().name);
		// Half a second in, the fader is part way through its fade.
		Assert.InRange(fader.color.a, 0.3f, 0.7f);
		Player.Wait(1);
		Assert.Equal("Garden", SceneManager.GetActiveScene().name);
		Assert.Equal(1, gardenLoads);
		// The fader was built in Hall and no longer exists once Garden has loaded; Unity's bool
		// conversion of a destroyed object is false.
		Assert.False(fader);
	}
}
