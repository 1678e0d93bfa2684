/*
 * Runs the in-game HUD and the overlay menus for the "Run", "Drive" and "Ride" modes, and the
 * daily-goal panel, with each mode read from GameControl.control.ModeSelected. Every frame, Update
 * finds the current car or runner by name, works out drift, air and run XP, distance and the
 * clock, shows score pop-ups when other code raises their flags, and reads touches by raycasting
 * from Cam onto BoxColliders. Each button works in two steps: the first hit sets its Touched flag
 * and shows its shadow or mask, and a TouchPhase.Ended on the same collider performs the action,
 * while TouchEnded clears every pending press. Timed changes run as coroutines started by string
 * name and waiting on WaitForSecondsRealtime, so they keep running while Time.timeScale is 0.
 * PlayTime, IsPaused and Do decide which input is accepted. Counters shared with the rest of the
 * game live in GameControl.control, and purchases and ad messages go to whichever of MM or MMWide
 * is active.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using UnityStandardAssets.Vehicles.Car;

public class PauseMenu : MonoBehaviour
{
	/// <summary>
	/// Warning object shown when Accept is pressed without enough gems; WaitFailNotEnoughGemsOff
	/// hides it again after 4 real seconds.
	/// </summary>
	public GameObject FailNotEnoughGems;
	/// <summary>
	/// Static, so its value is shared by every instance and outlives a scene reload; it lets Update
	/// schedule the repeating LoseEnegy call only once, and nothing in this class sets it back to
	/// true.
	/// </summary>
	public static bool DoInvoke = true;
	/// <summary>
	/// Pop-up animators for the fixed jump and slide scores and the combo score; Update enables and
	/// plays them, and the matching Wait*Score coroutine disables them 1.3 real seconds later.
	/// </summary>
	public Animator JumpScore;
	public Animator SlideScore;
	public Animator ComboScore;
	public TextMesh JS;
	public TextMesh JSShdow;
	public TextMesh JSText;
	public TextMesh JSTextShadow;
	public TextMesh SS;
	public TextMesh SSShadow;
	public TextMesh SSText;
	public TextMesh SSTextSHadow;
	public TextMesh CS;
	public TextMesh CSShadow;
	public TextMesh CSText;
	public TextMesh CSTextShadow;
	/// <summary>
	/// One-shot requests raised by other code; Update consumes each on the next frame, adds its XP
	/// and clears it again, so several requests in one frame count once.
	/// </summary>
	public bool JumpScoreDo;
	public bool SlideScoreDo;
	public bool ComboScoreDo;
	public bool isConnected;
	/// <summary>
	/// Set true only when Advertisement.Show has been called, so the failure message that follows
	/// is shown only when no ad could be started.
	/// </summary>
	public bool AdDone;
	public Camera Cam;
	/// <summary>
	/// Animator on this object that plays every pause, store and done-running panel state by name.
	/// </summary>
	Animator anim;
	private Animator CCanim;
	/// <summary>
	/// Runner controller resolved in Update with GameObject.Find from CamFollow.CurrentRunner; it
	/// stays null until a runner name appears in "Run" mode.
	/// </summary>
	[HideInInspector]
	public MyCharacterController CC;
	public TextMesh CoinCounter;
	public TextMesh GemCounter;
	public TextMesh DroneCounter;
	public TextMesh EBCounter;
	public TextMesh DroneCounterHUD;
	public TextMesh EBCounterHUD;
	public TextMesh GemCounterHUD;
	public TextMesh CoinCounterHUD;
	public TextMesh RequiredGem;
	public TextMesh XpCounterHUD;
	public TextMesh DRTotalCoin;
	public TextMesh DRTotalGem;
	public TextMesh CollectedCoins;
	public TextMesh PlayerRankText;
	/// <summary>
	/// True while a not-enough-coins or not-enough-gems prompt is shown or a store drag has begun;
	/// while set, store purchase buttons and new drags are ignored.
	/// </summary>
	public bool Blocked;
	public BoxCollider PauseButton;
	public BoxCollider EBButton;
	public BoxCollider StoreButton;
	public BoxCollider StoreXButton;
	public BoxCollider StoreAdButton;
	public BoxCollider StoreEBButton;
	public BoxCollider StoreBatteryButton;
	public BoxCollider StoreCoinsButton;
	public BoxCollider StoreVPButton;
	public BoxCollider StoreGemsButton;
	public BoxCollider BuyCoinsMoneyButton;
	public BoxCollider CancelCoinsMoneyButton;
	public BoxCollider BuyGemsMoneyButton;
	public BoxCollider CancelGemsMoneyButton;
	public BoxCollider AcceptButton;
	public BoxCollider ResumeButton;
	public BoxCollider MainMenuButton;
	public BoxCollider RestartButton;
	public BoxCollider PlayAgainButton;
	public BoxCollider DailyGoalOkButton;
	/// <summary>
	/// Press flags in the two-step touch scheme: set when a touch first hits the collider, checked
	/// on TouchPhase.Ended, and cleared either there or by TouchEnded.
	/// </summary>
	public bool PauseButtonTouched;
	public bool EBButtonTouched;
	bool StoreButtonTouched;
	bool StoreXButtonTouched;
	bool StoreAdButtonTouched;
	bool StoreEBButtonTouched;
	bool StoreBatteryButtonTouched;
	bool StoreCoinsButtonTouched;
	bool StoreVPButtonTouched;
	bool StoreGemsButtonTouched;
	bool BuyCoinsMoneyButtonTouched;
	bool CancelCoinsMoneyButtonTouched;
	bool BuyGemsMoneyButtonTouched;
	bool CancelGemsMoneyButtonTouched;
	bool AcceptButtonTouched;
	bool ResumeButtonTouched;
	bool MainMenuButtonTouched;
	bool RestartButtonTouched;
	bool PlayAgainButtonTouched;
	bool DailyGoalOkButtonTouched;
	/// <summary>
	/// Seconds WaitDo waits before it sets Do to true again; callers set it just before starting
	/// WaitDo.
	/// </summary>
	public float DoDelay;
	public GameObject BuyEBShadow;
	public GameObject BuyDronShadow;
	public GameObject BuyCoinsShadow;
	public GameObject BuyGemsShadow;
	public GameObject XButtonShadow;
	public GameObject BuyCoinsMoneyShadow;
	public GameObject BuyGemsMoneyShadow;
	public GameObject CancleCoinsMoneyShadow;
	public GameObject CancleGemsMoneyShadow;
	public GameObject WatchButtonShadow;
	public GameObject VPBShadow;
	public GameObject AcceptButtonShadow;
	public GameObject BuyGemButtonShadow;
	public GameObject MainMenuButtonShadow;
	public GameObject PlayAgainButtonShadow;
	public GameObject StoreButtonShadow;
	public GameObject RestartButtonShadow;
	public GameObject StoreXButtonShadow;
	public GameObject ResumeButtonShadow;
	public GameObject DailyGoalOkButtonShadow;
	public Animator DailyGoal;

	bool ButtonToched;
	public GameObject PauseButtonMask;
	public GameObject DronButtonMask;
	public GameObject EBButtonMask;
	/// <summary>
	/// Chooses which touch block Update runs: gameplay buttons while false, pause/store/done panel
	/// buttons while true.
	/// </summary>
	public bool IsPaused;
	/// <summary>
	/// Direction passed to FadeAudio: In ramps AudioListener.volume from 0 to 1, Out from 1 to 0.
	/// </summary>
	public enum Fade
	{
		In, Out
	}

	public GameObject PauseMenuCanvas;
	/// <summary>
	/// Guards the done sequence so WaitDoneDrive starts once per failure; it is cleared when the
	/// player continues or leaves.
	/// </summary>
	public bool DoneRunningMessage;
	public ProjectileFollow1 CamFollow;
	PlayerCollisions PC;
	/// <summary>
	/// Running combo score: jump and slide pop-ups reset it to 0, and each combo halves it and adds
	/// the move's base value.
	/// </summary>
	int ScoreSum;
	public SpriteRenderer DoubleUpSp;
	BoxCollider DoubleUpBox;
	public TextMesh RankPercentage;
	public Transform RankFiller;
	public int PlayerRank;
	float StartTime;
	float CalculatedPercentage;
	/// <summary>
	/// Share of the current rank tier's upper XP bound, 0 to 100, shown as text and as the x scale
	/// of RankFiller.
	/// </summary>
	public float CurrentPercentage = 50;
	public bool CalculateRanking;
	/// <summary>
	/// Read by CheckBlock; accepting a continue sets it true and the accept coroutines clear it
	/// again.
	/// </summary>
	bool TimeToMove;
	/// <summary>
	/// When true, Update pauses AudioListener once the fading volume falls below 0.01, so sounds
	/// that ignore listener pause are the only ones still heard.
	/// </summary>
	public bool DoAudioListener;
	public AudioSource SimpleTap;
	public AudioSource TapStoreIn;
	public AudioSource TapStoreBack;
	public AudioSource MenuMusic;
	public AudioSource EBButtonFX;
	public TextMesh HitScore;
	public TextMesh HitScoreShdow;
	public Animator HitScroeHolder;
	public bool RobotHit;
	public bool BombHit;
	public TextMesh TimerM;
	public TextMesh TimerMShadow;
	public TextMesh TimerS;
	public TextMesh TimerSShadow;
	/// <summary>
	/// Seconds of scaled time spent in PlayTime; the minute and second labels are derived from it.
	/// </summary>
	float timer;
	public int Meters;
	/// <summary>
	/// Seconds the runner has been idle in the current stretch; it restarts at 0 whenever an idle
	/// stretch follows movement.
	/// </summary>
	public float WastedTime;
	bool WastedTimeSet;
	public TextMesh MetersCounter;
	float CurrentTime;
	public BoxCollider StorePage;
	public bool StoreDrag;
	/// <summary>
	/// Drag state for the store page: depth from the camera, whether a drag is active, the grab
	/// offset, and the transform being dragged.
	/// </summary>
	float distStore;
	bool draggingStore;
	Vector3 offsetStore;
	Transform toDragStore;
	/// <summary>
	/// World positions that bound the scroll list; outside them a drag stops and the list is pulled
	/// toward a default bound.
	/// </summary>
	public Transform UpperBoundStore;
	public Transform LowerBoundStore;
	public Transform DefaultUpperBoundStore;
	public Transform DefaultLowerBoundStore;
	public Transform ScrollMenuStore;
	public UnityStandardAssets.Cameras.AutoCam CarCam;
	private CarController Car;
	[HideInInspector]
	public CarUserControl CarUser;
	public TextMesh CarXp;
	public TextMesh CarXpShadow;
	public TextMesh CarAirXp;
	public TextMesh CarAirXpShadow;
	public Animator CarXpAC;
	public Animator CarAirXpAC;
	public bool ShowCarXP;
	public bool ShowCarAirXP;
	/// <summary>
	/// Total car XP of the run; pending drift and air XP is added to it when both drifting and
	/// airborne end.
	/// </summary>
	public int CarXpSum;
	/// <summary>
	/// XP earned during the current drift and the current air time; it stays pending until it is
	/// folded into CarXpSum and is dropped if the car is hit first.
	/// </summary>
	int EarnedXp;
	int EarnedAirXp;
	/// <summary>
	/// Marks that pending drift or air XP exists and should be added to CarXpSum once the car is
	/// back on the ground and not drifting.
	/// </summary>
	bool CarXpSumUp;
	/// <summary>
	/// True after a hit has greyed the XP labels; the next drift or jump restores them to white.
	/// </summary>
	bool Reded;
	/// <summary>
	/// Which car XP pop-up is showing its up animation, so only one of the two plays "DriftScoreUp"
	/// at a time.
	/// </summary>
	bool AirBorne;
	bool Drift;
	/// <summary>
	/// Last minute and second values written to the timer labels, so the text is rebuilt only when
	/// they change.
	/// </summary>
	float LastMin;
	float LastSec;
	public float CurrentKM;
	public bool PlayTime;
	public float CarSpeed;
	/// <summary>
	/// Coins earned by the run, taken from XP by CalculateEarnedCoins and doubled by a finished
	/// double-up ad.
	/// </summary>
	public int EarnedCoinCount;
	/// <summary>
	/// Repeat interval in seconds for LoseEnegy when it is scheduled with InvokeRepeating; at 0.014
	/// that is about 71 calls per second.
	/// </summary>
	public float LossPriode = 0.014f;
	public int GemCount;
	public int RunXpCount;
	public Animator MainMenuQ;
	public BoxCollider MMQAcceptButton;
	public BoxCollider MMQCancelButton;
	public GameObject MMQAcceptButtonShadow;
	public GameObject MMQCancelButtonShadow;
	bool MMQAcceptButtonTouched;
	bool MMQCancelButtonTouched;
	public Animator TryAgainQ;
	public BoxCollider TAAcceptButton;
	public BoxCollider TACancelButton;
	public GameObject TAAcceptButtonShadow;
	public GameObject TACancelButtonShadow;
	bool TAAcceptButtonTouched;
	bool TACancelButtonTouched;
	/// <summary>
	/// Set by the Play Again button so that accepting the try-again question takes the WaitPlayAgin
	/// path instead of WaitRestart.
	/// </summary>
	public bool PlayAgainDo;
	public string IdleAnim = "ChanFirstLevelEndP2";
	public AudioSource MenuMusicEnd;
	/// <summary>
	/// Two MainMenu instances; every call goes to each one that is active in the hierarchy, so it
	/// reaches both if both are active.
	/// </summary>
	public MainMenu MMWide;
	public MainMenu MM;
	public AudioSource PMMusic;
	/// <summary>
	/// Gate for the pause and done-panel buttons; it is cleared while a panel animates and set
	/// again by WaitDo or WaitSync.
	/// </summary>
	public bool Do = true;
	/// <summary>
	/// While true, Update eases Time.timeScale toward 0.1 and the volume toward 0 to slow the
	/// moment of failure; WaitSync later freezes time fully.
	/// </summary>
	public bool DoTimeScale;
	/// <summary>
	/// Name of the car last resolved from CarCam.FinalCarName; Car and CarUser are looked up again
	/// whenever the camera reports a different name.
	/// </summary>
	private string CurrentCar = string.Empty;
	/// <summary>
	/// Largest x scale the runner's energy bar may have; LoseEnegy clamps the bar to it before
	/// draining.
	/// </summary>
	private float XEnFillStart = 5.49457f;
	public float minutes;
	public float seconds;
	/// <summary>
	/// Last whole distance shown, so the KM label is rewritten only when the integer part changes.
	/// </summary>
	int LastKM;
	string M = string.Empty;
	string S = string.Empty;
	/// <summary>
	/// EarnedXp value last written to the drift label.
	/// </summary>
	int LastEarnedXp;
	public string CurrentRunner = string.Empty;
	GameHandler gameHandler;
	/// <summary>
	/// Flags that fade AudioListener.volume toward 0 from Update at different speeds until they are
	/// cleared.
	/// </summary>
	public bool StartAudioVolumeDo;
	public bool EndAudioVolumeDo;
	/// <summary>
	/// Marks a finished course; it chooses the store animations and makes WaitSync work out coins
	/// and start a GameControl sync instead of a plain save.
	/// </summary>
	public bool EndPointReached;
	public bool SpeedControl;
	/// <summary>
	/// Attack flags: a running PlayTime starts 5-second timers that set DoAttack and DoAttackRun,
	/// and Update clears both when PlayTime ends.
	/// </summary>
	public bool DoAttack;
	public bool DoAttackStart;
	public bool DoAttackRun;
	public bool DoAttackStartRun;
	public AudioSource CountDownFx;
	public AudioSource GoFx;
	public AudioSource DailyGoalFx;
	public GameObject RedBeamLight;
	public Animation CPFlash;
	/// <summary>
	/// True while the pause button has opened the menu mid-run; it decides which store open and
	/// close animation plays.
	/// </summary>
	bool MiddleGame;
	/// <summary>
	/// Material whose "_ShineLocation" is moved from 0.2 toward 0.81 to sweep a shine; WaitGlinter
	/// restarts the sweep every 5 real seconds.
	/// </summary>
	public Material Glint;
	bool GlinterCO;
	public float GlinterMove;
	/// <summary>
	/// Last run distance written to MetersCounter, so the text changes only with the integer
	/// meters.
	/// </summary>
	int CurrenRunMeters;
	/// <summary>
	/// Result labels that are recomputed together through Calculate when Ranking runs.
	/// </summary>
	public SortingLayers FinalMeters;
	public SortingLayers FinalMetersDis;
	public SortingLayers FinalMetersDis1;
	public SortingLayers FinalCoins;
	public SortingLayers FinalXp;
	public SortingLayers FinalGems;
	/// <summary>
	/// Tutorial steps: while a step is active the game is held until the matching control is
	/// touched, which records the step in GameControl and resumes play.
	/// </summary>
	public bool UpTutorial;
	public bool DownTutorial;
	public bool RightTutorial;
	public bool BalanceTutorial;
	public bool RightTutorial1;
	public bool SteerTutorial;
	public bool SteerDriftTutorial;
	public bool DriftTutorial;
	public bool EBTutorial;

	/// <summary>
	/// AudioListener.pause is global, so it is cleared here in case an earlier scene left it set.
	/// The menu, tap and countdown sources are set to ignore listener pause and volume so they stay
	/// audible while gameplay audio is faded or paused.
	/// </summary>
	void Awake ()
	{
		AudioListener.pause = false;
		anim = gameObject.GetComponent<Animator> ();
		DailyGoalFx.ignoreListenerPause = true;
		DailyGoalFx.ignoreListenerVolume = true;
		SimpleTap.ignoreListenerPause = true;
		TapStoreIn.ignoreListenerPause = true;
		TapStoreBack.ignoreListenerPause = true;
		MenuMusic.ignoreListenerPause = true;	
		MenuMusic.ignoreListenerVolume = true;
		CountDownFx.ignoreListenerPause = true;	
		CountDownFx.ignoreListenerVolume = true;
		GoFx.ignoreListenerPause = true;	
		GoFx.ignoreListenerVolume = true;
		PMMusic.ignoreListenerPause = true;	
		PMMusic.ignoreListenerVolume = true;
		SimpleTap.ignoreListenerVolume = true;
		TapStoreIn.ignoreListenerVolume = true;
		TapStoreBack.ignoreListenerVolume = true;
	}

	/// <summary>
	/// Opens the daily-goal panel: it blocks the active main menu's input, hides the panel's other
	/// groups, shows the goal count, and sets each of the six goals' cross/tick object pairs from
	/// the GameControl flags. The two passes of checks cover both values of every flag, so each
	/// pair always ends with exactly one object visible.
	/// </summary>
	void MainMenuDailyGoal ()
	{
		if (MM.gameObject.activeInHierarchy) 
		{
			MM.Do = false;
		}
		if (MMWide.gameObject.activeInHierarchy) 
		{
			MMWide.Do = false;
		}
		D5.SetActive (false);
		DCars.SetActive (false);
		DMotor.SetActive (false);
		DShop.SetActive (false);
		DCostume.SetActive (false);
		DUnlockCar.SetActive (false);
		DUnlockMotor.SetActive (false);
		DGMainPannel.enabled = false;
		DailyGoalOkButton.gameObject.SetActive (false);
		DXMHolder.SetActive (true);
		// FinishedCounter is shown as the number of goals completed.
		FCText.text = GameControl.control.FinishedCounter.ToString ();
		if (GameControl.control.DailyGoalCarsDone) 
		{
			UCX.SetActive (false);
			UCT.SetActive (true);
		}
		if (GameControl.control.DailyGoalMotorDone) 
		{
			UMX.SetActive (false);
			UMT.SetActive (true);
		}
		if (GameControl.control.DailyGoalShopDone) 
		{
			SSX.SetActive (false);
			SST.SetActive (true);
		}
		if (GameControl.control.DailyGoalUnlockCarDone) 
		{
			UUCX.SetActive (false);
			UUCT.SetActive (true);
		}
		if (GameControl.control.DailyGoalUnlockMotorDone) 
		{
			UUMX.SetActive (false);
			UUMT.SetActive (true);
		}
		if (GameControl.control.DailyGoalCostumeDone) 
		{
			UCUX.SetActive (false);
			UCUT.SetActive (true);
		}
		if (!GameControl.control.DailyGoalCarsDone) 
		{
			UCX.SetActive (true);
			UCT.SetActive (false);
		}
		if (!GameControl.control.DailyGoalMotorDone) 
		{
			UMX.SetActive (true);
			UMT.SetActive (false);
		}
		if (!GameControl.control.DailyGoalShopDone) 
		{
			SSX.SetActive (true);
			SST.SetActive (false);
		}
		if (!GameControl.control.DailyGoalUnlockCarDone) 
		{
			UUCX.SetActive (true);
			UUCT.SetActive (false);
		}
		if (!GameControl.control.DailyGoalUnlockMotorDone) 
		{
			UUMX.SetActive (true);
			UUMT.SetActive (false);
		}
		if (!GameControl.control.DailyGoalCostumeDone) 
		{
			UCUX.SetActive (true);
			UCUT.SetActive (false);
		}
		// The animator is enabled here because WaitQBack and WaitDailyGoalOut turn it off once the
		// panel has finished animating out.
		DailyGoal.enabled = true;
		DailyGoal.Play ("BackToMainMenuPannelIn");
	}
		

	/// <summary>
	/// Both objects are found by the names "SwipeTutorial" and "GameManager", so renaming them in
	/// the scene makes these lookups fail.
	/// </summary>
	void Start ()
	{
		SwipeTutorial = GameObject.Find ("SwipeTutorial").GetComponent<Animator> ();
		MetersCounter.text = "0 M";
		CoinCounter.text = GameControl.control.TotalCoins.ToString ();
		GemCounter.text = GameControl.control.TotalGems.ToString ();
		GemCounterHUD.text = GameControl.control.TotalGems.ToString ();
		EBCounter.text = GameControl.control.EBCounter.ToString ();
		EBCounterHUD.text = GameControl.control.EBCounter.ToString ();
		DroneCounter.text = GameControl.control.DroneCounter.ToString ();
		DoubleUpBox = DoubleUpSp.gameObject.GetComponent<BoxCollider> ();
		gameHandler = GameObject.Find ("GameManager").GetComponent<GameHandler> ();
		StartCoroutine (WaitLoad ());
	}

	/// <summary>
	/// Waits 0.75 real seconds before calling GameControl.control.OpenSave(false), so the call
	/// comes after the scene has had time to finish loading.
	/// </summary>
	IEnumerator WaitLoad ()
	{
		yield return new WaitForSecondsRealtime (0.75f);
		GameControl.control.OpenSave (false);
	}

	/// <summary>
	/// Energy drain, called repeatedly through InvokeRepeating, only during PlayTime in "Run" mode.
	/// A full bar of 5.49457 loses 0.0048 per call, about 1145 calls or roughly 16 s at the 0.014
	/// interval; while balancing it loses 0.0023 per call, about 33 s.
	/// </summary>
	void LoseEnegy ()
	{
		if (PlayTime && GameControl.control.ModeSelected == "Run") 
		{
			// The runner's energy is kept as the x scale of the bar transform, so reading and
			// writing that scale is the energy value itself.
			float CurrentEBFill = CC.EnergyBarFill.localScale.x;
			if (CurrentEBFill > XEnFillStart) 
			{
				CurrentEBFill = XEnFillStart;
				CC.EnergyBarFill.localScale = new Vector3 (CurrentEBFill, CC.EnergyBarFill.localScale.y, CC.EnergyBarFill.localScale.z);
			}
			if (CC.PlatformTime && CurrentEBFill > 0) {
				if (!CC.BalanceTime)
				{
					CurrentEBFill -= 0.0048f;
				}
				if (CC.BalanceTime)
				{
					CurrentEBFill -= 0.0023f;
				}	
				CC.EnergyBarFill.localScale = new Vector3 (CurrentEBFill, CC.EnergyBarFill.localScale.y, CC.EnergyBarFill.localScale.z);	
			}
			// An empty bar ends the run only when the runner is grounded, not already done and not
			// on stairs; this lets a jump or a stair section finish before the failure fires.
			if (CurrentEBFill <= 0 && CC.grounded && !CC.Done && !CC.StairsRun && !CC.StairsRunDown) {
				if (!CC.SDBool) 
				{
					CC.Done = true;
					// Each energy failure doubles the gem price of continuing, for example 1, then
					// 2, then 4.
					CC.RequiredGem = CC.RequiredGem * 2;
					if (CC.gameObject.activeInHierarchy) {
						CC.StartCoroutine ("PlatformTimeDone");
					}
					if (!CC.BlockedDone) {
						// The "Done" animator bool is left unset while BlockedDone is true, so an
						// animation that is already running is not overridden.
						CC.anim.SetBool ("Done", true);
					}
				}
			}
		}
	}

	/// <summary>
	/// Copies the saved totals into the store labels; it has no other effect.
	/// </summary>
	public void Calculate ()
	{
		CoinCounter.text = GameControl.control.TotalCoins.ToString ();
		GemCounter.text = GameControl.control.TotalGems.ToString ();
		EBCounter.text = GameControl.control.EBCounter.ToString ();
		DroneCounter.text = GameControl.control.DroneCounter.ToString ();
	}

	/// <summary>
	/// Sets the rank tier from TotalXp and fills the rank bar. The percentage is TotalXp over the
	/// tier's upper bound, not progress inside the tier: 200000 XP gives tier 1 and 200000/300000 =
	/// 66.7, shown as "66%" with a filler x scale of 0.667.
	/// </summary>
	public void Ranking()
	{
		FinalMeters.Calculate ();
		FinalMetersDis.Calculate ();
		FinalMetersDis1.Calculate ();
		FinalCoins.Calculate ();
		FinalXp.Calculate ();
		FinalGems.Calculate ();
		// Each lower bound is inclusive and each upper bound exclusive, so exactly 100000 XP is
		// tier 1 at 33%. XP of 3100000 or more, or below 0, matches no range and keeps the
		// previous rank and percentage.
		if (GameControl.control.TotalXp >= 0 && GameControl.control.TotalXp < 100000)
		{
			PlayerRank = 0;
			CurrentPercentage = (GameControl.control.TotalXp / 100000f) * 100;
		}
		if (GameControl.control.TotalXp >= 100000 && GameControl.control.TotalXp < 300000) 
		{
			PlayerRank = 1;	
			CurrentPercentage = (GameControl.control.TotalXp / 300000f) * 100;		
		}
		if (GameControl.control.TotalXp >= 300000 && GameControl.control.TotalXp < 700000) 
		{
			PlayerRank = 2;		
			CurrentPercentage = (GameControl.control.TotalXp / 700000f) * 100;	
		}
		if (GameControl.control.TotalXp >= 700000 && GameControl.control.TotalXp < 1500000) 
		{
			PlayerRank = 3;		
			CurrentPercentage = (GameControl.control.TotalXp / 1500000f) * 100;	
		}
		if (GameControl.control.TotalXp >= 1500000 && GameControl.control.TotalXp < 3100000) 
		{
			PlayerRank = 4;		
			CurrentPercentage = (GameControl.control.TotalXp / 3100000f) * 100;	
		}
		if (PlayerRank == 0) 
		{
			GameControl.control.PlayerRank = "Beginner";
		}
		if (PlayerRank == 1) 
		{
			GameControl.control.PlayerRank = "Intermediate";
		}
		if (PlayerRank == 2) 
		{
			GameControl.control.PlayerRank = "Advanced";
		}
		if (PlayerRank == 3) 
		{
			GameControl.control.PlayerRank = "Proficient";
		}
		if (PlayerRank == 4) 
		{
			GameControl.control.PlayerRank = "Master";
		}
		// The int cast truncates, so 66.7 is shown as 66%.
		RankPercentage.text = ((int)CurrentPercentage).ToString() + "%";
		PlayerRankText.text = GameControl.control.PlayerRank;
		RankFiller.localScale = new Vector3 ((CurrentPercentage / 100), RankFiller.localScale.y, RankFiller.localScale.z);
	}

	/// <summary>
	/// Moves AudioListener.volume between 0 and 1 over about timer real seconds. For timer 2, step
	/// is 0.5 and at 60 fps i grows by about 0.0083 per frame, so it passes 1 after about 120
	/// frames. The realtime wait is shorter than a frame, so the loop advances about once per frame
	/// even while Time.timeScale is 0.
	/// </summary>
	IEnumerator FadeAudio (float timer, Fade fadeType)
	{
		float start = fadeType == Fade.In ? 0.0f : 1.0f;
		float end = fadeType == Fade.In ? 1.0f : 0.0f;
		float i = 0.0f;
		float step = 1.0f / timer;

		while (i <= 1.0f) {
			i += step * Time.unscaledDeltaTime;
			// Lerp clamps i, so the last pass, where i has just gone past 1, leaves the volume
			// exactly at end.
			AudioListener.volume = Mathf.Lerp (start, end, i);
			yield return new WaitForSecondsRealtime (step * Time.unscaledDeltaTime);
		}
	}

	/// <summary>
	/// Coins are a tenth of the run's XP with integer division, so 457 XP gives 45 coins. A mode
	/// other than the three listed leaves EarnedCoinCount unchanged.
	/// </summary>
	public void CalculateEarnedCoins()
	{
		if (GameControl.control.ModeSelected == "Run") 
		{
			EarnedCoinCount = RunXpCount / 10;
		}
		if (GameControl.control.ModeSelected == "Drive") 
		{
			EarnedCoinCount = CarXpSum / 10;
		}
		if (GameControl.control.ModeSelected == "Ride") 
		{
			EarnedCoinCount = CarXpSum / 10;
		}
	}

	/// <summary>
	/// Resets the per-run counters, labels and flags before a restart, play again or return to
	/// menu. It re-enables the double-up button and restores its sprite to full opacity after a
	/// use.
	/// </summary>
	void StartOver()
	{
		Meters = 0;
		CarXpSumUp = false;
		CurrentTime = 0;
		WastedTime = 0;
		WastedTimeSet = false;
		StartTime = 0;
		EarnedXp = 0;
		EarnedAirXp = 0;
		CarXpSum = 0;
		RunXpCount = 0;
		CurrentKM = 0;
		minutes = 0;
		seconds = 0;
		timer = 0;
		XpCounterHUD.text = "0";
		MetersCounter.text = "0";
		DoneRunningMessage = false;
		EndPointReached = false;
		EndAudioVolumeDo = false;
		StartAudioVolumeDo = false;
		EBCounterHUD.text = GameControl.control.EBCounter.ToString ();
		GemCounterHUD.text = GameControl.control.TotalGems.ToString ();
		DoubleUpBox.enabled = true;
		DoubleUpSp.color = new Color (1, 1, 1, 1);
		SpeedControl = false;
		GameControl.control.SyncDone = false;
        RedBeamLight.SetActive(true);
		DoAttackRun = false;
		ComboScoreDo = false;
		JumpScoreDo = false;
		SlideScoreDo = false;
		RobotHit = false;
		TimeToMove = true;
	}

	/// <summary>
	/// Per-frame driver. The order matters: effects and audio first, then the car and runner are
	/// re-resolved before anything reads Car, CarUser or CC, then scoring and the clock, then the
	/// three touch blocks, and the store drag last because it can return early.
	/// </summary>
	void Update ()
	{
		// WaitGlinter restarts the shine every 5 real seconds. The lerp target of 0.81 lies just
		// past the 0.8 stop point, so the sweep reaches it and stops writing the material.
		if (!GlinterCO) 
		{
			StartCoroutine ("WaitGlinter");
			GlinterCO = true;
		}
		if (GlinterMove < 0.8f) 
		{
			GlinterMove = Mathf.Lerp (GlinterMove, 0.81f, Time.unscaledDeltaTime * 0.8f);
			Glint.SetFloat ("_ShineLocation", GlinterMove);
		}
		if (DoTimeScale) 
		{
			// Unscaled time is used so the slowdown does not slow itself down; each frame moves
			// timeScale half a frame's length of the way toward 0.1.
			Time.timeScale = Mathf.Lerp (Time.timeScale, 0.1f, Time.unscaledDeltaTime * 0.5f);
			AudioListener.volume = Mathf.Lerp (AudioListener.volume, 0f, Time.unscaledDeltaTime * 0.5f);
		}
		// During play with no slowdown and no pause, a lowered volume is eased back up to full,
		// and a paused listener is unpaused first so the rise can be heard.
		if (!DoTimeScale && PlayTime && AudioListener.volume < 0.99f && !IsPaused) 
		{
			if (AudioListener.pause) 
			{
				AudioListener.pause = false;
			}
			AudioListener.volume = Mathf.Lerp (AudioListener.volume, 1f, Time.unscaledDeltaTime * 2f);
		}
		if (StartAudioVolumeDo) 
		{
			AudioListener.volume = Mathf.Lerp (AudioListener.volume, 0f, Time.unscaledDeltaTime * 2f);
		}
		if (EndAudioVolumeDo) 
		{
			AudioListener.volume = Mathf.Lerp (AudioListener.volume, 0f, Time.unscaledDeltaTime * 1.5f);
		}
		if (CurrentCar != CarCam.FinalCarName) 
		{
			CurrentCar = CarCam.FinalCarName;
			// GameObject.Find runs only when the camera's car name changes, not every frame.
			Car = GameObject.Find (CurrentCar).GetComponent<CarController> ();
			CarUser = GameObject.Find (CurrentCar).GetComponent<CarUserControl> ();
		}
		// The runner is looked up only in "Run" mode and only when the camera reports a new name
		// that is not empty. CC, its Animator and its TagScore collisions object are cached
		// together.
		if (CurrentRunner != CamFollow.CurrentRunner && GameControl.control.ModeSelected == "Run") 
		{
			CurrentRunner = CamFollow.CurrentRunner;
			if (CurrentRunner != string.Empty) 
			{
				CC = GameObject.Find (CurrentRunner).GetComponent<MyCharacterController> ();
				CCanim = GameObject.Find (CurrentRunner).GetComponent<Animator> ();
				PC = CC.TagScore;
				if (DoInvoke) 
				{
					// LoseEnegy starts 1 s after the first runner is found and then repeats every
					// LossPriode seconds.
					InvokeRepeating ("LoseEnegy", 1f, LossPriode);	
					DoInvoke = false;
				}
			}
		}

		// Each timer starts once per waiting period; the Start flag stops a new coroutine from
		// being launched every frame during the 5 s wait.
		if (PlayTime && !DoAttack && !DoAttackStart) 
		{
			StartCoroutine ("WaitDoAttack");
			DoAttackStart = true;
		}
		if (PlayTime && !DoAttackRun && !DoAttackStartRun) 
		{
			StartCoroutine ("WaitDoAttackRun");
			DoAttackStartRun = true;
		}
		if (!PlayTime && DoAttack) 
		{		
			DoAttack = false;
		}
		if (!PlayTime && DoAttackRun) 
		{		
			DoAttackRun = false;
		}

		if (CurrentCar != string.Empty) {
			if (GameControl.control.ModeSelected == "Drive" || GameControl.control.ModeSelected == "Ride")
			{
				// When the car is done and the game is paused, the follow camera is eased down to
				// speed 0.5 so it settles on the stopped car.
				if (!PlayTime && CarUser.Done && IsPaused) {
					CarCam.m_MoveSpeed = Mathf.Lerp (CarCam.m_MoveSpeed, 0.5f, Time.unscaledDeltaTime * 1.2f);
				}
			}
		}

		if (CurrentCar != string.Empty) {
			if (GameControl.control.ModeSelected == "Drive" || GameControl.control.ModeSelected == "Ride")
			{
				if (!PlayTime && EndPointReached) {
					CarCam.m_MoveSpeed = Mathf.Lerp (CarCam.m_MoveSpeed, 0.5f, Time.unscaledDeltaTime * 1.5f);
				}
			}
		}

		if (CurrentCar != string.Empty) {
			if (GameControl.control.ModeSelected == "Drive" || GameControl.control.ModeSelected == "Ride")
			{
				if (PlayTime) {
					// Car play block, which runs only once a car name is known; everything below
					// reads Car and CarUser.
					CarSpeed = Car.speed;
					if (GameControl.control.ModeSelected == "Drive" || GameControl.control.ModeSelected == "Ride")
					{
						// When the follow speed has dropped below 20 during normal driving, it is
						// set straight back to 22.
						if (PlayTime && !EndPointReached && !CarUser.Done && CarCam.m_MoveSpeed < 20) {
							CarCam.m_MoveSpeed = 22;
						}
					}
					// A steer tutorial ends when a left or right button is touched: play and time
					// resume, the choice is recorded in GameControl, and WaitSwipeAC switches the
					// tutorial animator off afterwards.
					if (SteerTutorial) {
						if (CarUser.LeftButtonTouched || CarUser.RightButtonTouched) {
							StopCoroutine ("WaitSwipeAC");
							SwipeTutorial.Play ("SteerTOut");
							GameControl.control.SteerTutorial = "Yes";
							IsPaused = false;
							PlayTime = true;
							Time.timeScale = 1f;
							AudioListener.volume = 1f;
							StartCoroutine ("WaitSwipeAC");
							SteerTutorial = false;
						}
					}
					if (SteerDriftTutorial) {
						if (CarUser.LeftButtonTouched || CarUser.RightButtonTouched) {
							StopCoroutine ("WaitSwipeAC");
							SwipeTutorial.Play ("SteerTOut");
							GameControl.control.SteerDriftTutorial = "Yes";
							IsPaused = false;
							PlayTime = true;
							Time.timeScale = 1f;
							AudioListener.volume = 1f;
							StartCoroutine ("WaitSwipeAC");
							// Only the drift-steer step saves GameControl at once; the other steps
							// leave saving to later code.
							GameControl.control.Save ();
							SteerDriftTutorial = false;
						}
					}
					if (DriftTutorial) {
						if (CarUser.DriftButtonTouched) {
							StopCoroutine ("WaitSwipeAC");
							SwipeTutorial.Play ("DriftTOut");
							GameControl.control.DriftTutorial = "Yes";
							IsPaused = false;
							PlayTime = true;
							Time.timeScale = 1f;
							AudioListener.volume = 1f;
							StartCoroutine ("WaitSwipeAC");
							DriftTutorial = false;		
						}
					}
					// SpeedControl is copied to CarUser only when the two differ.
					if (SpeedControl && !CarUser.SpeedControl) {
						CarUser.SpeedControl = true;
					}
					if (!SpeedControl && CarUser.SpeedControl) {
						CarUser.SpeedControl = false;
					}
					// A finished car starts the done sequence once: the required-gem label is
					// filled and PlayTime ends, so this block cannot fire again until the player
					// continues.
					if (CarUser.Done && !DoneRunningMessage) {
						StartCoroutine ("WaitDoneDrive");
						RequiredGem.text = CarUser.RequiredGem.ToString ();
						DoneRunningMessage = true;
						PlayTime = false;
					}
					// A new drift resets the drift label to 0 XP, clears any earlier hit, un-greys
					// the labels, and plays the up animation unless the air pop-up is already up.
					if (Car.Drifting && !ShowCarXP && CarUser.Drift) {
						CarXp.text = 0.ToString () + " XP!";
						CarXpShadow.text = CarXp.text;
						StopCoroutine ("WaitCarXpACOff"); 
						if (Car.GotHit) {
							Car.GotHit = false;
						}
						if (Reded) {
							CarXp.color = new Color (1, 1, 1, 1);
							CarAirXp.color = new Color (1, 1, 1, 1);
							Reded = false;
						}
						CarXpAC.enabled = true;
						if (!AirBorne && !Drift) {
							CarXpAC.Play ("DriftScoreUp");
							Drift = true;
						}
						ShowCarXP = true;
					}
					// When drifting stops, the drift pop-up slides down and its animator is
					// switched off 1 s later; CarUser.Drift is cleared so the next drift must be
					// started again.
					if (!Car.Drifting && ShowCarXP) {
						if (Drift) {
							CarXpAC.Play ("DriftScoreDown");
							Drift = false;
						}
						ShowCarXP = false;
						StartCoroutine ("WaitCarXpACOff");
						CarUser.Drift = false;
					}
					// Leaving the ground without drifting opens the air pop-up in the same way,
					// and stops any pending close coroutines from an earlier jump.
					if (!Car.Drifting && Car.DoGroundUP && !ShowCarAirXP) {
						CarAirXp.text = 0.ToString () + " XP!";
						CarAirXpShadow.text = CarAirXp.text;
						StopCoroutine ("WaitCarAirXpACOff"); 
						StopCoroutine ("WaitCarAirXpPlayDown");
						if (Car.GotHit) {
							Car.GotHit = false;
						}
						if (Reded) {
							CarAirXp.color = new Color (1, 1, 1, 1);
							CarXp.color = new Color (1, 1, 1, 1);
							Reded = false;
						}
						CarAirXpAC.enabled = true;
						if (!AirBorne && !Drift) {
							CarAirXpAC.Play ("DriftScoreUp");
							AirBorne = true;
						}
						ShowCarAirXP = true;
					}
					// The air pop-up closes in two steps: the down animation plays after 0.75 s
					// and the animator is disabled after 1.25 s.
					if (!Car.Drifting && !Car.DoGroundUP && ShowCarAirXP) {
						ShowCarAirXP = false;
						if (AirBorne) {
							StartCoroutine ("WaitCarAirXpPlayDown");
							AirBorne = false;
						}
						StartCoroutine ("WaitCarAirXpACOff");
					}
					// Pending drift and air XP is added to the run total only once the car is
					// neither drifting nor airborne; for example 40 drift XP plus 12 air XP makes
					// CarXpSum grow by 52.
					if (!Car.Drifting && CarXpSumUp && !Car.DoGroundUP) {
						CarXpSumUp = false;
						CarXpSum = CarXpSum + EarnedXp + EarnedAirXp;
						XpCounterHUD.text = CarXpSum.ToString ();
						EarnedXp = 0;
						EarnedAirXp = 0;
					}
					// && binds tighter than ||, so this reads as (drifting with steer helper below
					// 0.75) or airborne; a hit in either case greys both labels once.
					if (Car.Drifting && Car.m_SteerHelper < 0.75f || Car.DoGroundUP) {
						if (Car.GotHit) {
							if (!Reded) {		
								CarXp.color = new Color (0.5f, 0.5f, 0.5f, 1f);
								CarAirXp.color = new Color (0.5f, 0.5f, 0.5f, 1f);				
								Reded = true;
							}
						}
					}
					// A hit during a drift or jump discards the pending XP, so that attempt scores
					// nothing.
					if (Car.Drifting || Car.DoGroundUP) {
						if (Car.GotHit && CarXpSumUp) {
							CarXpSumUp = false;
							EarnedXp = 0;
							EarnedAirXp = 0;
						}
					}
					// Drift XP accrues each frame while the car drifts without a hit. The car
					// threshold is the starting maximum steer angle plus 2.2; each frame over it
					// adds (int)(speed / 35), so speed 140 gives 4 per frame and any speed under
					// 35 gives nothing.
					if (Car.Drifting && !Car.GotHit && CarUser.Drift) {
						if (!CarXpSumUp) {
							CarXpSumUp = true;
						}
						if (Mathf.Abs (Car.CurrentSteerAngle) > Car.m_MaximumSteerAnglestart + 2.2f && !Car.DoGroundUP && !CarUser.Motor) {
							float PointCount = Car.speed / 35f;
							EarnedXp = (int)PointCount + EarnedXp;
							// The label is rebuilt only when the total changes.
							if (LastEarnedXp != EarnedXp) {
								// Label tiers run in steps of 30 XP with inclusive upper ends: 30
								// shows plain "XP!" and 45 shows "good!". The 240–300 tier is
								// twice as wide, and everything above 330 shows "Phenomenal!".
								if (EarnedXp <= 30) {
									CarXp.text = EarnedXp.ToString () + " XP!";
									CarXpShadow.text = CarXp.text;
								}
								if (EarnedXp > 30 && EarnedXp <= 60)
								{
									CarXp.text = EarnedXp.ToString () + " XP, good!";
									CarXpShadow.text = CarXp.text;
								}
								if (EarnedXp > 60 && EarnedXp <= 90) {
									CarXp.text = EarnedXp.ToString () + " XP, nice!";
									CarXpShadow.text = CarXp.text;
								}
								if (EarnedXp > 90 && EarnedXp <= 120) {
									CarXp.text = EarnedXp.ToString () + " XP, impressive!";
									CarXpShadow.text = CarXp.text;
								}
								if (EarnedXp > 120 && EarnedXp <= 150)
								{
									CarXp.text = EarnedXp.ToString () + " XP, Great!";
									CarXpShadow.text = CarXp.text;
								}
								if (EarnedXp > 150 && EarnedXp <= 180)
								{
									CarXp.text = EarnedXp.ToString () + " XP, Amazing!";
									CarXpShadow.text = CarXp.text;
								}
								if (EarnedXp > 180 && EarnedXp <= 210)
								{
									CarXp.text = EarnedXp.ToString () + " XP, Awesome!";
									CarXpShadow.text = CarXp.text;
								}
								if (EarnedXp > 210f && EarnedXp <= 240)
								{
									CarXp.text = EarnedXp.ToString () + " XP, terrific!";
									CarXpShadow.text = CarXp.text;
								}
								if (EarnedXp > 240 && EarnedXp <= 300)
								{
									CarXp.text = EarnedXp.ToString () + " XP, Marvelous!";
									CarXpShadow.text = CarXp.text;
								}
								if (EarnedXp > 300 && EarnedXp <= 330)
								{
									CarXp.text = EarnedXp.ToString () + " XP, Magnificent!";
									CarXpShadow.text = CarXp.text;
								}
								if (EarnedXp > 330)
								{
									CarXp.text = EarnedXp.ToString () + " XP, Phenomenal!";
									CarXpShadow.text = CarXp.text;
								}
								LastEarnedXp = EarnedXp;
							}
						}
						// Motorbikes use a lower threshold, 0.6 times the starting maximum steer
						// angle plus 0.15, with the same per-frame XP and label tiers.
						if (Mathf.Abs (Car.CurrentSteerAngle) > Car.m_MaximumSteerAnglestart * 0.6f + 0.15f && !Car.DoGroundUP && CarUser.Motor) {
							float PointCount = Car.speed / 35f;
							EarnedXp = (int)PointCount + EarnedXp;
							if (LastEarnedXp != EarnedXp) {
								if (EarnedXp <= 30) {
									CarXp.text = EarnedXp.ToString () + " XP!";
									CarXpShadow.text = CarXp.text;
								}
								if (EarnedXp > 30 && EarnedXp <= 60) {
									CarXp.text = EarnedXp.ToString () + " XP, good!";
									CarXpShadow.text = CarXp.text;
								}
								if (EarnedXp > 60 && EarnedXp <= 90) {
									CarXp.text = EarnedXp.ToString () + " XP, nice!";
									CarXpShadow.text = CarXp.text;
								}
								if (EarnedXp > 90 && EarnedXp <= 120) {
									CarXp.text = EarnedXp.ToString () + " XP, impressive!";
									CarXpShadow.text = CarXp.text;
								}
								if (EarnedXp > 120 && EarnedXp <= 150) {
									CarXp.text = EarnedXp.ToString () + " XP, Great!";
									CarXpShadow.text = CarXp.text;
								}
								if (EarnedXp > 150 && EarnedXp <= 180) {
									CarXp.text = EarnedXp.ToString () + " XP, Amazing!";
									CarXpShadow.text = CarXp.text;
								}
								if (EarnedXp > 180 && EarnedXp <= 210) {
									CarXp.text = EarnedXp.ToString () + " XP, Awesome!";
									CarXpShadow.text = CarXp.text;
								}
								if (EarnedXp > 210f && EarnedXp <= 240) {
									CarXp.text = EarnedXp.ToString () + " XP, terrific!";
									CarXpShadow.text = CarXp.text;
								}
								if (EarnedXp > 240 && EarnedXp <= 300) {
									CarXp.text = EarnedXp.ToString () + " XP, Marvelous!";
									CarXpShadow.text = CarXp.text;
								}
								if (EarnedXp > 300 && EarnedXp <= 330) {
									CarXp.text = EarnedXp.ToString () + " XP, Magnificent!";
									CarXpShadow.text = CarXp.text;
								}
								if (EarnedXp > 330) {
									CarXp.text = EarnedXp.ToString () + " XP, Phenomenal!";
									CarXpShadow.text = CarXp.text;
								}
								LastEarnedXp = EarnedXp;
							}
						}
					}
					// Air XP also grows by (int)(speed / 35) each airborne frame without a hit,
					// and its label is rewritten every frame.
					if (!Car.Drifting && Car.DoGroundUP && !Car.GotHit) {
						if (!CarXpSumUp) {
							CarXpSumUp = true;
						}
						float PointCount = Car.speed / 35f;					
						EarnedAirXp = (int)PointCount + EarnedAirXp;
						CarAirXp.text = EarnedAirXp.ToString () + " XP!";
						CarAirXpShadow.text = CarAirXp.text;
					}
				}
			}
		}
			
		// Run distance is elapsed moving time × 2.5 × PGSpeed, recomputed from the total, not
		// added up: 10 s of movement at PGSpeed 4 gives 100 M. Time only counts while the forward
		// input v is above 0.1.
		if (GameControl.control.ModeSelected == "Run") 
		{
			if (PlayTime) 
			{
				if (CC.v > 0.1f) 
				{
					StartTime += Time.deltaTime;
					if (!WastedTimeSet) 
					{
						WastedTimeSet = true;
					}
					Meters = (int)(StartTime * 2.5f * CC.PGSpeed);
					if (CurrenRunMeters != Meters) 
					{
						CurrenRunMeters = Meters;
						MetersCounter.text = Meters.ToString () + " M";
					}

				}
				// Idle time counts only with no forward input and a forward speed below 0.8; the
				// WastedTimeSet flag, raised while moving, makes each new idle stretch start from
				// 0.
				if (CC.v <= 0 && CC.forwardSpeedTDT < 0.8f) 
				{					
					if (WastedTimeSet) 
					{
						WastedTime = 0;
						WastedTimeSet = false;
					}
					WastedTime += Time.deltaTime;
				}
			}
		}

		// Car distance adds speed / 7200 each frame, so it depends on frame rate: speed 72 adds
		// 0.01 per frame, one whole unit every 100 frames. Meters keeps the truncated value shown
		// as KM.
		if (GameControl.control.ModeSelected == "Drive" || GameControl.control.ModeSelected == "Ride") 
		{
			if (CurrentCar != string.Empty) 
			{
				if (PlayTime) 
				{
					float DistanseTravel = Car.speed / 7200;
					CurrentKM = CurrentKM + DistanseTravel;
					Meters = (int)CurrentKM;
					if (LastKM != Meters) 
					{
						MetersCounter.text = Meters.ToString () + " KM";
						LastKM = Meters;
					}
				}
			}
		}
		// The clock counts scaled time during play only. For 125.3 s, minutes = 2 and seconds =
		// round(5.3) = 5, shown as "02" and "05".
		if (PlayTime) 
		{
			timer += Time.deltaTime;
			minutes = Mathf.Floor(timer / 60); 
			seconds = Mathf.RoundToInt(timer % 60);
			// RoundToInt turns 59.5 s or more into 60, so the value is folded to 0 and "60" is
			// never shown.
			if (seconds >= 60) 
			{
				seconds = 0f;
			}
			if (LastMin != minutes) 
			{
				if (minutes < 10)
				{
					M = "0" + minutes.ToString ();
				}
				if (minutes >= 10)
				{
					M = minutes.ToString ();
				}
				TimerM.text = M;
				TimerMShadow.text = TimerM.text;
				LastMin = minutes;
			}
			if (LastSec != seconds) 
			{
				if (seconds < 10) 
				{
					S = "0" + seconds.ToString ();
				}
				if (seconds >= 10) 
				{
					S = seconds.ToString ();
				}
				TimerS.text = S;
				TimerSShadow.text = TimerS.text;
				LastSec = seconds;
			}
		}
		// Once a fade has brought the volume close to 0, the listener is paused as well, silencing
		// every source that does not ignore listener pause.
		if (DoAudioListener) 
		{
			if (AudioListener.volume < 0.01) 
			{
				if (!AudioListener.pause) 
				{
					AudioListener.pause = true;
				}
			}
		}
		// A jump is worth a fixed 7 XP and a slide 8 XP. Each one restarts its pop-up and its hide
		// timer, and resets the combo base in ScoreSum.
		if (JumpScoreDo) 
		{
			StopCoroutine ("WaitJumpScore");
			JS.text = "7 xp";
			JSShdow.text = JS.text;
			JumpScore.enabled = true;
			JumpScore.Play ("ScorePopUp");
			StartCoroutine ("WaitJumpScore");
			RunXpCount = RunXpCount + 7;
			XpCounterHUD.text = RunXpCount.ToString () + "";
			ScoreSum = 0;
			JumpScoreDo = false;
		}
		if (SlideScoreDo) 
		{
			StopCoroutine ("WaitSlideScore");
			SS.text = "8 xp";
			SSShadow.text = SS.text;
			SlideScore.enabled = true;
			SlideScore.Play ("ScorePopUp");
			StartCoroutine ("WaitSlideScore");
			RunXpCount = RunXpCount + 8;
			XpCounterHUD.text = RunXpCount.ToString () + "";
			ScoreSum = 0;
			SlideScoreDo = false;
		}
		if (RobotHit) 
		{
			
			StopCoroutine ("WaitHitScore");
			// Random.Range with ints excludes the maximum, so a hit is worth 16 to 48 XP.
			int hitscore = Random.Range (16, 49);
			HitScore.text = hitscore.ToString();
			HitScoreShdow.text = HitScore.text;
			RunXpCount = RunXpCount + hitscore;
			XpCounterHUD.text = RunXpCount.ToString () + "";
			HitScroeHolder.enabled = true;
			HitScroeHolder.Play ("HitScore");
			StartCoroutine ("WaitHitScore");
			RobotHit = false;
		}
		if (BombHit) 
		{

			StopCoroutine ("WaitHitScore");
			int hitscore = Random.Range (16, 49);
			HitScore.text = hitscore.ToString();
			HitScoreShdow.text = HitScore.text;
			RunXpCount = RunXpCount + hitscore;
			XpCounterHUD.text = RunXpCount.ToString () + "";
			HitScroeHolder.enabled = true;
			HitScroeHolder.Play ("HitScore");
			StartCoroutine ("WaitHitScore");
			BombHit = false;
		}
		// Each combo halves the running score and adds the move's base: from 0, a jump gives 7, a
		// following slide 3 + 8 = 11, then a jump 5 + 7 = 12. The label shows that value ×
		// ComboCounter, but only ScoreSum itself is added to RunXpCount. The request stays pending
		// until PC has been resolved.
		if (ComboScoreDo)
		{
			if (PC != null)
			{
				StopCoroutine ("WaitComboScore");
				if (PC.Jumping) 
				{
					ScoreSum = ScoreSum / 2 + 7;
				}
				if (PC.Sliding) 
				{
					ScoreSum = ScoreSum / 2 + 8;
				}
				CS.text = ScoreSum.ToString () + " x " + PC.ComboCounter.ToString ();
				CSShadow.text = CS.text;
				RunXpCount = RunXpCount + ScoreSum;
				XpCounterHUD.text = RunXpCount.ToString ();
				// The checks run in rising order, so the highest threshold passed wins: a
				// ComboCounter of 5 ends on "combo, nice!", and 1 or less keeps the previous text.
				if (PC.ComboCounter > 1 ) {
					CSText.text = "    combo!";
					CSTextShadow.text = CSText.text;
				}
				if (PC.ComboCounter > 2) {
					CSText.text = "combo, Okay!";
					CSTextShadow.text = CSText.text;
				}
				if (PC.ComboCounter > 3) {
					CSText.text = "combo, good!";
					CSTextShadow.text = CSText.text;
				}
				if (PC.ComboCounter > 4) {
					CSText.text = "combo, nice!";
					CSTextShadow.text = CSText.text;
				}
				if (PC.ComboCounter > 5) {
					CSText.text = "combo, impressive!";
					CSTextShadow.text = CSText.text;
				}
				if (PC.ComboCounter > 6) {
					CSText.text = "combo, Great!";
					CSTextShadow.text = CSText.text;
				}
				if (PC.ComboCounter > 7) {
					CSText.text = "combo, Amazing!";
					CSTextShadow.text = CSText.text;
				}
				if (PC.ComboCounter > 8) {
					CSText.text = "combo, Awesome!";
					CSTextShadow.text = CSText.text;
				}
				if (PC.ComboCounter > 9) {
					CSText.text = "combo, terrific!";
					CSTextShadow.text = CSText.text;
				}
				if (PC.ComboCounter > 10) {
					CSText.text = "combo, Marvelous!";
					CSTextShadow.text = CSText.text;
				}
				if (PC.ComboCounter > 11) {
					CSText.text = "combo, Magnificent!";
					CSTextShadow.text = CSText.text;
				}
				if (PC.ComboCounter > 12) {
					CSText.text = "combo, Phenomenal!";
					CSTextShadow.text = CSText.text;
				}
				// The combo pop-up plays only while neither the jump nor the slide pop-up is in
				// its "ScorePopUp" state, so pop-ups do not overlap; the hide timer starts either
				// way.
				if (!JumpScore.GetCurrentAnimatorStateInfo (0).IsName ("ScorePopUp")) {
					if (!SlideScore.GetCurrentAnimatorStateInfo (0).IsName ("ScorePopUp")) {
						ComboScore.enabled = true;
						ComboScore.Play ("ScorePopUp");
					}
				}
				StartCoroutine ("WaitComboScore");
				ComboScoreDo = false;
			}
		}

		// Run failure is detected from CC.Done, which LoseEnegy or the runner sets, and starts the
		// same done sequence as a finished car.
		if (GameControl.control.ModeSelected == "Run") {

			if (PlayTime) {
				if (CC != null) {
					if (CC.Done) {
						if (!DoneRunningMessage) {

							StartCoroutine ("WaitDoneDrive");
							RequiredGem.text = CC.RequiredGem.ToString ();
							DoneRunningMessage = true;
							PlayTime = false;
						}
					}
				}
			}
		}	
		// Gameplay buttons are read only while playing and not paused. The first raycast records a
		// press and shows the button's mask; a touch that hits nothing cancels all pending presses
		// through TouchEnded; the second raycast acts on release over the same collider.
		if (Input.touchCount > 0 && !IsPaused && PlayTime) 
		{
			for (int i = 0; i < Input.touchCount; i++) 
			{
				Ray ray = Cam.ScreenPointToRay (Input.GetTouch (i).position);
				RaycastHit hit;
				if (Physics.Raycast (ray, out hit)) 
				{
					if ((hit.collider == PauseButton) && !PauseButtonTouched)
					{
						PauseButtonMask.SetActive (true);
						Do = true;
						PauseButtonTouched = true;
					}
					if ((hit.collider == EBButton) && !EBButtonTouched)
					{
						EBButtonMask.SetActive (true);
						EBButtonTouched = true;
					}
				} 
				else 
				{
					TouchEnded ();
				}
				if (Physics.Raycast (ray, out hit)) 
				{
					if (Input.GetTouch (i).phase.Equals (TouchPhase.Ended)) 
					{
						// Releasing pause fades the audio out over 2 s, opens the menu and freezes
						// time; MiddleGame marks this pause as mid-run for the store animations.
						if (PauseButtonTouched && hit.collider == PauseButton)
						{							
							PauseButtonMask.SetActive (false);
							StartCoroutine (FadeAudio (2, Fade.Out));
							DoAudioListener = true;
							TapStoreBack.Play ();
							anim.enabled = true;
							anim.Play ("MenuIn");
							PlayTime = false;
							IsPaused = true;
							MiddleGame = true;
							Time.timeScale = 0;
							PauseButtonTouched = false;
						}
						// With no energy boosts left, the active main menu's blocked-tap sound
						// plays. Otherwise one boost is used: 2.5 is added to the runner's bar
						// scale, or CarUser.GainEnergy runs for cars.
						if (EBButtonTouched && hit.collider == EBButton) 
						{
							EBButtonMask.SetActive (false);
							if (GameControl.control.EBCounter <= 0 && PlayTime) 
							{
								if (MM.gameObject.activeInHierarchy) 
								{
									MM.SimpleTapBlock.Play ();
								}
								if (MMWide.gameObject.activeInHierarchy) 
								{
									MMWide.SimpleTapBlock.Play ();
								}
							}
							if (GameControl.control.EBCounter > 0 && PlayTime) 
							{
								EBButtonFX.Play ();
								if (GameControl.control.ModeSelected == "Run") 
								{
									CC.EnergyBarFill.localScale = new Vector3 (CC.EnergyBarFill.localScale.x + 2.5f, CC.EnergyBarFill.localScale.y, CC.EnergyBarFill.localScale.z);
									GameControl.control.EBCounter = GameControl.control.EBCounter - 1;
									EBCounterHUD.text = GameControl.control.EBCounter.ToString ();
								}
								if (GameControl.control.ModeSelected == "Drive" || GameControl.control.ModeSelected == "Ride") 
								{
									CarUser.GainEnergy ();
									GameControl.control.EBCounter = GameControl.control.EBCounter - 1;
									EBCounterHUD.text = GameControl.control.EBCounter.ToString ();
								}
							}
							EBButtonTouched = false;
						}
					}

				}
			}
		}

		// Daily-goal buttons are read in every state, paused or not, in the same
		// press-then-release way.
		if (Input.touchCount > 0)
		{
			for (int i = 0; i < Input.touchCount; i++) 
			{
				Ray ray = Cam.ScreenPointToRay (Input.GetTouch (i).position);
				RaycastHit hit;				
				if (Physics.Raycast (ray, out hit)) 
				{
					if (hit.collider == DailyGoalOkButton && !DailyGoalOkButtonTouched)
					{
						DailyGoalOkButtonShadow.SetActive (true);
						DailyGoalOkButtonTouched = true;
					}
					if (hit.collider == DGXButton && !DGXButtonTouched)
					{
						DGXButtonShadow.SetActive (true);
						DGXButtonTouched = true;
					}
					if (hit.collider == DailyGoalButton || hit.collider == DailyGoalButton1)
					{
						if (!DailyGoalButtonTouched) 
						{
							if (MM.gameObject.activeInHierarchy && MM.Do) 
							{
								SimpleTap.Play ();
								DailyGoalButtonTouched = true;
							}
							if (MMWide.gameObject.activeInHierarchy && MMWide.Do) 
							{
								SimpleTap.Play ();
								DailyGoalButtonTouched = true;
							}
						}
					}
				} 
				else 
				{
					TouchEnded ();
				}
				if (Physics.Raycast (ray, out hit)) 
				{
					if (Input.GetTouch (i).phase.Equals (TouchPhase.Ended))
					{
						if (hit.collider == DailyGoalOkButton && DailyGoalOkButtonTouched)
						{
							StopCoroutine ("WaitQBack");
							DailyGoalOkButtonShadow.SetActive (false);
							// Outside the main menu, Do comes back 0.85 s later. In the main menu,
							// the active MainMenu's Do is restored at once instead.
							if (GameControl.control.ModeSelected != "MainMenu") 
							{
								DoDelay = 0.85f;
								StartCoroutine ("WaitDo");
							}
							if (GameControl.control.ModeSelected == "MainMenu") 
							{
								if (MM.gameObject.activeInHierarchy)
								{
									MM.Do = true;
								}
								if (MMWide.gameObject.activeInHierarchy)
								{
									MMWide.Do = true;
								}
							}
							SimpleTap.Play ();
							DailyGoalOkButtonTouched = false;
							DailyGoal.Play ("BackToMainMenuPannelOut");
							StartCoroutine ("WaitQBack");
						}
						// The X button closes the panel, lets WaitDailyGoalOut reset it after 2 s,
						// and restores the main menu's input after a 1 s WaitDo.
						if (hit.collider == DGXButton && DGXButtonTouched)
						{
							DGXButtonShadow.SetActive (false);
							DailyGoal.Play ("BackToMainMenuPannelOut");
							StartCoroutine ("WaitDailyGoalOut");
							SimpleTap.Play ();
							DGXButtonTouched = false;
							if (MM.gameObject.activeInHierarchy) 
							{
								MM.DoDelay = 1f;
								MM.StartCoroutine ("WaitDo");
							}
							if (MMWide.gameObject.activeInHierarchy)
							{
								MMWide.DoDelay = 1f;
								MMWide.StartCoroutine ("WaitDo");
							}
						}
						// The open button is accepted only if the press began while an active main
						// menu had Do set. A pending WaitDailyGoalOut is stopped so it cannot
						// reset the panel that is opening.
						if (hit.collider == DailyGoalButton || hit.collider == DailyGoalButton1)
						{
							if (DailyGoalButtonTouched) {
								StopCoroutine ("WaitDailyGoalOut");
								if (MM.gameObject.activeInHierarchy) {
									MM.Do = false;
								}
								if (MMWide.gameObject.activeInHierarchy) {
									MMWide.Do = false;
								}
								MainMenuDailyGoal ();
								DailyGoalButtonTouched = false;
							}
						}
					}
				}
			}
		}

		// Paused-panel buttons: pause menu, store, done/continue panel and the two questions. Most
		// need Do, and store purchases also need Blocked to be false.
		if (Input.touchCount > 0 && IsPaused) 
		{
			for (int i = 0; i < Input.touchCount; i++) 
			{
				Ray ray = Cam.ScreenPointToRay (Input.GetTouch (i).position);
				RaycastHit hit;				
				if (Physics.Raycast (ray, out hit)) 
				{
					if (hit.collider == EBButton) 
					{
						// In the energy-boost tutorial a touch on the button acts on press: play
						// resumes and 3.1 is added to the bar without using a stored boost.
						if (EBTutorial) 
						{
							EBTutorial = false;
							Time.timeScale = 1f;
							AudioListener.volume = 1f;
							StopCoroutine ("WaitSwipeAC");
							SwipeTutorial.Play ("EBTutorialOut");
							GameControl.control.EBTutorial = "Yes";
							IsPaused = false;
							PlayTime = true;
							StartCoroutine ("WaitSwipeAC");
							CC.EnergyBarFill.localScale = new Vector3 (CC.EnergyBarFill.localScale.x + 3.1f, CC.EnergyBarFill.localScale.y, CC.EnergyBarFill.localScale.z);
						}
					}
					if (hit.collider == ResumeButton && Do && !ResumeButtonTouched)
					{
						ResumeButtonShadow.SetActive (true);
						ResumeButtonTouched = true;
					}		
					if (hit.collider == MainMenuButton && Do && !MainMenuButtonTouched)
					{
						MainMenuButtonShadow.SetActive (true);
						MainMenuButtonTouched = true;
					}		
					if (hit.collider == MMQCancelButton && !MMQCancelButtonTouched)
					{
						MMQCancelButtonShadow.SetActive (true);
						MMQCancelButtonTouched = true;
					}	
					if (hit.collider == MMQAcceptButton && !MMQAcceptButtonTouched)
					{
						MMQAcceptButtonShadow.SetActive (true);
						MMQAcceptButtonTouched = true;
					}	
					if (hit.collider == TACancelButton && !TACancelButtonTouched)
					{
						TACancelButtonShadow.SetActive (true);
						TACancelButtonTouched = true;
					}	
					if (hit.collider == TAAcceptButton && !TAAcceptButtonTouched)
					{
						TAAcceptButtonShadow.SetActive (true);
						TAAcceptButtonTouched = true;
					}	
					if (hit.collider == PlayAgainButton && Do && !PlayAgainButtonTouched)
					{
						PlayAgainButtonShadow.SetActive (true);
						PlayAgainButtonTouched = true;
					}		
					if (hit.collider == RestartButton && Do && !RestartButtonTouched)
					{
						RestartButtonShadow.SetActive (true);
						RestartButtonTouched = true;
					}
					// A collider named "No" acts on press with no release step.
					if (hit.collider.name == "No") 
					{
						SimpleTap.Play ();
						anim.Play ("BackToMainMenuQNo");						
					}
					if (hit.collider == StoreButton && Do && !StoreButtonTouched)
					{
						StoreButtonShadow.SetActive (true);
						StoreButtonTouched = true;
					}
					if (hit.collider == StoreXButton && !Blocked && !StoreXButtonTouched)
					{
						StoreXButtonShadow.SetActive (true);
						StoreXButtonTouched = true;
					}
					if (hit.collider == StoreEBButton && !Blocked && !StoreEBButtonTouched)
					{
						BuyEBShadow.SetActive (true);
						StoreEBButtonTouched = true;
					}
					if (hit.collider == StoreBatteryButton && !Blocked && !StoreBatteryButtonTouched)
					{
						BuyDronShadow.SetActive (true);
						StoreBatteryButtonTouched = true;
					}
					if (hit.collider == StoreCoinsButton && !Blocked && !StoreCoinsButtonTouched) 
					{
						BuyCoinsShadow.SetActive (true);
						StoreCoinsButtonTouched = true;
					}
					// The real-money buttons start the MainMenu purchase on press; the release
					// only hides the shadow.
					if (hit.collider == BuyCoinsMoneyButton && !BuyCoinsMoneyButtonTouched) 
					{
						BuyCoinsMoneyShadow.SetActive (true);
						SimpleTap.Play ();
						if (MM.gameObject.activeInHierarchy) 
						{
							MM.Buy_680_COINS ();
						}
						if (MMWide.gameObject.activeInHierarchy) 
						{
							MMWide.Buy_680_COINS ();
						}
						BuyCoinsMoneyButtonTouched = true;
					}
					// Cancelling a not-enough prompt plays its close animation and lifts Blocked
					// so the store can be used and dragged again.
					if (hit.collider == CancelCoinsMoneyButton && !CancelCoinsMoneyButtonTouched) 
					{
						CancleCoinsMoneyShadow.SetActive (true);
						SimpleTap.Play ();
						anim.Play ("PauseMenuNotEnoughCoinsCancle");
						Blocked = false;
						StoreDrag = true;
						CancelCoinsMoneyButtonTouched = true;
					}
					if (hit.collider == BuyGemsMoneyButton && !BuyGemsMoneyButtonTouched) 
					{
						BuyGemsMoneyShadow.SetActive (true);
						SimpleTap.Play ();
						if (MM.gameObject.activeInHierarchy) 
						{
							MM.Buy_8_GEMS  ();
						}
						if (MMWide.gameObject.activeInHierarchy) 
						{
							MMWide.Buy_8_GEMS ();
						}
						BuyGemsMoneyButtonTouched = true;
					}
					if (hit.collider == CancelGemsMoneyButton && !CancelGemsMoneyButtonTouched) 
					{
						CancleGemsMoneyShadow.SetActive (true);
						SimpleTap.Play ();
						anim.Play ("PauseMenuNotEnoughGemsCancle");
						Blocked = false;
						StoreDrag = true;
						CancelGemsMoneyButtonTouched = true;
					}
					if (hit.collider == StoreAdButton && !Blocked && !StoreAdButtonTouched)
					{
						WatchButtonShadow.SetActive (true);
						StoreAdButtonTouched = true;
					}
					if (hit.collider == StoreVPButton && !Blocked && !StoreVPButtonTouched)
					{
						VPBShadow.SetActive (true);
						StoreVPButtonTouched = true;
					}
					if (hit.collider == StoreGemsButton && !Blocked && !StoreGemsButtonTouched)
					{
						BuyGemButtonShadow.SetActive (true);
						StoreGemsButtonTouched = true;
					}
					// The double-up button acts on press and works once per run: its collider is
					// disabled and its sprite drawn at half alpha until StartOver restores it.
					if (hit.collider == DoubleUpBox && Do) 
					{
						SimpleTap.Play ();
						ShowRewardedAd1 ();
						DoubleUpBox.enabled = false;
						DoubleUpSp.color = new Color (1, 1, 1, 0.5f);
					}
					if (hit.collider == AcceptButton && !AcceptButtonTouched) 
					{
						AcceptButtonShadow.SetActive (true);
						SimpleTap.Play ();
						if (GameControl.control.ModeSelected == "Drive" || GameControl.control.ModeSelected == "Ride") 
						{
							// Continuing costs RequiredGem gems, cast to int; with 5 gems and a
							// price of 4, 1 gem is left. WaitSync is stopped so its end-of-run
							// steps do not run, and the accept coroutines bring the player back.
							if (GameControl.control.TotalGems < CarUser.RequiredGem) 
							{
								FailNotEnoughGems.SetActive (true);
								StartCoroutine ("WaitFailNotEnoughGemsOff");
							}
							if (GameControl.control.TotalGems >= CarUser.RequiredGem) {
								StopCoroutine ("WaitSync");
								TimeToMove = true;
								GameControl.control.TotalGems = GameControl.control.TotalGems - (int)CarUser.RequiredGem;
								GemCounterHUD.text = GameControl.control.TotalGems.ToString ();
								GemCounter.text = GameControl.control.TotalGems.ToString ();
								StartCoroutine ("WaitDoneDriveAccept");
								StartCoroutine ("WaitDoneCarDeactive");
								anim.Play ("PauseMenuDoneRunningAccept");
							}
							AcceptButtonTouched = true;
						}
						if (GameControl.control.ModeSelected == "Run") 
						{
							if (GameControl.control.TotalGems < CC.RequiredGem) 
							{
								FailNotEnoughGems.SetActive (true);
								StartCoroutine ("WaitFailNotEnoughGemsOff");
							}
							if (GameControl.control.TotalGems >= CC.RequiredGem) {
								StopCoroutine ("WaitSync");
								TimeToMove = true;
								GameControl.control.TotalGems = GameControl.control.TotalGems - (int)CC.RequiredGem;
								GemCounterHUD.text = GameControl.control.TotalGems.ToString ();
								GemCounter.text = GameControl.control.TotalGems.ToString ();
								StartCoroutine ("WaitDoneDriveAccept");
								StartCoroutine ("WaitDoneCarDeactive");
								anim.Play ("PauseMenuDoneRunningAccept");
							}
							AcceptButtonTouched = true;
						}
					}
					// The ad-continue button reacts only when WaitDoneDrive has set WatchAllow,
					// which happens when the gem price is below 2.
					if (hit.collider == WatchAdQButton && WatchAllow && !WatchAdQButtonTouched)
					{
						WatchAdQShadow.SetActive (true);
						SimpleTap.Play ();
						ShowRewardedAd2 ();
						WatchAdQButtonTouched = true;
					}
				} 
				else 
				{
					TouchEnded ();
				}
				if (Physics.Raycast (ray, out hit)) 
				{
					if (Input.GetTouch (i).phase.Equals (TouchPhase.Ended)) 
					{
						// PlayTime comes back at once, but time stays frozen and IsPaused stays
						// set until WaitResume runs 1.8 s later, while the resume animation plays.
						if (hit.collider == ResumeButton && ResumeButtonTouched)
						{
							ResumeButtonShadow.SetActive (false);
							DoAudioListener = false;
							SimpleTap.Play ();
							anim.Play ("ResumeGame");
							StartCoroutine ("WaitResume");
							PlayTime = true;
							Do = false;
                            MiddleGame = false;
							ResumeButtonTouched = false;
						}
						// Main Menu asks for confirmation first; the question panel's buttons do
						// not check Do, and the pause buttons wait 1 s before working again.
						if (hit.collider == MainMenuButton && MainMenuButtonTouched)
						{
							MainMenuButtonShadow.SetActive (false);
							SimpleTap.Play ();
							StopCoroutine ("WaitQBack");
							MainMenuQ.enabled = true;
							MainMenuQ.Play ("BackToMainMenuPannelIn");
							Do = false;
							DoDelay = 1f;
							StartCoroutine ("WaitDo");
							MainMenuButtonTouched = false;
						}	
						if (hit.collider == MMQCancelButton && MMQCancelButtonTouched)
						{
							MMQCancelButtonShadow.SetActive (false);
							StopCoroutine ("WaitQBack");
							MainMenuQ.enabled = true;
							MainMenuQ.Play ("BackToMainMenuPannelOut");
							StartCoroutine ("WaitQBack");
							DoDelay = 1f;
							StartCoroutine ("WaitDo");
							SimpleTap.Play ();
							MMQCancelButtonTouched = false;
						}
						// Accepting hands the return to the active MainMenu, and WaitMMBackIn
						// closes this menu and resets the run 2 s later.
						if (hit.collider == MMQAcceptButton && MMQAcceptButtonTouched)
						{
							MMQAcceptButtonShadow.SetActive (false);
							SimpleTap.Play ();
							if (MM.gameObject.activeInHierarchy) 
							{
								MM.BackToMainMenu ();
							}
							if (MMWide.gameObject.activeInHierarchy) 
							{
								MMWide.BackToMainMenu ();
							}
							StartCoroutine ("WaitMMBackIn");					
							MMQAcceptButtonTouched = false;
						}	
						if (hit.collider == TACancelButton && TACancelButtonTouched)
						{
							TACancelButtonShadow.SetActive (false);
							TryAgainQ.Play ("BackToMainMenuPannelOut");
							SimpleTap.Play ();
							StartCoroutine ("WaitQBack");
							DoDelay = 1f;
							StartCoroutine ("WaitDo");
							TACancelButtonTouched = false;
						}
						// Both branches restart through the active MainMenu. PlayAgainDo then
						// picks WaitPlayAgin with a drive-position recalculation, or WaitRestart.
						if (hit.collider == TAAcceptButton && TAAcceptButtonTouched)
						{
							TAAcceptButtonShadow.SetActive (false);
							SimpleTap.Play ();
							if (!PlayAgainDo) 
							{
								if (MM.gameObject.activeInHierarchy) 
								{
									MM.Restart ();
								}
								if (MMWide.gameObject.activeInHierarchy) 
								{
									MMWide.Restart ();
								}
								StartCoroutine ("WaitRestart");					
							}
							if (PlayAgainDo) 
							{
								if (MM.gameObject.activeInHierarchy) 
								{
									MM.Restart ();
								}
								if (MMWide.gameObject.activeInHierarchy) 
								{
									MMWide.Restart ();
								}
								StartCoroutine ("WaitPlayAgin");
								PlayAginPH ();
							}
							TAAcceptButtonTouched = false;
						}	
						// Play Again and Restart open the same question; only Play Again sets
						// PlayAgainDo, and Restart leaves it as it is.
						if (hit.collider == PlayAgainButton && PlayAgainButtonTouched)
						{
							PlayAgainButtonShadow.SetActive (false);
							StopCoroutine ("WaitQBack");
							TryAgainQ.enabled = true;
							if (!PlayAgainDo) 
							{
								PlayAgainDo = true;
							}
							TryAgainQ.Play ("BackToMainMenuPannelIn");
							Do = false;
							SimpleTap.Play ();
							PlayAgainButtonTouched = false;
						}		
						if (hit.collider == RestartButton && RestartButtonTouched)
						{
							RestartButtonShadow.SetActive (false);
							StopCoroutine ("WaitQBack");
							TryAgainQ.enabled = true;
							TryAgainQ.Play ("BackToMainMenuPannelIn");
							Do = false;
							SimpleTap.Play ();
							RestartButtonTouched = false;
						}
						// The store animation depends on context: mid-run pause, finished course,
						// or the done panel after a failure.
						if (hit.collider == StoreButton && StoreButtonTouched)
						{
							TapStoreIn.Play ();
							StoreButtonShadow.SetActive (false);
							if (MiddleGame) 
							{
								anim.Play ("PauseMenuStore");
							}
							if (EndPointReached) 
							{
								anim.Play ("PauseMenuDoneRunningStore");
							}
							if (!MiddleGame && !EndPointReached)
							{
								anim.Play ("PauseMenuDoneRunningStore1");
							}
							if (MM.gameObject.activeInHierarchy)
							{
								MM.PMStore = true;
							}
							if (MMWide.gameObject.activeInHierarchy) 
							{
								MMWide.PMStore = true;
							}
							CoinCounter.text = GameControl.control.TotalCoins.ToString ();
							EBCounter.text = GameControl.control.EBCounter.ToString ();
							DroneCounter.text = GameControl.control.DroneCounter.ToString ();
							GemCounter.text = GameControl.control.TotalGems.ToString ();
							Do = false;
							StoreDrag = true;
							StoreButtonTouched = false;
						}
						// Closing the store refreshes the menu and HUD counters, starts the close
						// animation after 0.5 s and calls GameControl.control.OpenSave(true).
						if (hit.collider == StoreXButton && StoreXButtonTouched)
						{
							StoreXButtonShadow.SetActive (false);
							TapStoreBack.Play ();
							StoreDrag = false;
							StartCoroutine ("WaitStoreBack");
							CoinCounter.text = GameControl.control.TotalCoins.ToString ();
							EBCounter.text = GameControl.control.EBCounter.ToString ();
							DroneCounter.text = GameControl.control.DroneCounter.ToString ();
							GemCounter.text = GameControl.control.TotalGems.ToString ();
							EBCounterHUD.text = GameControl.control.EBCounter.ToString ();
							DroneCounterHUD.text = GameControl.control.DroneCounter.ToString ();
							GemCounterHUD.text = GameControl.control.TotalGems.ToString ();
							CoinCounterHUD.text = EarnedCoinCount.ToString ();
							DRTotalCoin.text = GameControl.control.TotalCoins.ToString ();
							DRTotalGem.text = GameControl.control.TotalGems.ToString ();
							Do = false;
							DoDelay = 0.85f;
							StartCoroutine ("WaitDo");
							GameControl.control.OpenSave (true);
							StoreXButtonTouched = false;
						}
						// Energy boosts cost 120 coins for 3; 150 coins leaves 30. With fewer than
						// 120 the not-enough-coins prompt appears, and Blocked stops further store
						// input.
						if (hit.collider == StoreEBButton && StoreEBButtonTouched) 
						{
							SimpleTap.Play ();
							BuyEBShadow.SetActive (false);
							if (GameControl.control.TotalCoins < 120) {
								anim.Play ("PauseMenuNotEnoughCoins");
								Blocked = true;
								StoreDrag = false;
							}
							if (GameControl.control.TotalCoins >= 120) {
								GameControl.control.TotalCoins = GameControl.control.TotalCoins - 120;
								GameControl.control.EBCounter = GameControl.control.EBCounter + 3;
								CoinCounter.text = GameControl.control.TotalCoins.ToString ();
								EBCounter.text = GameControl.control.EBCounter.ToString ();
							}
							StoreEBButtonTouched = false;
						}
						// The battery item costs 180 coins and adds 2 to DroneCounter.
						if (hit.collider == StoreBatteryButton && StoreBatteryButtonTouched)
						{
							BuyDronShadow.SetActive (false);
							SimpleTap.Play ();
							if (GameControl.control.TotalCoins < 180) {
								anim.Play ("PauseMenuNotEnoughCoins");
								Blocked = true;
								StoreDrag = false;
							}
							if (GameControl.control.TotalCoins >= 180) {
								GameControl.control.TotalCoins = GameControl.control.TotalCoins - 180;
								GameControl.control.DroneCounter = GameControl.control.DroneCounter + 2;
								CoinCounter.text = GameControl.control.TotalCoins.ToString ();
								DroneCounter.text = GameControl.control.DroneCounter.ToString ();
							}
							StoreBatteryButtonTouched = false;
						}
						// Converts 4 gems into 380 coins, or shows the not-enough-gems prompt.
						if (hit.collider == StoreCoinsButton && StoreCoinsButtonTouched) 
						{
							BuyCoinsShadow.SetActive (false);
							SimpleTap.Play ();
							if (GameControl.control.TotalGems < 4) 
							{
								anim.Play ("PauseMenuNotEnoughGems");
								Blocked = true;
								StoreDrag = false;
							}
							if (GameControl.control.TotalGems >= 4) 
							{
								GameControl.control.TotalGems = GameControl.control.TotalGems - 4;
								GameControl.control.TotalCoins = GameControl.control.TotalCoins + 380;
								GemCounter.text = GameControl.control.TotalGems.ToString ();
								CoinCounter.text = GameControl.control.TotalCoins.ToString ();
							}
							StoreCoinsButtonTouched = false;
						}
						if (hit.collider == BuyCoinsMoneyButton && BuyCoinsMoneyButtonTouched)
						{
							BuyCoinsMoneyShadow.SetActive (false);
							BuyCoinsMoneyButtonTouched = false;
						}
						if (hit.collider == CancelCoinsMoneyButton && CancelCoinsMoneyButtonTouched)
						{
							CancleCoinsMoneyShadow.SetActive (false);
							CancelCoinsMoneyButtonTouched = false;
						}
						if (hit.collider == BuyGemsMoneyButton && BuyGemsMoneyButtonTouched)
						{
							BuyGemsMoneyShadow.SetActive (false);
							BuyGemsMoneyButtonTouched = false;
						}
						if (hit.collider == CancelGemsMoneyButton && CancelGemsMoneyButtonTouched)
						{
							CancleGemsMoneyShadow.SetActive (false);
							CancelGemsMoneyButtonTouched = false;
						}
						if (hit.collider == StoreAdButton && StoreAdButtonTouched)
						{
							SimpleTap.Play ();
							WatchButtonShadow.SetActive (false);
							ShowRewardedAd ();
							StoreAdButtonTouched = false;
						}
						if (hit.collider == StoreVPButton && StoreVPButtonTouched)	
						{
							VPBShadow.SetActive (false);							
							SimpleTap.Play ();
							if (MM.gameObject.activeInHierarchy) 
							{
								MM.Buy_VALUE_PACK ();
							}
							if (MMWide.gameObject.activeInHierarchy) 
							{
								MMWide.Buy_VALUE_PACK ();
							}
							StoreVPButtonTouched = false;
						}
						if (hit.collider == StoreGemsButton && StoreGemsButtonTouched)
						{
							BuyGemButtonShadow.SetActive (false);
							SimpleTap.Play ();
							if (MM.gameObject.activeInHierarchy) 
							{
								MM.Buy_12_GEMS ();
							}
							if (MMWide.gameObject.activeInHierarchy) 
							{
								MMWide.Buy_12_GEMS ();
							}
							StoreGemsButtonTouched = false;
						}
						if (hit.collider == AcceptButton && AcceptButtonTouched)
						{
							AcceptButtonShadow.SetActive (false);
							AcceptButtonTouched = false;
						}
						if (hit.collider == WatchAdQButton && WatchAdQButtonTouched)
						{
							WatchAdQShadow.SetActive (false);
							WatchAdQButtonTouched = false;
						}
					}
				}
			}
		}
		//Drag Scrolling
		if (StoreDrag) 
		{
		// Dragging needs exactly one touch. Any other count drops the drag and returns from
		// Update, which skips only the rest of this block because it is the last work done while
		// StoreDrag is true.
		if (Input.touchCount != 1) 
		{
				draggingStore = false;
			return;
		}
		Vector3 v3;
		Touch touch = Input.touches [0];
		Vector3 pos = touch.position;

		// A drag starts only on the store page collider. The page depth from the camera is kept as
		// the z for ScreenToWorldPoint, and the offset keeps the grabbed point under the finger.
		if (touch.phase == TouchPhase.Began && !Blocked) 
		{
			RaycastHit Todrag;
				Ray ray = Cam.ScreenPointToRay (pos);
				if (Physics.Raycast (ray, out Todrag)) {
					if (Todrag.collider == StorePage) {
						Blocked = true;
						toDragStore = Todrag.transform;
						distStore = Todrag.transform.position.z - Cam.gameObject.transform.position.z;

						v3 = new Vector3 (toDragStore.transform.position.x, pos.y, distStore);
						v3 = Cam.ScreenToWorldPoint (v3);
						offsetStore = toDragStore.position - v3;

						draggingStore = true;
					}
				}
			}
			// Releasing the touch clears every pending button press, and unblocks the store if the
			// touch ended over the page.
			if (touch.phase == TouchPhase.Ended) 
			{
				TouchEnded ();
				RaycastHit Todrag;
				Ray ray = Cam.ScreenPointToRay (pos);
				if (Physics.Raycast (ray, out Todrag)) {
					if (Todrag.collider == StorePage) {
						Blocked = false;
					}
				}
			}
			// Only y follows the finger, and only while the page is strictly between the bounds;
			// once it crosses one the drag stops.
			if (draggingStore && touch.phase == TouchPhase.Moved) 
			{
				if (toDragStore.transform.position.y < UpperBoundStore.position.y) 
				{
					if (toDragStore.transform.position.y > LowerBoundStore.position.y) 
					{
						v3 = new Vector3 (toDragStore.transform.position.x, pos.y, distStore);
						v3 = Cam.ScreenToWorldPoint (v3);
						toDragStore.position = v3 + offsetStore;	
					}
				}
			}
			if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled || (ScrollMenuStore.position.y > UpperBoundStore.position.y || ScrollMenuStore.position.y < LowerBoundStore.position.y))
			{
				if (draggingStore)
				{
					draggingStore = false;
				}
			}

			// The lerp factor comes from Time.unscaledTime, the real time since startup, so after
			// 5 s it is at least 1 and the list jumps straight to the target. Past the upper bound
			// it is sent to the default lower bound, and past the lower bound to the default upper
			// bound.
			if (ScrollMenuStore.position.y > UpperBoundStore.position.y)
			{
				ScrollMenuStore.position = Vector3.Lerp (ScrollMenuStore.position, new Vector3 (ScrollMenuStore.position.x, DefaultLowerBoundStore.position.y, ScrollMenuStore.position.z), Time.unscaledTime * 0.2f);
			}
			if (ScrollMenuStore.position.y < LowerBoundStore.position.y)
			{
				ScrollMenuStore.position = Vector3.Lerp (ScrollMenuStore.position, new Vector3 (ScrollMenuStore.position.x, DefaultUpperBoundStore.position.y, ScrollMenuStore.position.z), Time.unscaledTime * 0.2f);
			}
		}
		// With the store closed, the list is pulled back to the default upper bound, fully once
		// Time.unscaledTime passes 100 s.
		if (!StoreDrag) 
		{
			ScrollMenuStore.position = Vector3.Lerp (ScrollMenuStore.position, new Vector3 (ScrollMenuStore.position.x, DefaultUpperBoundStore.position.y, ScrollMenuStore.position.z), Time.unscaledTime * 0.01f);
		}
	}

	/// <summary>
	/// Cancels every pending two-step press and hides the shadow or mask that goes with it. The
	/// main-menu and try-again question flags are not cleared here.
	/// </summary>
	public void TouchEnded()
	{
		if (DGXButtonTouched) 
		{
			DGXButtonShadow.SetActive (false);
			DGXButtonTouched = false;
		}
		if (DailyGoalButtonTouched) 
		{
			DailyGoalButtonTouched = false;
		}
		if (PauseButtonTouched)
		{
			PauseButtonMask.SetActive (false);
			PauseButtonTouched = false;
		}
		if (EBButtonTouched) 
		{
			EBButtonMask.SetActive (false);
			EBButtonTouched = false;
		}
		if (StoreXButtonTouched)
		{
			StoreXButtonShadow.SetActive (false);
			StoreXButtonTouched = false;
		}
		if (StoreEBButtonTouched)
		{
			BuyEBShadow.SetActive (false);
			StoreEBButtonTouched = false;
		}
		if (StoreBatteryButtonTouched)
		{
			BuyDronShadow.SetActive (false);
			StoreBatteryButtonTouched = false;
		}
		if (StoreCoinsButtonTouched)
		{
			BuyCoinsShadow.SetActive (false);
			StoreCoinsButtonTouched = false;
		}
		if (BuyCoinsMoneyButtonTouched) 
		{
			BuyCoinsMoneyShadow.SetActive (false);
			BuyCoinsMoneyButtonTouched = false;
		}
		if (CancelCoinsMoneyButtonTouched) 
		{
			CancleCoinsMoneyShadow.SetActive (false);
			CancelCoinsMoneyButtonTouched = false;
		}
		if (BuyGemsMoneyButtonTouched) 
		{
			BuyGemsMoneyShadow.SetActive (false);
			BuyGemsMoneyButtonTouched = false;
		}
		if (CancelGemsMoneyButtonTouched) 
		{
			CancleGemsMoneyShadow.SetActive (false);
			CancelGemsMoneyButtonTouched = false;
		}
		if (StoreAdButtonTouched)
		{
			WatchButtonShadow.SetActive (false);
			StoreAdButtonTouched = false;
		}
		if (StoreVPButtonTouched) 
		{
			VPBShadow.SetActive (false);
			StoreVPButtonTouched = false;
		}
		if (StoreGemsButtonTouched) 
		{
			BuyGemButtonShadow.SetActive (false);
			StoreGemsButtonTouched = false;
		}
		if (AcceptButtonTouched) 
		{
			AcceptButtonShadow.SetActive (false);
			AcceptButtonTouched = false;
		}
		if (WatchAdQButtonTouched) 
		{
			WatchAdQShadow.SetActive (false);
			WatchAdQButtonTouched = false;
		}
		if (ResumeButtonTouched) 
		{
			ResumeButtonShadow.SetActive (false);
			ResumeButtonTouched = false;
		}
		if (StoreButtonTouched)
		{
			StoreButtonTouched = false;
		}
		if (MainMenuButtonTouched) 
		{
			MainMenuButtonShadow.SetActive (false);
			MainMenuButtonTouched = false;
		}
		if (PlayAgainButtonTouched) 
		{
			PlayAgainButtonShadow.SetActive (false);
			PlayAgainButtonTouched = false;
		}
		if (DailyGoalOkButtonTouched) 
		{
			DailyGoalOkButtonShadow.SetActive (false);
			DailyGoalOkButtonTouched = false;
		}
		if (RestartButtonTouched) 
		{
			RestartButtonShadow.SetActive (false);
			RestartButtonTouched = false;
		}
	}

	/// <summary>
	/// When a continue has been accepted, moves the runner 18 units back along x and places the
	/// follow camera 5 units ahead of it, keeping the camera's y and z.
	/// </summary>
	public void CheckBlock()
	{
		if (TimeToMove) 
		{			
			CC.gameObject.transform.position = CC.gameObject.transform.position + new Vector3 (-18, 0, 0);
			CamFollow.gameObject.transform.position = new Vector3 (CC.gameObject.transform.position.x + 5, CamFollow.gameObject.transform.position.y, CamFollow.gameObject.transform.position.z);
		}
	}

	/// <summary>
	/// Waits out the 1.8 s resume animation in real time, then restarts time, unpauses the listener
	/// and fades the audio in over 3 s.
	/// </summary>
	IEnumerator WaitResume()
	{
		yield return new WaitForSecondsRealtime (1.8f);	
		Time.timeScale = 1;
		AudioListener.pause = false;
		StartCoroutine (FadeAudio (3, Fade.In));
		IsPaused = false;
	}

	/// <summary>
	/// Plays the store-close animation that matches the one chosen when the store opened.
	/// </summary>
	IEnumerator WaitStoreBack()
	{
		yield return new WaitForSecondsRealtime (0.5F);
		if (MiddleGame)
		{
			anim.Play ("PauseMenuStoreBack");
		}
		if (EndPointReached) 
		{
			anim.Play ("PauseMenuDoneRunningStoreBack");
		}
		if (!MiddleGame && !EndPointReached)
		{
			anim.Play ("PauseMenuDoneRunningStoreBack1");
		}
	}

	/// <summary>
	/// After 6 real seconds, switches the menu animator off if play has resumed, leaving it on
	/// while a panel is still up.
	/// </summary>
	public IEnumerator WaitPMAnim()
	{
		yield return new WaitForSecondsRealtime (6F);
		if (PlayTime) 
		{
			anim.enabled = false;
		}
	}

	/// <summary>
	/// Rewarded ad from the store. When no ad is ready nothing is shown, and the failure message
	/// appears on the active main menu instead.
	/// </summary>
	void ShowRewardedAd()
	{
		AdDone = false;
		if (Advertisement.IsReady ("rewardedVideo")) 
		{
			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show ("rewardedVideo", options);
			AdDone = true;
		}
		if (!Advertisement.isShowing && !AdDone) 
		{
			if (MM.gameObject.activeInHierarchy) 
			{
				// AdsMessages is switched off and on again so its content starts over, and
				// WaitDeactive is restarted so the message's timeout counts from now.
				MM.AdsMessages.SetActive(false);
				MM.AdsMessages.SetActive(true);
				MM.FailedMessage.SetActive (true);
				MM.SuccessMessage.SetActive (false);
				MM.SuccessMessage1.SetActive (false);
				MM.SuccessUnlock.SetActive (false);
				MM.SuccessClaimed.SetActive (false);
				MM.StopCoroutine ("WaitDeactive");
				MM.StartCoroutine ("WaitDeactive");
			}
			if (MMWide.gameObject.activeInHierarchy) 
			{
				MMWide.AdsMessages.SetActive(false);
				MMWide.AdsMessages.SetActive(true);
				MMWide.SuccessUnlock.SetActive (false);
				MMWide.SuccessClaimed.SetActive (false);
				MMWide.FailedMessage.SetActive (true);
				MMWide.SuccessMessage.SetActive (false);
				MMWide.SuccessMessage1.SetActive (false);
				MMWide.StopCoroutine ("WaitDeactive");
				MMWide.StartCoroutine ("WaitDeactive");
			}
		}
	}

	/// <summary>
	/// Result of the store ad: a finished view grants 50 coins and 1 gem, and skipped or failed
	/// views show the failure message. Every result then clears pending presses, since the touch
	/// that started the ad may never have been released.
	/// </summary>
	void HandleShowResult(ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:				
			{
				GameControl.control.TotalCoins = GameControl.control.TotalCoins + 50;
				GameControl.control.TotalGems = GameControl.control.TotalGems + 1;
				CoinCounter.text = GameControl.control.TotalCoins.ToString ();
				GemCounter.text = GameControl.control.TotalGems.ToString ();
				if (MM.gameObject.activeInHierarchy) 
				{
					MM.AdsMessages.SetActive(false);
					MM.AdsMessages.SetActive(true);
					MM.FailedMessage.SetActive (false);
					MM.SuccessUnlock.SetActive (false);
					MM.SuccessClaimed.SetActive (false);
					MM.SuccessMessage.SetActive (true);
					MM.SuccessMessage1.SetActive (false);
					MM.StopCoroutine ("WaitDeactive");
					MM.StartCoroutine ("WaitDeactive");
				}
				if (MMWide.gameObject.activeInHierarchy) 
				{
					MMWide.AdsMessages.SetActive(false);
					MMWide.AdsMessages.SetActive(true);
					MMWide.SuccessUnlock.SetActive (false);
					MMWide.SuccessClaimed.SetActive (false);
					MMWide.FailedMessage.SetActive (false);
					MMWide.SuccessMessage.SetActive (true);
					MMWide.SuccessMessage1.SetActive (false);
					MMWide.StopCoroutine ("WaitDeactive");
					MMWide.StartCoroutine ("WaitDeactive");
				}
			}
			TouchEnded ();
			break;
		case ShowResult.Skipped:
			if (MM.gameObject.activeInHierarchy) 
			{
				MM.AdsMessages.SetActive(false);
				MM.AdsMessages.SetActive(true);
				MM.FailedMessage.SetActive (true);
				MM.SuccessUnlock.SetActive (false);
				MM.SuccessClaimed.SetActive (false);
				MM.SuccessMessage.SetActive (false);
				MM.SuccessMessage1.SetActive (false);
				MM.StopCoroutine ("WaitDeactive");
				MM.StartCoroutine ("WaitDeactive");
			}
			if (MMWide.gameObject.activeInHierarchy) 
			{
				MMWide.AdsMessages.SetActive(false);
				MMWide.AdsMessages.SetActive(true);
				MMWide.FailedMessage.SetActive (true);
				MMWide.SuccessUnlock.SetActive (false);
				MMWide.SuccessClaimed.SetActive (false);
				MMWide.SuccessMessage.SetActive (false);
				MMWide.SuccessMessage1.SetActive (false);
				MMWide.StopCoroutine ("WaitDeactive");
				MMWide.StartCoroutine ("WaitDeactive");
			}
			TouchEnded ();
			break;
		case ShowResult.Failed:
			if (MM.gameObject.activeInHierarchy) 
			{
				MM.AdsMessages.SetActive(false);
				MM.AdsMessages.SetActive(true);
				MM.FailedMessage.SetActive (true);
				MM.SuccessUnlock.SetActive (false);
				MM.SuccessClaimed.SetActive (false);
				MM.SuccessMessage.SetActive (false);
				MM.SuccessMessage1.SetActive (false);
				MM.StopCoroutine ("WaitDeactive");
				MM.StartCoroutine ("WaitDeactive");
			}
			if (MMWide.gameObject.activeInHierarchy) 
			{
				MMWide.AdsMessages.SetActive(false);
				MMWide.AdsMessages.SetActive(true);
				MMWide.FailedMessage.SetActive (true);
				MMWide.SuccessUnlock.SetActive (false);
				MMWide.SuccessClaimed.SetActive (false);
				MMWide.SuccessMessage.SetActive (false);
				MMWide.SuccessMessage1.SetActive (false);
				MMWide.StopCoroutine ("WaitDeactive");
				MMWide.StartCoroutine ("WaitDeactive");
			}
			TouchEnded ();
			break;
		}
	}
		
	/// <summary>
	/// Same ad flow as ShowRewardedAd, but its result doubles the coins earned by the run.
	/// </summary>
	void ShowRewardedAd1()
	{
		AdDone = false;
		if (Advertisement.IsReady ("rewardedVideo")) 
		{
			var options = new ShowOptions { resultCallback = HandleShowResult1 };
			Advertisement.Show ("rewardedVideo", options);
			AdDone = true;
		}
		if (!Advertisement.isShowing && !AdDone) 
		{
			if (MM.gameObject.activeInHierarchy) 
			{
				MM.AdsMessages.SetActive(false);
				MM.AdsMessages.SetActive(true);
				MM.FailedMessage.SetActive (true);
				MM.SuccessUnlock.SetActive (false);
				MM.SuccessClaimed.SetActive (false);
				MM.SuccessMessage.SetActive (false);
				MM.SuccessMessage1.SetActive (false);
				MM.StopCoroutine ("WaitDeactive");
				MM.StartCoroutine ("WaitDeactive");
			}
			if (MMWide.gameObject.activeInHierarchy) 
			{
				MMWide.AdsMessages.SetActive(false);
				MMWide.AdsMessages.SetActive(true);
				MMWide.FailedMessage.SetActive (true);
				MMWide.SuccessUnlock.SetActive (false);
				MMWide.SuccessClaimed.SetActive (false);
				MMWide.SuccessMessage.SetActive (false);
				MMWide.SuccessMessage1.SetActive (false);
				MMWide.StopCoroutine ("WaitDeactive");
				MMWide.StartCoroutine ("WaitDeactive");
			}
		}
	}

	void HandleShowResult1(ShowResult result)
	{
		switch (result)
		{
		case ShowResult.Finished:				
			// EarnedCoinCount is doubled for display, and half of the doubled amount, the original
			// earnings, is added to the total again: 45 earned shows 90 and adds 45.
			EarnedCoinCount = EarnedCoinCount * 2;
			GameControl.control.TotalCoins =GameControl.control.TotalCoins +  EarnedCoinCount / 2;
			DRTotalCoin.text = GameControl.control.TotalCoins.ToString();
			CollectedCoins.text = EarnedCoinCount.ToString ();
			if (MM.gameObject.activeInHierarchy) 
			{
				MM.AdsMessages.SetActive(false);
				MM.AdsMessages.SetActive(true);
				MM.FailedMessage.SetActive (false);
				MM.SuccessUnlock.SetActive (false);
				MM.SuccessClaimed.SetActive (false);
				MM.SuccessMessage.SetActive (false);
				MM.SuccessMessage1.SetActive (true);
				MM.StopCoroutine ("WaitDeactive");
				MM.StartCoroutine ("WaitDeactive");
			}
			if (MMWide.gameObject.activeInHierarchy) 
			{
				MMWide.AdsMessages.SetActive(false);
				MMWide.AdsMessages.SetActive(true);
				MMWide.SuccessUnlock.SetActive (false);
				MMWide.SuccessClaimed.SetActive (false);
				MMWide.FailedMessage.SetActive (false);
				MMWide.SuccessMessage.SetActive (false);
				MMWide.SuccessMessage1.SetActive (true);
				MMWide.StopCoroutine ("WaitDeactive");
				MMWide.StartCoroutine ("WaitDeactive");
			}
			TouchEnded ();
			break;
		case ShowResult.Skipped:
			if (MM.gameObject.activeInHierarchy) 
			{
				MM.AdsMessages.SetActive(false);
				MM.AdsMessages.SetActive(true);
				MM.FailedMessage.SetActive (true);
				MM.SuccessUnlock.SetActive (false);
				MM.SuccessClaimed.SetActive (false);
				MM.SuccessMessage.SetActive (false);
				MM.SuccessMessage1.SetActive (false);
				MM.StopCoroutine ("WaitDeactive");
				MM.StartCoroutine ("WaitDeactive");
			}
			if (MMWide.gameObject.activeInHierarchy) 
			{
				MMWide.AdsMessages.SetActive(false);
				MMWide.AdsMessages.SetActive(true);
				MMWide.FailedMessage.SetActive (true);
				MMWide.SuccessUnlock.SetActive (false);
				MMWide.SuccessClaimed.SetActive (false);
				MMWide.SuccessMessage.SetActive (false);
				MMWide.SuccessMessage1.SetActive (false);
				MMWide.StopCoroutine ("WaitDeactive");
				MMWide.StartCoroutine ("WaitDeactive");
			}
			TouchEnded ();
			break;
		case ShowResult.Failed:	
			if (MM.gameObject.activeInHierarchy) 
			{
				MM.AdsMessages.SetActive(false);
				MM.AdsMessages.SetActive(true);
				MM.FailedMessage.SetActive (true);
				MM.SuccessUnlock.SetActive (false);
				MM.SuccessClaimed.SetActive (false);
				MM.SuccessMessage.SetActive (false);
				MM.SuccessMessage1.SetActive (false);
				MM.StopCoroutine ("WaitDeactive");
				MM.StartCoroutine ("WaitDeactive");
			}
			if (MMWide.gameObject.activeInHierarchy) 
			{
				MMWide.AdsMessages.SetActive(false);
				MMWide.AdsMessages.SetActive(true);
				MMWide.FailedMessage.SetActive (true);
				MMWide.SuccessUnlock.SetActive (false);
				MMWide.SuccessClaimed.SetActive (false);
				MMWide.SuccessMessage.SetActive (false);
				MMWide.SuccessMessage1.SetActive (false);
				MMWide.StopCoroutine ("WaitDeactive");
				MMWide.StartCoroutine ("WaitDeactive");
			}
			TouchEnded ();
			break;
		}
	}

	/// <summary>
	/// Ad offered instead of paying gems to continue. WaitSync is stopped and the menu animator
	/// frozen while the ad plays, so the end-of-run steps wait for the result.
	/// </summary>
	void ShowRewardedAd2()
	{
		AdDone = false;
		if (Advertisement.IsReady ("rewardedVideo")) 
		{
			var options = new ShowOptions { resultCallback = HandleShowResult2 };
			StopCoroutine ("WaitSync");
			anim.enabled = false;
			Advertisement.Show ("rewardedVideo", options);
			AdDone = true;
		}
		if (!Advertisement.isShowing && !AdDone) 
		{
			if (MM.gameObject.activeInHierarchy) 
			{
				MM.AdsMessages.SetActive(false);
				MM.AdsMessages.SetActive(true);
				MM.SuccessUnlock.SetActive (false);
				MM.SuccessClaimed.SetActive (false);
				MM.FailedMessage.SetActive (true);
				MM.SuccessMessage.SetActive (false);
				MM.SuccessMessage1.SetActive (false);
				MM.StopCoroutine ("WaitDeactive");
				MM.StartCoroutine ("WaitDeactive");
			}
			if (MMWide.gameObject.activeInHierarchy) 
			{
				MMWide.AdsMessages.SetActive(false);
				MMWide.AdsMessages.SetActive(true);
				MMWide.SuccessUnlock.SetActive (false);
				MMWide.SuccessClaimed.SetActive (false);
				MMWide.FailedMessage.SetActive (true);
				MMWide.SuccessMessage.SetActive (false);
				MMWide.SuccessMessage1.SetActive (false);
				MMWide.StopCoroutine ("WaitDeactive");
				MMWide.StartCoroutine ("WaitDeactive");
			}
		}
	}

	void HandleShowResult2(ShowResult result)
	{
		switch (result)
		{
		// A finished view continues the run just like paying gems, but costs nothing.
		case ShowResult.Finished:				
			TimeToMove = true;
			StartCoroutine ("WaitDoneDriveAccept");
			StartCoroutine ("WaitDoneCarDeactive");
			anim.enabled = true;
			anim.Play ("PauseMenuDoneRunningAccept");
			TouchEnded ();
			break;
		case ShowResult.Skipped:	
			// On a skip or failure the done panel is rebuilt through WaitDoneDrive, which also
			// starts WaitSync again.
			StartCoroutine ("WaitDoneDrive");
			if (MM.gameObject.activeInHierarchy) 
			{
				MM.AdsMessages.SetActive(false);
				MM.AdsMessages.SetActive(true);
				MM.FailedMessage.SetActive (true);
				MM.SuccessUnlock.SetActive (false);
				MM.SuccessClaimed.SetActive (false);
				MM.SuccessMessage.SetActive (false);
				MM.SuccessMessage1.SetActive (false);
				MM.StopCoroutine ("WaitDeactive");
				MM.StartCoroutine ("WaitDeactive");
			}
			if (MMWide.gameObject.activeInHierarchy) 
			{
				MMWide.AdsMessages.SetActive(false);
				MMWide.AdsMessages.SetActive(true);
				MMWide.FailedMessage.SetActive (true);
				MMWide.SuccessUnlock.SetActive (false);
				MMWide.SuccessClaimed.SetActive (false);
				MMWide.SuccessMessage.SetActive (false);
				MMWide.SuccessMessage1.SetActive (false);
				MMWide.StopCoroutine ("WaitDeactive");
				MMWide.StartCoroutine ("WaitDeactive");
			}
			TouchEnded ();
			break;
		case ShowResult.Failed:	
			StartCoroutine ("WaitDoneDrive");
			if (MM.gameObject.activeInHierarchy) 
			{
				MM.AdsMessages.SetActive(false);
				MM.AdsMessages.SetActive(true);
				MM.FailedMessage.SetActive (true);
				MM.SuccessUnlock.SetActive (false);
				MM.SuccessClaimed.SetActive (false);
				MM.SuccessMessage.SetActive (false);
				MM.SuccessMessage1.SetActive (false);
				MM.StopCoroutine ("WaitDeactive");
				MM.StartCoroutine ("WaitDeactive");
			}
			if (MMWide.gameObject.activeInHierarchy) 
			{
				MMWide.AdsMessages.SetActive(false);
				MMWide.AdsMessages.SetActive(true);
				MMWide.FailedMessage.SetActive (true);
				MMWide.SuccessUnlock.SetActive (false);
				MMWide.SuccessClaimed.SetActive (false);
				MMWide.SuccessMessage.SetActive (false);
				MMWide.SuccessMessage1.SetActive (false);
				MMWide.StopCoroutine ("WaitDeactive");
				MMWide.StartCoroutine ("WaitDeactive");
			}
			TouchEnded ();
			break;
		}
	}
		
	/// <summary>
	/// Opens the done panel 2 real seconds after a failure, starts WaitSync and leaves time at half
	/// speed.
	/// </summary>
	public IEnumerator WaitDoneRunning()
	{
		yield return new WaitForSecondsRealtime (2F);
		anim.enabled = true;
		RequiredGem.text = CC.RequiredGem.ToString ();
		anim.Play ("PauseMenuDoneRunning");	
		StartCoroutine ("WaitSync");
		IsPaused = true;
		Time.timeScale = 0.5f;
	}
	/// <summary>
	/// Runs 4.6 s after the done panel opens: starts the end music and fades the rest out, updates
	/// unlocks on the active main menu, then either works out coins and starts a sync after a
	/// finished course, or saves. It ends by re-enabling panel input and freezing time.
	/// </summary>
	IEnumerator WaitSync()
	{
		yield return new WaitForSecondsRealtime (4.6F);
		DoAudioListener = true;
		MenuMusicEnd.gameObject.SetActive (true);
		MenuMusicEnd.Play ();
		StartCoroutine (FadeAudio (0.5f, Fade.Out));
		if (MM.gameObject.activeInHierarchy) 
		{
			MM.CCUnlockerCheck ();
		}
		if (MMWide.gameObject.activeInHierarchy) 
		{
			MMWide.CCUnlockerCheck ();
		}
		if (EndPointReached) 
		{
			CalculateEarnedCoins ();
			StartCoroutine("WaitGCSync");
		}
		if (!EndPointReached) 
		{
			GameControl.control.OpenSave (true);
			GameControl.control.Save ();
		}
		if (MM.gameObject.activeInHierarchy) 
		{
			MM.CCUnlockerCheck ();
		}
		if (MMWide.gameObject.activeInHierarchy) 
		{
			MMWide.CCUnlockerCheck ();
		}
		if (GameControl.control.ModeSelected == "Drive" || GameControl.control.ModeSelected == "Ride") {
			CarCam.m_MoveSpeed = 22;
			gameHandler.DriveCamera.SetActive (false);
		}
		if (GameControl.control.ModeSelected == "Run") {
			gameHandler.RunCamera.SetActive (false);
			// A failure at 100 meters or less marks FastFailDone the first time it happens.
			if (Meters <= 100 && GameControl.control.FastFailDone == "No") {
				GameControl.control.FastFailDone = "Yes";
			}
		}
		Do = true;
		DoTimeScale = false;
		Time.timeScale = 0f;
	}

	/// <summary>
	/// Returns the runner to play after 4.5 s: energy is refilled to 4.5, the block and done flags
	/// are cleared in both the controller and its animator, and time restarts.
	/// </summary>
	public IEnumerator WaitDoneRunningAccept()
	{		
		yield return new WaitForSecondsRealtime (4.5F);
		TimeToMove = false;
		RequiredGem.text = CC.RequiredGem.ToString ();
		CC.EnergyBarFill.localScale = new Vector3 (4.5f, CC.EnergyBarFill.localScale.y, CC.EnergyBarFill.localScale.z);
		CC.BlockedUp = false;
		CC.BlockedMiddle = false;
		CC.BlockedDown = false;
		CC.BlockedBoxes = false;
		CC.Done = false;
		CC.BlockedDone = false;
		CCanim.SetBool ("Done", false);
		CCanim.SetBool ("BlockedDone", false);
		IsPaused = false;
		CC.PlatformTime = true;
		DoneRunningMessage = false;
		Time.timeScale = 1f;
	} 

	/// <summary>
	/// Shows the done panel after 0.2 s with the required gems, and sets up the ad option: a price
	/// below 2 hides WatchAdQHolder and sets WatchAllow, and 2 or more shows the holder and blocks
	/// the ad button. DoTimeScale starts the slowdown that WaitSync finishes by freezing time.
	/// </summary>
	public IEnumerator WaitDoneDrive()
	{		
		yield return new WaitForSecondsRealtime (0.2F);
		anim.enabled = true;
		if (GameControl.control.ModeSelected == "Drive" || GameControl.control.ModeSelected == "Ride") 
		{
			RequiredGem.text = CarUser.RequiredGem.ToString ();
			if (CarUser.RequiredGem < 2) {
				WatchAdQHolder.SetActive (false);
				WatchAllow = true;
			}
			if (CarUser.RequiredGem >= 2) {
				WatchAdQHolder.SetActive (true);
				WatchAllow = false;
			}
		}
		if (GameControl.control.ModeSelected == "Run") 
		{
			RequiredGem.text = CC.RequiredGem.ToString ();
			if (CC.RequiredGem < 2) {
				WatchAdQHolder.SetActive (false);
				WatchAllow = true;
			}
			if (CC.RequiredGem >= 2) {
				WatchAdQHolder.SetActive (true);
				WatchAllow = false;
			}
		}
		anim.Play ("PauseMenuDoneRunning");	
		StartCoroutine ("WaitSync");
		DoTimeScale = true;
		IsPaused = true;
	}
	/// <summary>
	/// Brings the player back 4 s after a continue is accepted: the object is re-enabled, energy
	/// set to 4.5, done and block state cleared, time restarted, and a checkpoint set through
	/// gameHandler.
	/// </summary>
	public IEnumerator WaitDoneDriveAccept()
	{		
		yield return new WaitForSecondsRealtime (4F);
		if (GameControl.control.ModeSelected == "Drive" || GameControl.control.ModeSelected == "Ride") 
		{
			CarUser.gameObject.SetActive (true);
			CarCam.m_MoveSpeed = 22;
			RequiredGem.text = CarUser.RequiredGem.ToString ();
			CarUser.EnergyBarFill.localScale = new Vector3 (4.5f, CarUser.EnergyBarFill.localScale.y, CarUser.EnergyBarFill.localScale.z);
			CarUser.Done = false;
			CarUser.Acceleration = 1;
		}
		if (GameControl.control.ModeSelected == "Run") 
		{
			CC.gameObject.SetActive (true);
			RequiredGem.text = CC.RequiredGem.ToString ();
			CC.EnergyBarFill.localScale = new Vector3 (4.5f, CC.EnergyBarFill.localScale.y, CC.EnergyBarFill.localScale.z);
			CC.BlockedUp = false;
			CC.BlockedMiddle = false;
			CC.BlockedDown = false;
			CC.BlockedBoxes = false;
			CC.BBoxSpeedDoer = false;
			CC.BlockedMiddle = false;
			CC.BlockedDone = false;
			CC.BlockedDown = false;
			CC.Done = false;
			CC.BlockedDone = false;
			CCanim.SetBool ("Done", false);
			CCanim.SetBool ("BlockedDone", false);
			// The runner is sent straight to "ChanFirstLevelEndP2" so the failure animation does
			// not carry on after the continue.
			CCanim.Play ("ChanFirstLevelEndP2");
			CC.PlatformTime = true;
		}
		TimeToMove = false;
		IsPaused = false;
		DoneRunningMessage = false;
		PlayTime = true;
		DoTimeScale = false;
		Time.timeScale = 1f;
		gameHandler.CheckPointSetter ();
	} 

	/// <summary>
	/// Hides the player 2 s into the accept animation; WaitDoneDriveAccept shows it again at 4 s.
	/// </summary>
	public IEnumerator WaitDoneCarDeactive()
	{		
		yield return new WaitForSecondsRealtime (2F);
		if (GameControl.control.ModeSelected == "Drive" || GameControl.control.ModeSelected == "Ride") 
		{
			CarUser.gameObject.SetActive (false);
		}
		if (GameControl.control.ModeSelected == "Run") 
		{
			CC.gameObject.SetActive (false); 
		}
	} 

	/// <summary>
	/// Hide timers for the score pop-ups. Each is stopped and restarted by name when a new pop-up
	/// begins, so the last pop-up decides when the animator turns off.
	/// </summary>
	IEnumerator WaitJumpScore()
	{		
		yield return new WaitForSecondsRealtime (1.3F);
		JumpScore.enabled  = false;
	}
	IEnumerator WaitSlideScore()
	{		
		yield return new WaitForSecondsRealtime (1.3F);
		SlideScore.enabled  = false;
	}
	IEnumerator WaitComboScore()
	{		
		yield return new WaitForSecondsRealtime (1.3F);
		ComboScore.enabled  = false;
	}
	IEnumerator WaitHitScore()
	{		
		yield return new WaitForSecondsRealtime (1.5F);
		HitScroeHolder.enabled  = false;
	}
	/// <summary>
	/// Re-enables the panel buttons after DoDelay real seconds; callers set DoDelay just before
	/// starting it.
	/// </summary>
	IEnumerator WaitDo()
	{
		yield return new WaitForSecondsRealtime (DoDelay);
		Do = true;
	}

	IEnumerator WaitCarXpACOff()
	{
		yield return new WaitForSecondsRealtime (1.0f);
		CarXpAC.enabled = false;
	}
	IEnumerator WaitCarAirXpACOff()
	{
		yield return new WaitForSecondsRealtime (1.25f);
		CarAirXpAC.enabled = false;
	}
	IEnumerator WaitCarAirXpPlayDown()
	{
		yield return new WaitForSecondsRealtime (0.75f);
		CarAirXpAC.Play ("DriftScoreDown");
	}
	/// <summary>
	/// After 2 real seconds, switches off whichever question and daily-goal animators are still
	/// enabled, so they stop once their closing animations have played.
	/// </summary>
	IEnumerator WaitQBack()
	{
		yield return new WaitForSecondsRealtime (2);
		if (MainMenuQ.enabled) 
		{
			MainMenuQ.enabled = false;
		}
		if (TryAgainQ.enabled) 
		{
			TryAgainQ.enabled = false;	
		}
		if (DailyGoal.enabled) 
		{
			DailyGoal.enabled = false;	
		}
	}
	/// <summary>
	/// Finishes the return to the main menu: closes the question and the menu, drops any car XP
	/// pop-up that is still up, restores the camera speed, and resets the run through StartOver.
	/// </summary>
	IEnumerator WaitMMBackIn()
	{		
		yield return new WaitForSecondsRealtime (2);
		MainMenuQ.Play ("BackToMainMenuPannelOut");
		DoneRunningMessage = false;
		IsPaused = false;
		anim.Play ("PauseMenuOut");
		if (GameControl.control.ModeSelected == "Drive" || GameControl.control.ModeSelected == "Ride") 
		{
			if (CarAirXpAC.GetCurrentAnimatorStateInfo (0).IsName ("DriftScoreUp")) 
			{
				CarAirXpAC.Play ("DriftScoreDown");
			}
			if (CarXpAC.GetCurrentAnimatorStateInfo (0).IsName ("DriftScoreUp")) 
			{
				CarXpAC.Play ("DriftScoreDown");
			}
			CarCam.m_MoveSpeed = 22;
		}
		StartOver ();
	}
	/// <summary>
	/// Restart path: closes the question, plays the restart animation, drops any open car XP or
	/// runner balance-bar display, and resets the run.
	/// </summary>
	IEnumerator WaitRestart()
	{		
		yield return new WaitForSecondsRealtime (2);
		TryAgainQ.Play ("BackToMainMenuPannelOut");
		IsPaused = false;
		anim.Play ("PauseMenuRestart");
		if (GameControl.control.ModeSelected == "Drive" || GameControl.control.ModeSelected == "Ride") 
		{
			if (CarAirXpAC.GetCurrentAnimatorStateInfo (0).IsName ("DriftScoreUp")) 
			{
				CarAirXpAC.Play ("DriftScoreDown");
			}
			if (CarXpAC.GetCurrentAnimatorStateInfo (0).IsName ("DriftScoreUp")) 
			{
				CarXpAC.Play ("DriftScoreDown");
			}
		}
		if (GameControl.control.ModeSelected == "Run") 
		{
			if (CC.BalanceBar.GetCurrentAnimatorStateInfo (0).IsName ("BalanceBarFadeIn")) 
			{
				CC.BalanceBar.Play ("BalanceBarFadeOut");
			}
		}
		StartOver ();
	}
	/// <summary>
	/// Play-again path: like WaitRestart, but plays the menu-out animation and restores the car
	/// camera speed to 22.
	/// </summary>
	IEnumerator WaitPlayAgin()
	{		
		yield return new WaitForSecondsRealtime (2);
		TryAgainQ.Play ("BackToMainMenuPannelOut");
		IsPaused = false;
		anim.Play ("PauseMenuOut");
		if (GameControl.control.ModeSelected == "Drive" || GameControl.control.ModeSelected == "Ride") 
		{
			if (CarAirXpAC.GetCurrentAnimatorStateInfo (0).IsName ("DriftScoreUp")) 
			{
				CarAirXpAC.Play ("DriftScoreDown");
			}
			if (CarXpAC.GetCurrentAnimatorStateInfo (0).IsName ("DriftScoreUp")) 
			{
				CarXpAC.Play ("DriftScoreDown");
			}
			CarCam.m_MoveSpeed = 22;
		}
		if (GameControl.control.ModeSelected == "Run") 
		{
			if (CC.BalanceBar.GetCurrentAnimatorStateInfo (0).IsName ("BalanceBarFadeIn")) 
			{
				CC.BalanceBar.Play ("BalanceBarFadeOut");
			}
		}
		StartOver ();
	}
	/// <summary>
	/// Asks each active main menu to recalculate the drive position.
	/// </summary>
	void PlayAginPH()
	{
		if (MM.gameObject.activeInHierarchy) 
		{
			MM.CalculateDrivePos ();
		}
		if (MMWide.gameObject.activeInHierarchy) 
		{
			MMWide.CalculateDrivePos ();
		}
	}
	/// <summary>
	/// Starts GameControl's synchronization 1 real second after the coins are worked out in
	/// WaitSync.
	/// </summary>
	IEnumerator WaitGCSync()
	{
		yield return new WaitForSecondsRealtime (1f);
		GameControl.control.Synchronization ();
	}
	IEnumerator WaitFailNotEnoughGemsOff()
	{
		yield return new WaitForSecondsRealtime (4f);
		FailNotEnoughGems.SetActive(false);
	}

	/// <summary>
	/// Arms an attack 5 s after play starts; clearing the Start flag lets Update schedule the next
	/// wait once this one has finished.
	/// </summary>
	IEnumerator WaitDoAttack()
	{
		yield return new WaitForSecondsRealtime (5f);
		DoAttack = true;
		DoAttackStart = false;
	}
	IEnumerator WaitDoAttackRun()
	{
		yield return new WaitForSecondsRealtime (5f);
		DoAttackRun = true;
		DoAttackStartRun = false;
	}

	/// <summary>
	/// Restarts the shine sweep by resetting its position; clearing GlinterCO lets Update start the
	/// next 5 s wait.
	/// </summary>
	IEnumerator WaitGlinter()
	{
		yield return new WaitForSecondsRealtime (5f);
		GlinterMove = 0.2f;
		GlinterCO = false;
	}
	/// <summary>
	/// Tutorial prompt animator, found by name in Start.
	/// </summary>
	Animator SwipeTutorial;
	/// <summary>
	/// Uses scaled WaitForSeconds, unlike the other timers, so it finishes only while time runs;
	/// each tutorial sets Time.timeScale to 1 before starting it.
	/// </summary>
	IEnumerator WaitSwipeAC()
	{
		yield return new WaitForSeconds (0.75f);
		SwipeTutorial.enabled = false;
	}

	/// <summary>
	/// Continue-by-ad controls: the holder is shown or hidden by WaitDoneDrive, and WatchAllow
	/// gates the button's press.
	/// </summary>
	public GameObject WatchAdQHolder;
	public BoxCollider WatchAdQButton;
	public GameObject WatchAdQShadow;
	public bool WatchAdQButtonTouched;
	bool WatchAllow;

	//Daily goal
	public GameObject D5;
	/// <summary>
	/// Daily-goal panel objects. Each goal has an X object and a T object, and MainMenuDailyGoal
	/// shows exactly one of each pair from the GameControl flags.
	/// </summary>
	public GameObject DCars;
	public GameObject DMotor;
	public GameObject DShop;
	public GameObject DCostume;
	public GameObject DUnlockCar;
	public GameObject DUnlockMotor;

	public GameObject DXMHolder;
	public GameObject UCX;
	public GameObject UMX;
	public GameObject SSX;
	public GameObject UCUX;
	public GameObject UUCX;
	public GameObject UUMX;

	public GameObject UCT;
	public GameObject UMT;
	public GameObject SST;
	public GameObject UCUT;
	public GameObject UUCT;
	public GameObject UUMT;

	public GameObject DGXButtonShadow;
	public TextMesh FCText;
	public SpriteRenderer DGMainPannel;
	public BoxCollider DGXButton;
	public BoxCollider DailyGoalButton;
	public BoxCollider DailyGoalButton1;
	bool DGXButtonTouched;
	bool DailyGoalButtonTouched;

	/// <summary>
	/// Resets the panel 2 real seconds after it closes: hides the goal list, restores the OK button
	/// and main panel sprite, and disables the animator.
	/// </summary>
	IEnumerator WaitDailyGoalOut()
	{
		yield return new WaitForSecondsRealtime (2);
		DXMHolder.SetActive (false);
		DailyGoalOkButton.gameObject.SetActive (true);
		DGMainPannel.enabled = true;
		DailyGoal.enabled = false;
	}
}
