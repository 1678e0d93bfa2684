using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using UnityEngine;

/// <summary>
/// The game's kept state. It lives on from FirstScene across scene loads. Save() keeps the
/// PlayerData fields (settings, consent, tutorials, daily goals) in PlayerData.json;
/// OpenSave(true/false) writes or reads the rest of the progress in SavedGame.json, which stands
/// in for the cloud saved game.
/// </summary>
public class GameControl : MonoBehaviour
{
	public static GameControl control;

	public bool Execute, SyncDone;
	public string ModeSelected = "MainMenu";

	public int TotalCoins = 300, TotalGems = 5, EBCounter = 8, DroneCounter, RKC, HighDistance, TotalXp;
	public int RunHighScore, CarHighScore, RideHighScore, TotalHighScore;
	public float CarShieldLevel = 1, CarEnginePower = 2300, CarNPL, MotorShieldLevel = 1, MotorEnginePower = 2300, MotorNPL;
	public string CarGasLevel = "0", CarPerfLevel = "0", CarEngineLevel = "0", MotorGasLevel = "0", MotorPerfLevel = "0", MotorEngineLevel = "0";
	public string PlayerRank = "Beginner", Character = "", CharacterMade = "", CarMade = "", MotorMade = "";
	public string YSchoolUnlocked = "No", YHeadPhoneUnlocked = "No", YHatUnlocked = "No", MShortUnlocked = "No", MSkirtUnlocked = "No", IWhiteUnlocked = "No", IRedUnlocked = "No", Riku1Unlocked = "No";
	public string LamborghiniCheck = "No", AudiR8Check = "No", NissanCheck = "No", Motor1Check = "No", Motor2Check = "No";
	public string RunPlayed = "No", RidePlayed = "No", DrivePlayed = "No", FastFailDone = "No", ScoreDefeated = "No";
	public string RP1 = "No", RP2 = "No", RP3 = "No", RPR1 = "No", RPR2 = "No", RPR3 = "No", DP1 = "No", DP2 = "No", DP3 = "No", DP4 = "No", DP5 = "No", DP6 = "No";
	public string ThePlayerAchUnlocked = "No", ICanDoItAchUnlocked = "No", FastFailAchUnlocked = "No", WatcherAchUnlocked = "No", RobotCrasherAchUnlocked = "No";
	public string GoodMechanicAchUnlocked = "No", TheRiderAchUnlocked = "No", TeamWorkAchUnlocked = "No", PowerUpAchUnlocked = "No", Teamwork2AchUnlocked = "No";
	public string ThePlayerClaimed = "No", ICanDoItClaimed = "No", FastFailClaimed = "No", WatcherClaimed = "No", RobotCrasherClaimed = "No";
	public string GoodMechanicClaimed = "No", TheRiderClaimed = "No", TeamWorkClaimed = "No", PowerUpClaimed = "No", Teamwork2Claimed = "No";

	// Kept by Save() (PlayerData names the keys).
	public string ResSelected = "Normal", MotionBlurSelected = "On", HDRSelected = "On", BrightnessSelected = "Normal";
	public string RunPlace = "2", RunPlaceRiku = "3", DrivePlace = "4", ConstantPromp = "";
	public string RightTutorial = "No", RightTutorial1 = "No", UpTutorial = "No", DownTutorial = "No", BalanceTutorial = "No";
	public string SteerTutorial = "No", DriftTutorial = "No", SteerDriftTutorial = "No", EBTutorial = "No";
	// FinishedCounter counts today's finished runs; DailyGoalDone is the five-runs goal (panel D5).
	public int FinishedCounter;
	public bool DailyGoalCarsDone, DailyGoalMotorDone, DailyGoalShopDone, DailyGoalCostumeDone, DailyGoalUnlockCarDone, DailyGoalUnlockMotorDone;
	string LastDate = "";
	bool DailyGoalDone;

	static readonly JsonSerializerOptions Json = new JsonSerializerOptions { IncludeFields = true };
	static readonly string[] NotSaved = { "Execute", "SyncDone", "ModeSelected" };

	string SavePath { get { return Path.Combine (Application.persistentDataPath, "PlayerData.json"); } }
	string CloudPath { get { return Path.Combine (Application.persistentDataPath, "SavedGame.json"); } }

	void Awake ()
	{
		if (control != null && control != this)
		{
			Destroy (gameObject);
			return;
		}
		control = this;
		DontDestroyOnLoad (gameObject);
		if (File.Exists (SavePath))
		{
			PlayerData data = JsonSerializer.Deserialize<PlayerData> (File.ReadAllText (SavePath), Json);
			foreach (FieldInfo f in typeof(PlayerData).GetFields ())
				Field (f.Name).SetValue (this, f.GetValue (data));
		}
		NewDay ();
		Execute = true;
	}

	static FieldInfo Field (string name)
	{
		return typeof(GameControl).GetField (name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
	}

	/// <summary>
	/// The progress fields: every public one that PlayerData does not keep, less the run state.
	/// </summary>
	static IEnumerable<FieldInfo> CloudFields ()
	{
		return typeof(GameControl).GetFields (BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
			.Where (f => typeof(PlayerData).GetField (f.Name) == null && !NotSaved.Contains (f.Name));
	}

	public void Save ()
	{
		PlayerData data = new PlayerData ();
		foreach (FieldInfo f in typeof(PlayerData).GetFields ())
			f.SetValue (data, Field (f.Name).GetValue (this));
		File.WriteAllText (SavePath, JsonSerializer.Serialize (data, Json));
	}

	/// <summary>
	/// true writes the progress to the saved game; false reads it back over the current values
	/// (nothing changes while there is no saved game yet).
	/// </summary>
	public void OpenSave (bool saving)
	{
		if (saving)
		{
			File.WriteAllText (CloudPath, JsonSerializer.Serialize (CloudFields ().ToDictionary (f => f.Name, f => f.GetValue (this))));
			return;
		}
		if (!File.Exists (CloudPath))
			return;
		Dictionary<string, JsonElement> saved = JsonSerializer.Deserialize<Dictionary<string, JsonElement>> (File.ReadAllText (CloudPath));
		foreach (FieldInfo f in CloudFields ())
		{
			if (saved.ContainsKey (f.Name))
				f.SetValue (this, saved [f.Name].Deserialize (f.FieldType));
		}
	}

	/// <summary>
	/// Banks a finished run once (StartOver clears SyncDone): its coins and XP, the rank they
	/// give, and one more finished run for today's goal; then saves.
	/// </summary>
	public void Synchronization ()
	{
		if (SyncDone)
			return;
		SyncDone = true;
		PauseMenu pm = FindObjectOfType<PauseMenu> ();
		TotalCoins += pm.EarnedCoinCount;
		if (ModeSelected == "Run")
			TotalXp += pm.RunXpCount;
		if (ModeSelected == "Drive" || ModeSelected == "Ride")
			TotalXp += pm.CarXpSum;
		pm.Ranking ();
		NewDay ();
		FinishedCounter++;
		if (FinishedCounter >= 5 && !DailyGoalDone)
		{
			DailyGoalDone = true;
			ShowDailyGoal (pm, pm.D5);
		}
		OpenSave (true);
		Save ();
	}

	public bool Authenticated ()
	{
		return Social.localUser.authenticated;
	}

	public void UnlockAchievement (string id)
	{
		Social.ReportProgress (id, 100.0, (bool success) => { });
	}

	public void ReportScore (long score, string board)
	{
		Social.ReportScore (score, board, (bool success) => { });
	}

	public void DailyGoalCars () { DailyGoal (ref DailyGoalCarsDone, pm => pm.DCars); }
	public void DailyGoalMotor () { DailyGoal (ref DailyGoalMotorDone, pm => pm.DMotor); }
	public void DailyGoalShop () { DailyGoal (ref DailyGoalShopDone, pm => pm.DShop); }
	public void DailyGoalCostum () { DailyGoal (ref DailyGoalCostumeDone, pm => pm.DCostume); }
	public void DailyGoalUnlockCar () { DailyGoal (ref DailyGoalUnlockCarDone, pm => pm.DUnlockCar); }
	public void DailyGoalUnlockMotor () { DailyGoal (ref DailyGoalUnlockMotorDone, pm => pm.DUnlockMotor); }

	/// <summary>
	/// Marks a goal done for today, the first time only, announces it and saves.
	/// </summary>
	void DailyGoal (ref bool done, Func<PauseMenu, GameObject> panel)
	{
		NewDay ();
		if (done)
			return;
		done = true;
		PauseMenu pm = FindObjectOfType<PauseMenu> ();
		ShowDailyGoal (pm, panel (pm));
		Save ();
	}

	/// <summary>
	/// A new day clears the daily goals.
	/// </summary>
	void NewDay ()
	{
		string today = DateTime.Now.ToString ("yyyy-MM-dd");
		if (LastDate == today)
			return;
		LastDate = today;
		FinishedCounter = 0;
		DailyGoalDone = DailyGoalCarsDone = DailyGoalMotorDone = DailyGoalShopDone = DailyGoalCostumeDone = DailyGoalUnlockCarDone = DailyGoalUnlockMotorDone = false;
	}

	/// <summary>
	/// Shows the daily-goal panel with one goal's detail, locking the menu under it until its OK
	/// button (PauseMenu) gives the input back.
	/// </summary>
	void ShowDailyGoal (PauseMenu pm, GameObject detail)
	{
		if (ModeSelected == "MainMenu")
		{
			if (pm.MM.gameObject.activeInHierarchy)
			{
				pm.MM.StopCoroutine ("WaitDo");
				pm.MM.Do = false;
			}
			if (pm.MMWide.gameObject.activeInHierarchy)
			{
				pm.MMWide.StopCoroutine ("WaitDo");
				pm.MMWide.Do = false;
			}
		}
		else
			pm.Do = false;
		foreach (GameObject d in new[] { pm.D5, pm.DCars, pm.DMotor, pm.DShop, pm.DCostume, pm.DUnlockCar, pm.DUnlockMotor })
			d.SetActive (d == detail);
		pm.DailyGoal.enabled = true;
		pm.DailyGoal.Play ("BackToMainMenuPannelIn");
		pm.DailyGoalFx.Play ();
	}
}
