/*
 * Switches the scene between a main menu and three play modes, "Run", "Drive" and "Ride", by
 * turning on one camera and the selected character or vehicle and turning off the rest. The
 * selections are strings copied from the shared GameControl.control object, first in Start and
 * again in Moder, and the Mode coroutine applies them after a short real-time wait. Mode also
 * places the player at a spawn transform, enables the matching end checkpoint or spawn marker, and
 * changes "No" progress flags on GameControl to "Yes". WaitPlayTime then sets PauseMenu's
 * PlayTime. CheckPointSetter moves the active player back to CarCheckPointPos, while EndCar and
 * EndRun replace live play with demo cameras and end animations.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;
using UnityEngine.UI;

/// <summary>
/// Most fields are public scene references. Start calls GetComponent on the vehicle and character
/// objects without checking them, so each of those references has to be assigned before the scene
/// starts.
/// </summary>
public class GameHandler : MonoBehaviour {

  /// <summary>
  /// Mode and CheckPointSetter compare this against the exact literals "MainMenu", "Run", "Drive"
  /// and "Ride". Any other value, including the empty default, makes Mode change nothing after its
  /// wait.
  /// </summary>
  public string ModeSelected = string.Empty;
  /// <summary>
  /// Each Mode branch ends with one of these cameras on: MenuCamera for the menu, RunCamera for
  /// Run, DriveCamera for both Drive and Ride. Deactivation turns all four off, and EndCar turns
  /// DemoCam on.
  /// </summary>
  public GameObject RunCamera, DriveCamera, MenuCamera, DemoCam;
  /// <summary>
  /// Run mode activates one of these six live characters, chosen by CharacterMade "1" to "6" in
  /// this order: YoshikoDefault, YoshikoSchool, YoshikoHeadphone, YoshikoHat, Ruki, Ruki1.
  /// </summary>
  public GameObject YoshikoDefault, YoshikoHat, YoshikoSchool, YoshikoHeadphone, Ruki, Ruki1;
  /// <summary>
  /// Start pairs each controller with its object: YDC with YoshikoDefault, YHC with YoshikoHat, YSC
  /// with YoshikoSchool, YPC with YoshikoHeadphone, RDC with Ruki and R1C with Ruki1. Mode calls
  /// StartOver on the one whose object it has just activated.
  /// </summary>
  private MyCharacterController YDC, YHC, YSC, YPC, RDC, R1C;
  public Animation YoshikoDefaultDemo, YoshikoHatDemo, YoshikoSchoolDemo, YoshikoHeadphoneDemo, RukiDefaultDemo, Ruki1Demo;
  /// <summary>
  /// Both hold "1", "2" or "3". RunPlace picks the spawn and end checkpoint for the four Yoshiko
  /// characters, and RunPlaceRiku does the same for Ruki and Ruki1.
  /// </summary>
  public string RunPlace = string.Empty, RunPlaceRiku = string.Empty;
  /// <summary>
  /// CarMade "1" to "4" picks Car1 to Car4 in Drive mode, and MotorMade "1" or "2" picks Motor or
  /// MotorPaid in Ride mode.
  /// </summary>
  public GameObject Car1, Car2, Car3, Car4, Motor, MotorPaid;
  public Animation TCamAnim;
  /// <summary>
  /// All selections are kept as numeric strings rather than numbers, so every comparison in Mode is
  /// an exact string match. A value such as " 1" or "01" matches no branch.
  /// </summary>
  public string CharacterMade = string.Empty, CarMade = string.Empty, MotorMade = string.Empty, DrivePlace = string.Empty;
  private MyCharacterController CC;
  public PauseMenu PM;
  /// <summary>
  /// Rigidbody caches, one per vehicle. Mode and CheckPointSetter zero velocity, teleport and
  /// relaunch through these.
  /// </summary>
  private Rigidbody CarC1, CarC2, CarC3, CarC4, MotorC, MotorPaidC;
  /// <summary>
  /// EndCar plays an end clip on these body animations if the matching bike is still active.
  /// </summary>
  public Animation MotorBody, MotorPaidBody;
  /// <summary>
  /// CarUserControl caches. Mode copies shield level and NPL into them, calls StartOver, and clears
  /// the h field before each spawn or checkpoint reset.
  /// </summary>
  private CarUserControl CarUser1, CarUser2, CarUser3, CarUser4, MotorUser, MotorPaidUser;
  /// <summary>
  /// CarController caches. Mode writes the engine power from GameControl into
  /// m_FullTorqueOverAllWheels before it activates the vehicle.
  /// </summary>
  private CarController CarController1, CarController2, CarController3, CarController4, MotorController, MotorPaidController;
  /// <summary>
  /// Animation on MenuCamera. Mode plays the tap-start clip on it when StartOver is set.
  /// </summary>
  private Animation MMAnim;
  /// <summary>
  /// A one-shot request. The MainMenu branch of Mode plays the menu camera's tap-start clip and
  /// then sets this back to false, so the clip plays once per request.
  /// </summary>
  public bool StartOver;

	/// <summary>
	/// Spawn markers for DrivePlace "1" to "6": City, ParkingLot, Road, Bridge, WayBack,
	/// WayBackEnd. Drive and Ride share them. CarCheckPointPos is the single respawn point that
	/// CheckPointSetter uses for runners and vehicles alike.
	/// </summary>
	public Transform CarPosCity, CarPosParkingLot, CarPosRoad, CarPosBridge, CarPosWayBack, CarPosWayBackEnd, CarCheckPointPos;

  /// <summary>
  /// Drive mode shows ItsukiBar, Ride mode shows MisakiBar, and Moder hides both before it
  /// reapplies a mode.
  /// </summary>
  public GameObject ItsukiBar, MisakiBar;
  /// <summary>
  /// Run mode enables YoshikoBar for characters "1" to "4" and RikuBar for "5" and "6". It always
  /// disables the other one.
  /// </summary>
  public SpriteRenderer YoshikoBar, RikuBar;

  /// <summary>
  /// RunPos1 to RunPos3 are the Yoshiko spawn points for RunPlace "1" to "3". The RikuRunPos
  /// transforms play the same role for RunPlaceRiku.
  /// </summary>
  public Transform RunPos1, RunPos2, RunPos3, RikuRunPos1, RikuRunPos2, RikuRunPos3;
  /// <summary>
  /// Moder, Deactivation and the MainMenu branch check this animator's layer 0 state and fade it
  /// out only while it is in BalanceBarFadeIn.
  /// </summary>
  public Animator RunBalanceBar;

	/// <summary>
	/// Runs once when the scene loads. It caches the character controllers, copies the selections
	/// from GameControl, starts Mode, and then caches the menu animation and every vehicle
	/// component.
	/// </summary>
	private void Start () {
    // The character controllers are fetched before Mode starts. The vehicle caches further down
    // are still filled in time, because of the wait explained at the StartCoroutine call.
    YDC = YoshikoDefault.GetComponent<MyCharacterController>();
    YSC = YoshikoSchool.GetComponent<MyCharacterController>();
    YHC = YoshikoHat.GetComponent<MyCharacterController>();
    YPC = YoshikoHeadphone.GetComponent<MyCharacterController>();
    RDC = Ruki.GetComponent<MyCharacterController>();
    R1C = Ruki1.GetComponent<MyCharacterController>();
		// Start copies the selections from GameControl, as Moder does.
		DrivePlace = GameControl.control.DrivePlace;
		ModeSelected = GameControl.control.ModeSelected;
		RunPlace = GameControl.control.RunPlace;
		RunPlaceRiku = GameControl.control.RunPlaceRiku;
    CarMade = GameControl.control.CarMade;
    MotorMade = GameControl.control.MotorMade;
		CharacterMade = GameControl.control.CharacterMade;
    // StartCoroutine runs Mode only as far as its first yield, the 0.3 s real-time wait, and then
    // returns. The GetComponent calls below therefore complete before Mode reads CarC1, CarUser1,
    // MMAnim and the other vehicle caches.
    StartCoroutine(Mode());
		// One Rigidbody, one CarUserControl and one CarController are cached per vehicle in
		// separate named fields. Mode and CheckPointSetter pick among them by repeated if blocks,
		// not by an index.
		CarC1 = Car1.GetComponent<Rigidbody>();
		CarC2 = Car2.GetComponent<Rigidbody>();
		CarC3 = Car3.GetComponent<Rigidbody>();
		CarC4 = Car4.GetComponent<Rigidbody>();
		CarUser1 = Car1.GetComponent<CarUserControl>();
    CarUser2 = Car2.GetComponent<CarUserControl>();
    CarUser3 = Car3.GetComponent<CarUserControl>();
    CarUser4 = Car4.GetComponent<CarUserControl>();
		// The menu camera's Animation is cached here, after StartCoroutine. It is ready only
		// because Mode waits before the MainMenu branch plays MMAnim.
		MMAnim = MenuCamera.GetComponent<Animation>();
    MotorC = Motor.GetComponent<Rigidbody>();
    MotorUser = Motor.GetComponent<CarUserControl>();
    MotorPaidC = MotorPaid.GetComponent<Rigidbody>();
    MotorPaidUser = MotorPaid.GetComponent<CarUserControl>();
    CarController1 = Car1.GetComponent<CarController>();
    CarController2 = Car2.GetComponent<CarController>();
    CarController3 = Car3.GetComponent<CarController>();
    CarController4 = Car4.GetComponent<CarController>();
    MotorController = Motor.GetComponent<CarController>();
    MotorPaidController = MotorPaid.GetComponent<CarController>();
	}

  /// <summary>
  /// Run mode turns on exactly one of RunEndCP1 to RunEndCP3 to match RunPlace, and for Ruki and
  /// Ruki1 one of the Riku checkpoints to match RunPlaceRiku. A value outside "1" to "3" leaves all
  /// three as they were.
  /// </summary>
  public GameObject RunEndCP1, RunEndCP2, RunEndCP3;
  public GameObject RikuRunEndCP1, RikuRunEndCP2, RikuRunEndCP3;
  /// <summary>
  /// Starting Drive or Ride, and each vehicle checkpoint reset, move this object back to the
  /// FirstPos, FirstRot and FirstScale stored on it.
  /// </summary>
  public WrongWayID WWI;

  /// <summary>
  /// Re-reads every selection from GameControl, fades out the balance bar, clears PM.PlayAgainDo,
  /// hides both bars and starts Mode again. Mode does its work 0.3 s later, so GameControl has to
  /// hold the new choices when this is called. Each call starts a new Mode coroutine and does not
  /// stop one already waiting, so two calls within 0.3 s apply the mode twice.
  /// </summary>
  public void Moder () {
    ModeSelected = GameControl.control.ModeSelected;
    RunPlace = GameControl.control.RunPlace;
    RunPlaceRiku = GameControl.control.RunPlaceRiku;
    CarMade = GameControl.control.CarMade;
    MotorMade = GameControl.control.MotorMade;
    DrivePlace = GameControl.control.DrivePlace;
		CharacterMade = GameControl.control.CharacterMade;
    // The fade-out is played only while layer 0 is in BalanceBarFadeIn, so a bar that is already
    // fading out or hidden is not sent through the fade-out clip again.
    if (RunBalanceBar.GetCurrentAnimatorStateInfo(0).IsName("BalanceBarFadeIn")) {
      RunBalanceBar.Play("BalanceBarFadeOut");
    }
    PM.PlayAgainDo = false;
    ItsukiBar.SetActive(false);
    MisakiBar.SetActive(false);
    StartCoroutine(Mode());
    // If the train is active it is hidden and its sound source is muted through volume 0. This
    // covers a replay that starts while a Riku run still has the train running.
    if (Train.activeInHierarchy) {
      Train.SetActive(false);
      TrainFx.volume = 0f;
    }
  }

  /// <summary>
  /// Turns off every camera, both bikes, the four cars and the six live characters at once, with no
  /// wait, and fades out the balance bar. Demo characters, spawn markers, end checkpoints and the
  /// train are left as they are.
  /// </summary>
  public void Deactivation () {
    DriveCamera.SetActive(false);
    RunCamera.SetActive(false);
    DemoCam.SetActive(false);
    MenuCamera.SetActive(false);
    MotorPaid.SetActive(false);
    Motor.SetActive(false);
    Car1.SetActive(false);
    Car2.SetActive(false);
    Car3.SetActive(false);
    Car4.SetActive(false);
    YoshikoDefault.SetActive(false);
    YoshikoHat.SetActive(false);
    YoshikoSchool.SetActive(false);
    YoshikoHeadphone.SetActive(false);
    Ruki.SetActive(false);
    Ruki1.SetActive(false);
    if (RunBalanceBar.GetCurrentAnimatorStateInfo(0).IsName("BalanceBarFadeIn")) {
      RunBalanceBar.Play("BalanceBarFadeOut");
    }
  }

  /// <summary>
  /// Applies ModeSelected. The four mode checks are separate ifs on different literals, so a given
  /// value matches at most one of them. The wait uses unscaled time, so it finishes even when
  /// Time.timeScale is 0.
  /// </summary>
  private IEnumerator Mode () {
    yield return new WaitForSecondsRealtime(0.3f);

    // The menu branch hides the live characters and vehicles before it shows the menu camera.
    // Unlike the play branches, it also turns the demo characters off and restores global audio.
    if (ModeSelected == "MainMenu") {
      if (RunBalanceBar.GetCurrentAnimatorStateInfo(0).IsName("BalanceBarFadeIn")) {
        RunBalanceBar.Play("BalanceBarFadeOut");
      }
      // Global audio state is reset here: AudioListener.pause is cleared and master volume is set
      // back to 1.
      AudioListener.pause = false;
      AudioListener.volume = 1f;
			DriveCamera.SetActive(false);
			RunCamera.SetActive(false);
      DemoCam.SetActive(false);
      Car1.SetActive(false);
      Car2.SetActive(false);
      Car3.SetActive(false);
      Car4.SetActive(false);
      Motor.SetActive(false);
      MotorPaid.SetActive(false);
			YoshikoDefault.SetActive(false);
			YoshikoSchool.SetActive(false);
			YoshikoHat.SetActive(false);
			YoshikoHeadphone.SetActive(false);
			Ruki.SetActive(false);
			Ruki1.SetActive(false);

      YoshikoDefaultDemo.gameObject.SetActive(false);
			YoshikoSchoolDemo.gameObject.SetActive(false);
			YoshikoHatDemo.gameObject.SetActive(false);
			YoshikoHeadphoneDemo.gameObject.SetActive(false);
			RukiDefaultDemo.gameObject.SetActive(false);
			Ruki1Demo.gameObject.SetActive(false);

      // Only whichever of the two menu objects, MMWide or MM, is active in the hierarchy gets
      // PMStore cleared. The same check guards CCUnlockerCheck further down.
      if (PM.MMWide.gameObject.activeInHierarchy) { PM.MMWide.PMStore = false; }
      if (PM.MM.gameObject.activeInHierarchy) { PM.MM.PMStore = false; }

      MenuCamera.SetActive(true);
      // Each drift score panel is sent to DriftScoreDown only if its animator is currently in
      // DriftScoreUp, so a panel that is already down is not replayed.
      if (PM.CarAirXpAC.GetCurrentAnimatorStateInfo(0).IsName("DriftScoreUp")) {
        PM.CarAirXpAC.Play("DriftScoreDown");
      }
      if (PM.CarXpAC.GetCurrentAnimatorStateInfo(0).IsName("DriftScoreUp")) {
        PM.CarXpAC.Play("DriftScoreDown");
      }

      // StartOver is consumed here. The tap-start clip plays on this menu entry, and later menu
      // entries skip it until something sets the flag again.
      if (StartOver) {
        MMAnim.Play("MainMenuCamHolderTapStart");
        StartOver = false;
      }

      // CCUnlockerCheck runs after the menu camera is on and any tap-start clip has begun, on the
      // active menu only.
      if (PM.MMWide.gameObject.activeInHierarchy) { PM.MMWide.CCUnlockerCheck(); }
      if (PM.MM.gameObject.activeInHierarchy) { PM.MM.CCUnlockerCheck(); }
		}

		// Run branch. It shows RunCamera, hides the vehicles and demo characters, and then sets up
		// one runner chosen by CharacterMade.
		if (ModeSelected == "Run") {
			DriveCamera.SetActive(false);
      DemoCam.SetActive(false);
      MenuCamera.SetActive(false);
			RunCamera.SetActive(true);
      Car1.SetActive(false);
      Car2.SetActive(false);
      Car3.SetActive(false);
      Car4.SetActive(false);
      Motor.SetActive(false);
      MotorPaid.SetActive(false);
			YoshikoDefaultDemo.gameObject.SetActive(false);
			YoshikoSchoolDemo.gameObject.SetActive(false);
			YoshikoHatDemo.gameObject.SetActive(false);
			YoshikoHeadphoneDemo.gameObject.SetActive(false);
			RukiDefaultDemo.gameObject.SetActive(false);
			Ruki1Demo.gameObject.SetActive(false);

      // The RunPlayed flag changes only from "No" to "Yes". Any other stored value is left
      // untouched. The RP, RPR and DP flags below follow the same pattern.
      if (GameControl.control.RunPlayed == "No") {
        GameControl.control.RunPlayed = "Yes";
      }

      // CharacterMade "1" is YoshikoDefault. The other five characters are turned off first, then
      // this one is activated and its controller's StartOver is called, and only after that is it
      // moved to a spawn point.
      if (CharacterMade == "1") {
        YoshikoBar.enabled = true;
        RikuBar.enabled = false;
        Ruki.SetActive(false);
				Ruki1.SetActive(false);
        YoshikoHeadphone.SetActive(false);
        YoshikoSchool.SetActive(false);
        YoshikoHat.SetActive(false);
        YoshikoDefault.SetActive(true);
				YDC.StartOver();
				// RunPlace chooses the spawn transform, the single active end checkpoint and the
				// progress flag. For example, RunPlace "2" puts the runner at RunPos2, enables
				// only RunEndCP2 and sets RP2 to "Yes" if it was "No". A value outside "1" to "3"
				// leaves the runner where it was.
				if (RunPlace == "1") {
					YoshikoDefault.transform.position = RunPos1.position;
					RunEndCP1.SetActive(true);
          RunEndCP2.SetActive(false);
          RunEndCP3.SetActive(false);
          if (GameControl.control.RP1 == "No") {
						GameControl.control.RP1 = "Yes";
					}
				}
				if (RunPlace == "2") {
					YoshikoDefault.transform.position = RunPos2.position;
          RunEndCP1.SetActive(false);
          RunEndCP2.SetActive(true);
          RunEndCP3.SetActive(false);
					if (GameControl.control.RP2 == "No") {
						GameControl.control.RP2 = "Yes";
					}
				}
				if (RunPlace == "3") {
					YoshikoDefault.transform.position = RunPos3.position;
          RunEndCP1.SetActive(false);
          RunEndCP2.SetActive(false);
          RunEndCP3.SetActive(true);
					if (GameControl.control.RP3 == "No") {
						GameControl.control.RP3 = "Yes";
					}
				}
				// The run camera is moved onto the runner's x and y while it keeps its own z, so
				// the view starts centred on the spawn at the same depth.
				RunCamera.transform.position = new Vector3(YoshikoDefault.transform.position.x,YoshikoDefault.transform.position.y,RunCamera.transform.position.z);
			}
			// CharacterMade "2" is YoshikoSchool, reset through YSC. It uses the same RunPlace
			// mapping as character "1".
			if (CharacterMade == "2") {
        YoshikoBar.enabled = true;
        RikuBar.enabled = false;
        Ruki.SetActive(false);
				Ruki1.SetActive(false);
        YoshikoHeadphone.SetActive(false);
        YoshikoHat.SetActive(false);
        YoshikoDefault.SetActive(false);
        YoshikoSchool.SetActive(true);
				YSC.StartOver();
				if (RunPlace == "1") {
					YoshikoSchool.transform.position = RunPos1.position;
          RunEndCP1.SetActive(true);
          RunEndCP2.SetActive(false);
          RunEndCP3.SetActive(false);
					if (GameControl.control.RP1 == "No") {
						GameControl.control.RP1 = "Yes";
					}
				}
				if (RunPlace == "2") {
					YoshikoSchool.transform.position = RunPos2.position;
          RunEndCP1.SetActive(false);
          RunEndCP2.SetActive(true);
          RunEndCP3.SetActive(false);
					if (GameControl.control.RP2 == "No") {
						GameControl.control.RP2 = "Yes";
					}
				}
				if (RunPlace == "3") {
					YoshikoSchool.transform.position = RunPos3.position;
          RunEndCP1.SetActive(false);
          RunEndCP2.SetActive(false);
          RunEndCP3.SetActive(true);
					if (GameControl.control.RP3 == "No") {
						GameControl.control.RP3 = "Yes";
					}
				}
				RunCamera.transform.position = new Vector3(YoshikoSchool.transform.position.x,YoshikoSchool.transform.position.y,RunCamera.transform.position.z);
			}
			// CharacterMade "3" is YoshikoHeadphone, reset through YPC, not the hat character.
			if (CharacterMade == "3") {
        YoshikoBar.enabled = true;
        RikuBar.enabled = false;
        Ruki.SetActive(false);
				Ruki1.SetActive(false);
        YoshikoSchool.SetActive(false);
        YoshikoHat.SetActive(false);
        YoshikoDefault.SetActive(false);
        YoshikoHeadphone.SetActive(true);
				YPC.StartOver();
				if (RunPlace == "1") {
					YoshikoHeadphone.transform.position = RunPos1.position;
          RunEndCP1.SetActive(true);
          RunEndCP2.SetActive(false);
          RunEndCP3.SetActive(false);
					if (GameControl.control.RP1 == "No") {
						GameControl.control.RP1 = "Yes";
					}
				}
				if (RunPlace == "2") {
					YoshikoHeadphone.transform.position = RunPos2.position;
          RunEndCP1.SetActive(false);
          RunEndCP2.SetActive(true);
          RunEndCP3.SetActive(false);
					if (GameControl.control.RP2 == "No") {
						GameControl.control.RP2 = "Yes";
					}
				}
				if (RunPlace == "3") {
					YoshikoHeadphone.transform.position = RunPos3.position;
          RunEndCP1.SetActive(false);
          RunEndCP2.SetActive(false);
          RunEndCP3.SetActive(true);
					if (GameControl.control.RP3 == "No") {
						GameControl.control.RP3 = "Yes";
					}
				}
				RunCamera.transform.position = new Vector3(YoshikoHeadphone.transform.position.x,YoshikoHeadphone.transform.position.y,RunCamera.transform.position.z);
			}
			// CharacterMade "4" is YoshikoHat, reset through YHC.
			if (CharacterMade == "4") {
        YoshikoBar.enabled = true;
        RikuBar.enabled = false;
        Ruki.SetActive(false);
				Ruki1.SetActive(false);
        YoshikoHeadphone.SetActive(false);
        YoshikoSchool.SetActive(false);
        YoshikoDefault.SetActive(false);
        YoshikoHat.SetActive(true);
				YHC.StartOver();
				if (RunPlace == "1") {
					YoshikoHat.transform.position = RunPos1.position;
          RunEndCP1.SetActive(true);
          RunEndCP2.SetActive(false);
          RunEndCP3.SetActive(false);
					if (GameControl.control.RP1 == "No") {
						GameControl.control.RP1 = "Yes";
					}
				}
				if (RunPlace == "2") {
					YoshikoHat.transform.position = RunPos2.position;
          RunEndCP1.SetActive(false);
          RunEndCP2.SetActive(true);
          RunEndCP3.SetActive(false);
					if (GameControl.control.RP2 == "No") {
						GameControl.control.RP2 = "Yes";
					}
				}
				if (RunPlace == "3") {
					YoshikoHat.transform.position = RunPos3.position;
          RunEndCP1.SetActive(false);
          RunEndCP2.SetActive(false);
          RunEndCP3.SetActive(true);
					if (GameControl.control.RP3 == "No") {
						GameControl.control.RP3 = "Yes";
					}
				}
				RunCamera.transform.position = new Vector3(YoshikoHat.transform.position.x,YoshikoHat.transform.position.y,RunCamera.transform.position.z);
			}
			// CharacterMade "5" is Ruki. From here on the Riku set is used: RikuBar, RunPlaceRiku,
			// RikuRunPos, RikuRunEndCP and the RPR flags instead of RP.
			if (CharacterMade == "5") {
        YoshikoBar.enabled = false;
        RikuBar.enabled = true;
        YoshikoHeadphone.SetActive(false);
        YoshikoSchool.SetActive(false);
        YoshikoDefault.SetActive(false);
        YoshikoHat.SetActive(false);
        Ruki.SetActive(true);
				Ruki1.SetActive(false);
				RDC.StartOver();
				// For example, RunPlaceRiku "3" puts Ruki at RikuRunPos3, enables only
				// RikuRunEndCP3 and sets RPR3 to "Yes" if it was "No".
				if (RunPlaceRiku == "1") {
					Ruki.transform.position = RikuRunPos1.position;
          RikuRunEndCP1.SetActive(true);
          RikuRunEndCP2.SetActive(false);
          RikuRunEndCP3.SetActive(false);
					if (GameControl.control.RPR1 == "No") {
						GameControl.control.RPR1 = "Yes";
					}
				}
				if (RunPlaceRiku == "2") {
					Ruki.transform.position = RikuRunPos2.position;
          RikuRunEndCP1.SetActive(false);
          RikuRunEndCP2.SetActive(true);
          RikuRunEndCP3.SetActive(false);
					if (GameControl.control.RPR2 == "No") {
						GameControl.control.RPR2 = "Yes";
					}
				}
				if (RunPlaceRiku == "3") {
					Ruki.transform.position = RikuRunPos3.position;
          RikuRunEndCP1.SetActive(false);
          RikuRunEndCP2.SetActive(false);
          RikuRunEndCP3.SetActive(true);
					if (GameControl.control.RPR3 == "No") {
						GameControl.control.RPR3 = "Yes";
					}
				}
				RunCamera.transform.position = new Vector3(Ruki.transform.position.x,Ruki.transform.position.y,RunCamera.transform.position.z);
			}
			// CharacterMade "6" is Ruki1. Set-up matches character "5", except that Ruki stays off
			// and R1C is reset.
			if (CharacterMade == "6") {
        YoshikoBar.enabled = false;
        RikuBar.enabled = true;
        YoshikoHeadphone.SetActive(false);
        YoshikoSchool.SetActive(false);
        YoshikoDefault.SetActive(false);
        YoshikoHat.SetActive(false);
        Ruki.SetActive(false);
				Ruki1.SetActive(true);
				R1C.StartOver();
				if (RunPlaceRiku == "1") {
					Ruki1.transform.position = RikuRunPos1.position;
          RikuRunEndCP1.SetActive(true);
          RikuRunEndCP2.SetActive(false);
          RikuRunEndCP3.SetActive(false);
					if (GameControl.control.RPR1 == "No") {
						GameControl.control.RPR1 = "Yes";
					}
				}
				if (RunPlaceRiku == "2") {
					Ruki1.transform.position = RikuRunPos2.position;
          RikuRunEndCP1.SetActive(false);
          RikuRunEndCP2.SetActive(true);
          RikuRunEndCP3.SetActive(false);
					if (GameControl.control.RPR2 == "No") {
						GameControl.control.RPR2 = "Yes";
					}
				}
				if (RunPlaceRiku == "3") {
					Ruki1.transform.position = RikuRunPos3.position;
          RikuRunEndCP1.SetActive(false);
          RikuRunEndCP2.SetActive(false);
          RikuRunEndCP3.SetActive(true);
					if (GameControl.control.RPR3 == "No") {
						GameControl.control.RPR3 = "Yes";
					}
				}
				RunCamera.transform.position = new Vector3(Ruki1.transform.position.x,Ruki1.transform.position.y,RunCamera.transform.position.z);
			}
      // Started by name, so StopCoroutine("WaitPlayTime") can cancel it. This runs even when
      // CharacterMade matched none of "1" to "6", which starts play time with no runner active.
      StartCoroutine("WaitPlayTime");
		}

		// Drive branch. It shows ItsukiBar and DriveCamera, hides the runners and both bikes, and
		// then sets up one car chosen by CarMade.
		if (ModeSelected == "Drive") {
      ItsukiBar.SetActive(true);

      // Set for the start-up period and cleared again by WaitPlayTime 0.5 s later.
      PM.StartAudioVolumeDo = true;
			YoshikoDefault.SetActive(false);
			YoshikoHat.SetActive(false);
			YoshikoSchool.SetActive(false);
			YoshikoHeadphone.SetActive(false);
			Ruki.SetActive(false);
			Ruki1.SetActive(false);
      Motor.SetActive(false);
      MotorPaid.SetActive(false);

      RunCamera.SetActive(false);
      DemoCam.SetActive(false);
      MenuCamera.SetActive(false);
			DriveCamera.SetActive(true);
      if (GameControl.control.DrivePlayed == "No") {
        GameControl.control.DrivePlayed = "Yes";
      }
      // CarMade "1". The other cars are turned off, the engine torque from GameControl is written
      // before Car1 is activated, shield and NPL are copied afterwards, and velocity and h are
      // cleared before the car is placed at a spawn.
      if (CarMade == "1") {
        Car2.SetActive(false);
        Car3.SetActive(false);
        Car4.SetActive(false);
        CarController1.m_FullTorqueOverAllWheels = GameControl.control.CarEnginePower;
				Car1.SetActive(true);
        CarUser1.ShieldLevel = GameControl.control.CarShieldLevel;
        CarUser1.NPL = GameControl.control.CarNPL;
        CarUser1.StartOver();
				CarC1.velocity = Vector3.zero;
        // This sets the car camera's move speed to 22. The Car4 branch and the Ride branch set the
        // same value.
        PM.CarCam.m_MoveSpeed = 22;
				CarUser1.h = 0f;
				// DrivePlace chooses the spawn marker. That marker is activated, the other five
				// are deactivated, and the car takes its position and rotation. For example,
				// DrivePlace "4" uses CarPosBridge and sets DP4. A value outside "1" to "6" leaves
				// the car where it was and the markers unchanged.
				if (DrivePlace == "1") {
					CarPosCity.gameObject.SetActive(true);
					CarC1.gameObject.transform.position = CarPosCity.position;
					CarC1.gameObject.transform.rotation = CarPosCity.rotation;
          CarPosRoad.gameObject.SetActive(false);
          CarPosParkingLot.gameObject.SetActive(false);
          CarPosBridge.gameObject.SetActive(false);
          CarPosWayBackEnd.gameObject.SetActive(false);
          CarPosWayBack.gameObject.SetActive(false);
					if (GameControl.control.DP1 == "No") {
						GameControl.control.DP1 = "Yes";
					}
				}
				if (DrivePlace == "2") {
					CarPosParkingLot.gameObject.SetActive(true);
					CarC1.gameObject.transform.position = CarPosParkingLot.position;
					CarC1.gameObject.transform.rotation = CarPosParkingLot.rotation;
          CarPosCity.gameObject.SetActive(false);
          CarPosRoad.gameObject.SetActive(false);
          CarPosBridge.gameObject.SetActive(false);
          CarPosWayBackEnd.gameObject.SetActive(false);
          CarPosWayBack.gameObject.SetActive(false);
					if (GameControl.control.DP2 == "No") {
						GameControl.control.DP2 = "Yes";
					}
				}
				if (DrivePlace == "3") {
					CarPosRoad.gameObject.SetActive(true);
					CarC1.gameObject.transform.position = CarPosRoad.position;
					CarC1.gameObject.transform.rotation = CarPosRoad.rotation;
          CarPosCity.gameObject.SetActive(false);
          CarPosParkingLot.gameObject.SetActive(false);
          CarPosBridge.gameObject.SetActive(false);
          CarPosWayBackEnd.gameObject.SetActive(false);
          CarPosWayBack.gameObject.SetActive(false);
					if (GameControl.control.DP3 == "No") {
						GameControl.control.DP3 = "Yes";
					}
				}
				if (DrivePlace == "4") {
					CarPosBridge.gameObject.SetActive(true);
					CarC1.gameObject.transform.position = CarPosBridge.position;
					CarC1.gameObject.transform.rotation = CarPosBridge.rotation;
          CarPosRoad.gameObject.SetActive(false);
          CarPosParkingLot.gameObject.SetActive(false);
          CarPosCity.gameObject.SetActive(false);
          CarPosWayBackEnd.gameObject.SetActive(false);
          CarPosWayBack.gameObject.SetActive(false);
					if (GameControl.control.DP4 == "No") {
						GameControl.control.DP4 = "Yes";
					}
				}
        if (DrivePlace == "5") {
          CarPosWayBack.gameObject.SetActive(true);
          CarC1.gameObject.transform.position = CarPosWayBack.position;
          CarC1.gameObject.transform.rotation = CarPosWayBack.rotation;
          CarPosWayBackEnd.gameObject.SetActive(false);
          CarPosRoad.gameObject.SetActive(false);
          CarPosParkingLot.gameObject.SetActive(false);
          CarPosCity.gameObject.SetActive(false);
          CarPosBridge.gameObject.SetActive(false);
          if (GameControl.control.DP5 == "No") {
            GameControl.control.DP5 = "Yes";
          }
        }
        if (DrivePlace == "6") {
          CarPosWayBackEnd.gameObject.SetActive(true);
          CarC1.gameObject.transform.position = CarPosWayBackEnd.position;
          CarC1.gameObject.transform.rotation = CarPosWayBackEnd.rotation;
          CarPosWayBack.gameObject.SetActive(false);
          CarPosRoad.gameObject.SetActive(false);
          CarPosParkingLot.gameObject.SetActive(false);
          CarPosCity.gameObject.SetActive(false);
          CarPosBridge.gameObject.SetActive(false);
          if (GameControl.control.DP6 == "No") {
            GameControl.control.DP6 = "Yes";
          }
        }
				// This adds a velocity change of 16000 along the car's local forward axis.
				// ForceMode.VelocityChange ignores mass, so every car gets the same launch from
				// zero velocity in its new facing. It runs even when DrivePlace matched no marker.
				CarC1.AddRelativeForce(0f,0f,16000,ForceMode.VelocityChange);
			}
			// CarMade "2" sets up Car2 in the same order as Car1, using the shared DrivePlace
			// markers and DP flags.
			if (CarMade == "2") {
        Car3.SetActive(false);
        Car1.SetActive(false);
        Car4.SetActive(false);
        CarController2.m_FullTorqueOverAllWheels = GameControl.control.CarEnginePower;
				Car2.SetActive(true);
        CarUser2.ShieldLevel = GameControl.control.CarShieldLevel;
        CarUser2.NPL = GameControl.control.CarNPL;
				CarUser2.StartOver();
				CarC2.velocity = Vector3.zero;
				CarUser2.h = 0f;
				if (DrivePlace == "1") {
					CarPosCity.gameObject.SetActive(true);
					CarC2.gameObject.transform.position = CarPosCity.position;
					CarC2.gameObject.transform.rotation = CarPosCity.rotation;
          CarPosRoad.gameObject.SetActive(false);
          CarPosParkingLot.gameObject.SetActive(false);
          CarPosBridge.gameObject.SetActive(false);
          CarPosWayBackEnd.gameObject.SetActive(false);
          CarPosWayBack.gameObject.SetActive(false);
					if (GameControl.control.DP1 == "No") {
						GameControl.control.DP1 = "Yes";
					}
				}
				if (DrivePlace == "2") {
					CarPosParkingLot.gameObject.SetActive(true);
					CarC2.gameObject.transform.position = CarPosParkingLot.position;
					CarC2.gameObject.transform.rotation = CarPosParkingLot.rotation;
          CarPosCity.gameObject.SetActive(false);
          CarPosRoad.gameObject.SetActive(false);
          CarPosBridge.gameObject.SetActive(false);
          CarPosWayBackEnd.gameObject.SetActive(false);
          CarPosWayBack.gameObject.SetActive(false);
					if (GameControl.control.DP2 == "No") {
						GameControl.control.DP2 = "Yes";
					}
				}
				if (DrivePlace == "3") {
					CarPosRoad.gameObject.SetActive(true);
					CarC2.gameObject.transform.position = CarPosRoad.position;
					CarC2.gameObject.transform.rotation = CarPosRoad.rotation;
          CarPosCity.gameObject.SetActive(false);
          CarPosParkingLot.gameObject.SetActive(false);
          CarPosBridge.gameObject.SetActive(false);
          CarPosWayBackEnd.gameObject.SetActive(false);
          CarPosWayBack.gameObject.SetActive(false);
					if (GameControl.control.DP3 == "No") {
						GameControl.control.DP3 = "Yes";
					}
				}
				if (DrivePlace == "4") {
					CarPosBridge.gameObject.SetActive(true);
					CarC2.gameObject.transform.position = CarPosBridge.position;
					CarC2.gameObject.transform.rotation = CarPosBridge.rotation;
          CarPosRoad.gameObject.SetActive(false);
          CarPosParkingLot.gameObject.SetActive(false);
          CarPosCity.gameObject.SetActive(false);
          CarPosWayBackEnd.gameObject.SetActive(false);
          CarPosWayBack.gameObject.SetActive(false);
					if (GameControl.control.DP4 == "No") {
						GameControl.control.DP4 = "Yes";
					}
				}
        if (DrivePlace == "5") {
          CarPosWayBack.gameObject.SetActive(true);
          CarC2.gameObject.transform.position = CarPosWayBack.position;
          CarC2.gameObject.transform.rotation = CarPosWayBack.rotation;
          CarPosWayBackEnd.gameObject.SetActive(false);
          CarPosRoad.gameObject.SetActive(false);
          CarPosParkingLot.gameObject.SetActive(false);
          CarPosCity.gameObject.SetActive(false);
          CarPosBridge.gameObject.SetActive(false);
          if (GameControl.control.DP5 == "No") {
            GameControl.control.DP5 = "Yes";
          }
        }
        if (DrivePlace == "6") {
          CarPosWayBackEnd.gameObject.SetActive(true);
          CarC2.gameObject.transform.position = CarPosWayBackEnd.position;
          CarC2.gameObject.transform.rotation = CarPosWayBackEnd.rotation;
          CarPosWayBack.gameObject.SetActive(false);
          CarPosRoad.gameObject.SetActive(false);
          CarPosParkingLot.gameObject.SetActive(false);
          CarPosCity.gameObject.SetActive(false);
          CarPosBridge.gameObject.SetActive(false);
          if (GameControl.control.DP6 == "No") {
            GameControl.control.DP6 = "Yes";
          }
        }
        CarC2.AddRelativeForce(0f,0f,16000,ForceMode.VelocityChange);
			}
			// CarMade "3" sets up Car3 the same way.
			if (CarMade == "3") {
        Car1.SetActive(false);
        Car2.SetActive(false);
        Car4.SetActive(false);
        CarController3.m_FullTorqueOverAllWheels = GameControl.control.CarEnginePower;
				Car3.SetActive(true);
        CarUser3.ShieldLevel = GameControl.control.CarShieldLevel;
        CarUser3.NPL = GameControl.control.CarNPL;
				CarUser3.StartOver();
				CarC3.velocity = Vector3.zero;
				CarUser3.h = 0f;
				if (DrivePlace == "1") {
					CarPosCity.gameObject.SetActive(true);
					CarC3.gameObject.transform.position = CarPosCity.position;
					CarC3.gameObject.transform.rotation = CarPosCity.rotation;
          CarPosRoad.gameObject.SetActive(false);
          CarPosParkingLot.gameObject.SetActive(false);
          CarPosBridge.gameObject.SetActive(false);
          CarPosWayBackEnd.gameObject.SetActive(false);
          CarPosWayBack.gameObject.SetActive(false);
					if (GameControl.control.DP1 == "No") {
						GameControl.control.DP1 = "Yes";
					}
				}
				if (DrivePlace == "2") {
					CarPosParkingLot.gameObject.SetActive(true);
					CarC3.gameObject.transform.position = CarPosParkingLot.position;
					CarC3.gameObject.transform.rotation = CarPosParkingLot.rotation;
          CarPosCity.gameObject.SetActive(false);
          CarPosRoad.gameObject.SetActive(false);
          CarPosBridge.gameObject.SetActive(false);
          CarPosWayBackEnd.gameObject.SetActive(false);
          CarPosWayBack.gameObject.SetActive(false);
					if (GameControl.control.DP2 == "No") {
						GameControl.control.DP2 = "Yes";
					}
				}
				if (DrivePlace == "3") {
					CarPosRoad.gameObject.SetActive(true);
					CarC3.gameObject.transform.position = CarPosRoad.position;
					CarC3.gameObject.transform.rotation = CarPosRoad.rotation;
          CarPosCity.gameObject.SetActive(false);
          CarPosParkingLot.gameObject.SetActive(false);
          CarPosBridge.gameObject.SetActive(false);
          CarPosWayBackEnd.gameObject.SetActive(false);
          CarPosWayBack.gameObject.SetActive(false);
					if (GameControl.control.DP3 == "No") {
						GameControl.control.DP3 = "Yes";
					}
				}
				if (DrivePlace == "4") {
					CarPosBridge.gameObject.SetActive(true);
					CarC3.gameObject.transform.position = CarPosBridge.position;
					CarC3.gameObject.transform.rotation = CarPosBridge.rotation;
          CarPosRoad.gameObject.SetActive(false);
          CarPosParkingLot.gameObject.SetActive(false);
          CarPosCity.gameObject.SetActive(false);
          CarPosWayBackEnd.gameObject.SetActive(false);
          CarPosWayBack.gameObject.SetActive(false);
					if (GameControl.control.DP4 == "No") {
						GameControl.control.DP4 = "Yes";
					}
				}
        if (DrivePlace == "5") {
          CarPosWayBack.gameObject.SetActive(true);
          CarC3.gameObject.transform.position = CarPosWayBack.position;
          CarC3.gameObject.transform.rotation = CarPosWayBack.rotation;
          CarPosWayBackEnd.gameObject.SetActive(false);
          CarPosRoad.gameObject.SetActive(false);
          CarPosParkingLot.gameObject.SetActive(false);
          CarPosCity.gameObject.SetActive(false);
          CarPosBridge.gameObject.SetActive(false);
          if (GameControl.control.DP5 == "No") {
            GameControl.control.DP5 = "Yes";
          }
        }
        if (DrivePlace == "6") {
          CarPosWayBackEnd.gameObject.SetActive(true);
          CarC3.gameObject.transform.position = CarPosWayBackEnd.position;
          CarC3.gameObject.transform.rotation = CarPosWayBackEnd.rotation;
          CarPosWayBack.gameObject.SetActive(false);
          CarPosRoad.gameObject.SetActive(false);
          CarPosParkingLot.gameObject.SetActive(false);
          CarPosCity.gameObject.SetActive(false);
          CarPosBridge.gameObject.SetActive(false);
          if (GameControl.control.DP6 == "No") {
            GameControl.control.DP6 = "Yes";
          }
        }
				CarC3.AddRelativeForce(0f,0f,16000,ForceMode.VelocityChange);
			}
			// CarMade "4" sets up Car4 the same way and also sets the camera move speed to 22.
			if (CarMade == "4") {
        Car2.SetActive(false);
        Car3.SetActive(false);
        Car1.SetActive(false);
        CarController4.m_FullTorqueOverAllWheels = GameControl.control.CarEnginePower;
        Car4.SetActive(true);
        CarUser4.ShieldLevel = GameControl.control.CarShieldLevel;
        CarUser4.NPL = GameControl.control.CarNPL;
        CarUser4.StartOver();
				CarC4.velocity = Vector3.zero;
        PM.CarCam.m_MoveSpeed = 22f;
				CarUser4.h = 0f;
				if (DrivePlace == "1") {
					CarPosCity.gameObject.SetActive(true);
					CarC4.gameObject.transform.position = CarPosCity.position;
					CarC4.gameObject.transform.rotation = CarPosCity.rotation;
          CarPosRoad.gameObject.SetActive(false);
          CarPosParkingLot.gameObject.SetActive(false);
          CarPosBridge.gameObject.SetActive(false);
          CarPosWayBackEnd.gameObject.SetActive(false);
          CarPosWayBack.gameObject.SetActive(false);
					if (GameControl.control.DP1 == "No") {
						GameControl.control.DP1 = "Yes";
					}
				}
				if (DrivePlace == "2") {
					CarPosParkingLot.gameObject.SetActive(true);
					CarC4.gameObject.transform.position = CarPosParkingLot.position;
					CarC4.gameObject.transform.rotation = CarPosParkingLot.rotation;
          CarPosCity.gameObject.SetActive(false);
          CarPosRoad.gameObject.SetActive(false);
          CarPosBridge.gameObject.SetActive(false);
          CarPosWayBackEnd.gameObject.SetActive(false);
          CarPosWayBack.gameObject.SetActive(false);
					if (GameControl.control.DP2 == "No") {
						GameControl.control.DP2 = "Yes";
					}
				}
				if (DrivePlace == "3") {
					CarPosRoad.gameObject.SetActive(true);
					CarC4.gameObject.transform.position = CarPosRoad.position;
					CarC4.gameObject.transform.rotation = CarPosRoad.rotation;
          CarPosCity.gameObject.SetActive(false);
          CarPosParkingLot.gameObject.SetActive(false);
          CarPosBridge.gameObject.SetActive(false);
          CarPosWayBackEnd.gameObject.SetActive(false);
          CarPosWayBack.gameObject.SetActive(false);
					if (GameControl.control.DP3 == "No") {
						GameControl.control.DP3 = "Yes";
					}
				}
				if (DrivePlace == "4") {
					CarPosBridge.gameObject.SetActive(true);
					CarC4.gameObject.transform.position = CarPosBridge.position;
					CarC4.gameObject.transform.rotation = CarPosBridge.rotation;
          CarPosRoad.gameObject.SetActive(false);
          CarPosParkingLot.gameObject.SetActive(false);
          CarPosCity.gameObject.SetActive(false);
          CarPosWayBackEnd.gameObject.SetActive(false);
          CarPosWayBack.gameObject.SetActive(false);
					if (GameControl.control.DP4 == "No") {
						GameControl.control.DP4 = "Yes";
					}
				}
        if (DrivePlace == "5") {
          CarPosWayBack.gameObject.SetActive(true);
          CarC4.gameObject.transform.position = CarPosWayBack.position;
          CarC4.gameObject.transform.rotation = CarPosWayBack.rotation;
          CarPosWayBackEnd.gameObject.SetActive(false);
          CarPosRoad.gameObject.SetActive(false);
          CarPosParkingLot.gameObject.SetActive(false);
          CarPosCity.gameObject.SetActive(false);
          CarPosBridge.gameObject.SetActive(false);
          if (GameControl.control.DP5 == "No") {
            GameControl.control.DP5 = "Yes";
          }
        }
        if (DrivePlace == "6") {
          CarPosWayBackEnd.gameObject.SetActive(true);
          CarC4.gameObject.transform.position = CarPosWayBackEnd.position;
          CarC4.gameObject.transform.rotation = CarPosWayBackEnd.rotation;
          CarPosWayBack.gameObject.SetActive(false);
          CarPosRoad.gameObject.SetActive(false);
          CarPosParkingLot.gameObject.SetActive(false);
          CarPosCity.gameObject.SetActive(false);
          CarPosBridge.gameObject.SetActive(false);
          if (GameControl.control.DP6 == "No") {
            GameControl.control.DP6 = "Yes";
          }
        }
				CarC4.AddRelativeForce(0f,0f,16000,ForceMode.VelocityChange);
			}
      // After the car is set up, WaitPlayTime is started and WWI is put back to its stored
      // transform. Both happen even if CarMade matched no car.
      StartCoroutine("WaitPlayTime");
      WWI.gameObject.transform.position = WWI.FirstPos;
      WWI.gameObject.transform.rotation = WWI.FirstRot;
      WWI.gameObject.transform.localScale = WWI.FirstScale;
		}

    // Ride branch. It mirrors Drive with MisakiBar, the two bikes and the Motor values from
    // GameControl, and it reuses the CarPos markers and DP flags, so a spawn counts toward the
    // same DP progress in either mode.
    if (ModeSelected == "Ride") {
      MisakiBar.SetActive(true);

      PM.StartAudioVolumeDo = true;
			YoshikoDefault.SetActive(false);
			YoshikoHat.SetActive(false);
			YoshikoSchool.SetActive(false);
			YoshikoHeadphone.SetActive(false);
			Ruki.SetActive(false);
			Ruki1.SetActive(false);
      Car1.SetActive(false);
      Car2.SetActive(false);
      Car3.SetActive(false);
      Car4.SetActive(false);

      RunCamera.SetActive(false);
      DemoCam.SetActive(false);
      MenuCamera.SetActive(false);
			DriveCamera.SetActive(true);
      PM.CarCam.m_MoveSpeed = 22;
      if (GameControl.control.RidePlayed == "No") {
        GameControl.control.RidePlayed = "Yes";
      }
      // MotorMade "1" is Motor. Torque is set before activation, shield and NPL after it, and
      // velocity and h are cleared before the spawn.
      if (MotorMade == "1") {
        MotorPaid.SetActive(false);
        MotorController.m_FullTorqueOverAllWheels = GameControl.control.MotorEnginePower;
				Motor.SetActive(true);
        MotorUser.ShieldLevel = GameControl.control.MotorShieldLevel;
        MotorUser.NPL = GameControl.control.MotorNPL;
        MotorUser.StartOver();
				MotorC.velocity = Vector3.zero;
				MotorUser.h = 0f;
				// The same DrivePlace mapping as the cars: for example, "1" uses CarPosCity and
				// sets DP1.
				if (DrivePlace == "1") {
					CarPosCity.gameObject.SetActive(true);
					MotorC.gameObject.transform.position = CarPosCity.position;
					MotorC.gameObject.transform.rotation = CarPosCity.rotation;
          CarPosRoad.gameObject.SetActive(false);
          CarPosParkingLot.gameObject.SetActive(false);
          CarPosBridge.gameObject.SetActive(false);
          CarPosWayBackEnd.gameObject.SetActive(false);
          CarPosWayBack.gameObject.SetActive(false);
					if (GameControl.control.DP1 == "No") {
						GameControl.control.DP1 = "Yes";
					}
				}
				if (DrivePlace == "2") {
					CarPosParkingLot.gameObject.SetActive(true);
					MotorC.gameObject.transform.position = CarPosParkingLot.position;
					MotorC.gameObject.transform.rotation = CarPosParkingLot.rotation;
          CarPosCity.gameObject.SetActive(false);
          CarPosRoad.gameObject.SetActive(false);
          CarPosBridge.gameObject.SetActive(false);
          CarPosWayBackEnd.gameObject.SetActive(false);
          CarPosWayBack.gameObject.SetActive(false);
					if (GameControl.control.DP2 == "No") {
						GameControl.control.DP2 = "Yes";
					}
				}
				if (DrivePlace == "3") {
					CarPosRoad.gameObject.SetActive(true);
					MotorC.gameObject.transform.position = CarPosRoad.position;
					MotorC.gameObject.transform.rotation = CarPosRoad.rotation;
          CarPosCity.gameObject.SetActive(false);
          CarPosParkingLot.gameObject.SetActive(false);
          CarPosBridge.gameObject.SetActive(false);
          CarPosWayBackEnd.gameObject.SetActive(false);
          CarPosWayBack.gameObject.SetActive(false);
					if (GameControl.control.DP3 == "No") {
						GameControl.control.DP3 = "Yes";
					}
				}
				if (DrivePlace == "4") {
					CarPosBridge.gameObject.SetActive(true);
					MotorC.gameObject.transform.position = CarPosBridge.position;
					MotorC.gameObject.transform.rotation = CarPosBridge.rotation;
          CarPosRoad.gameObject.SetActive(false);
          CarPosParkingLot.gameObject.SetActive(false);
          CarPosCity.gameObject.SetActive(false);
          CarPosWayBackEnd.gameObject.SetActive(false);
          CarPosWayBack.gameObject.SetActive(false);
					if (GameControl.control.DP4 == "No") {
						GameControl.control.DP4 = "Yes";
					}
				}
        if (DrivePlace == "5") {
          CarPosWayBack.gameObject.SetActive(true);
          MotorC.gameObject.transform.position = CarPosWayBack.position;
          MotorC.gameObject.transform.rotation = CarPosWayBack.rotation;
          CarPosWayBackEnd.gameObject.SetActive(false);
          CarPosRoad.gameObject.SetActive(false);
          CarPosParkingLot.gameObject.SetActive(false);
          CarPosCity.gameObject.SetActive(false);
          CarPosBridge.gameObject.SetActive(false);
          if (GameControl.control.DP5 == "No") {
            GameControl.control.DP5 = "Yes";
          }
        }
        if (DrivePlace == "6") {
          CarPosWayBackEnd.gameObject.SetActive(true);
          MotorC.gameObject.transform.position = CarPosWayBackEnd.position;
          MotorC.gameObject.transform.rotation = CarPosWayBackEnd.rotation;
          CarPosWayBack.gameObject.SetActive(false);
          CarPosRoad.gameObject.SetActive(false);
          CarPosParkingLot.gameObject.SetActive(false);
          CarPosCity.gameObject.SetActive(false);
          CarPosBridge.gameObject.SetActive(false);
          if (GameControl.control.DP6 == "No") {
            GameControl.control.DP6 = "Yes";
          }
        }
        // The bike gets the same 16000 forward velocity change as the cars.
        MotorC.AddRelativeForce(0f,0f,16000,ForceMode.VelocityChange);
			}
			// MotorMade "2" is MotorPaid, with the same steps and the same GameControl Motor
			// values as Motor.
			if (MotorMade == "2") {
        Motor.SetActive(false);
        MotorPaidController.m_FullTorqueOverAllWheels = GameControl.control.MotorEnginePower;
				MotorPaid.SetActive(true);
        MotorPaidUser.ShieldLevel = GameControl.control.MotorShieldLevel;
        MotorPaidUser.NPL = GameControl.control.MotorNPL;
				MotorPaidUser.StartOver();
				MotorPaidC.velocity = Vector3.zero;
				MotorPaidUser.h = 0f;
				if (DrivePlace == "1") {
					CarPosCity.gameObject.SetActive(true);
					MotorPaidC.gameObject.transform.position = CarPosCity.position;
					MotorPaidC.gameObject.transform.rotation = CarPosCity.rotation;
          CarPosRoad.gameObject.SetActive(false);
          CarPosParkingLot.gameObject.SetActive(false);
          CarPosBridge.gameObject.SetActive(false);
          CarPosWayBackEnd.gameObject.SetActive(false);
          CarPosWayBack.gameObject.SetActive(false);
					if (GameControl.control.DP1 == "No") {
						GameControl.control.DP1 = "Yes";
					}
				}
				if (DrivePlace == "2") {
					CarPosParkingLot.gameObject.SetActive(true);
					MotorPaidC.gameObject.transform.position = CarPosParkingLot.position;
					MotorPaidC.gameObject.transform.rotation = CarPosParkingLot.rotation;
          CarPosCity.gameObject.SetActive(false);
          CarPosRoad.gameObject.SetActive(false);
          CarPosBridge.gameObject.SetActive(false);
          CarPosWayBackEnd.gameObject.SetActive(false);
          CarPosWayBack.gameObject.SetActive(false);
					if (GameControl.control.DP2 == "No") {
						GameControl.control.DP2 = "Yes";
					}
				}
				if (DrivePlace == "3") {
					CarPosRoad.gameObject.SetActive(true);
					MotorPaidC.gameObject.transform.position = CarPosRoad.position;
					MotorPaidC.gameObject.transform.rotation = CarPosRoad.rotation;
          CarPosCity.gameObject.SetActive(false);
          CarPosParkingLot.gameObject.SetActive(false);
          CarPosBridge.gameObject.SetActive(false);
          CarPosWayBackEnd.gameObject.SetActive(false);
          CarPosWayBack.gameObject.SetActive(false);
					if (GameControl.control.DP3 == "No") {
						GameControl.control.DP3 = "Yes";
					}
				}
				if (DrivePlace == "4") {
					CarPosBridge.gameObject.SetActive(true);
					MotorPaidC.gameObject.transform.position = CarPosBridge.position;
					MotorPaidC.gameObject.transform.rotation = CarPosBridge.rotation;
          CarPosRoad.gameObject.SetActive(false);
          CarPosParkingLot.gameObject.SetActive(false);
          CarPosCity.gameObject.SetActive(false);
          CarPosWayBackEnd.gameObject.SetActive(false);
          CarPosWayBack.gameObject.SetActive(false);
					if (GameControl.control.DP4 == "No") {
						GameControl.control.DP4 = "Yes";
					}
				}
        if (DrivePlace == "5") {
          CarPosWayBack.gameObject.SetActive(true);
          MotorPaidC.gameObject.transform.position = CarPosWayBack.position;
          MotorPaidC.gameObject.transform.rotation = CarPosWayBack.rotation;
          CarPosWayBackEnd.gameObject.SetActive(false);
          CarPosRoad.gameObject.SetActive(false);
          CarPosParkingLot.gameObject.SetActive(false);
          CarPosCity.gameObject.SetActive(false);
          CarPosBridge.gameObject.SetActive(false);
          if (GameControl.control.DP5 == "No") {
            GameControl.control.DP5 = "Yes";
          }
        }
        if (DrivePlace == "6") {
          CarPosWayBackEnd.gameObject.SetActive(true);
          MotorPaidC.gameObject.transform.position = CarPosWayBackEnd.position;
          MotorPaidC.gameObject.transform.rotation = CarPosWayBackEnd.rotation;
          CarPosWayBack.gameObject.SetActive(false);
          CarPosRoad.gameObject.SetActive(false);
          CarPosParkingLot.gameObject.SetActive(false);
          CarPosCity.gameObject.SetActive(false);
          CarPosBridge.gameObject.SetActive(false);
          if (GameControl.control.DP6 == "No") {
            GameControl.control.DP6 = "Yes";
          }
        }
				MotorPaidC.AddRelativeForce(0f,0f,16000,ForceMode.VelocityChange);
			}
      // Same ending as Drive: play time is scheduled and WWI is reset, whether or not MotorMade
      // matched.
      StartCoroutine("WaitPlayTime");
      WWI.gameObject.transform.position = WWI.FirstPos;
      WWI.gameObject.transform.rotation = WWI.FirstRot;
      WWI.gameObject.transform.localScale = WWI.FirstScale;
		}
  }

	/// <summary>
	/// Waits 0.5 s of unscaled time, then clears StartAudioVolumeDo and sets PlayTime. Added to
	/// Mode's 0.3 s, play time starts about 0.8 s after Start or Moder.
	/// </summary>
	private IEnumerator WaitPlayTime() {
		yield return new WaitForSecondsRealtime(0.50f);
		PM.StartAudioVolumeDo = false;
		PM.PlayTime = true;
	}

  /// <summary>
  /// The train object and its sound. Moder, the Riku checkpoint resets and the Riku branches of
  /// EndRun hide it and mute it through volume 0.
  /// </summary>
  public GameObject Train;
  public AudioSource TrainFx;
  /// <summary>
  /// Moves the active player back to CarCheckPointPos for the current mode. Each object is checked
  /// separately, so every active one is moved, although Mode leaves only one active. Unlike Mode,
  /// nothing is activated or deactivated here, and the change happens with no wait.
  /// </summary>
  public void CheckPointSetter () {
    if (ModeSelected == "Run") {
      if (YoshikoDefault.activeInHierarchy) {
        YoshikoDefault.transform.position = CarCheckPointPos.position;
        // The run camera follows the runner to the checkpoint in x and y and keeps its z, as it
        // does at spawn.
        RunCamera.transform.position = new Vector3(YoshikoDefault.transform.position.x,YoshikoDefault.transform.position.y,RunCamera.transform.position.z);
      }
      if (YoshikoSchool.activeInHierarchy) {
        YoshikoSchool.transform.position = CarCheckPointPos.position;
        RunCamera.transform.position = new Vector3(YoshikoSchool.transform.position.x,YoshikoSchool.transform.position.y,RunCamera.transform.position.z);
      }
      if (YoshikoHat.activeInHierarchy) {
        YoshikoHat.transform.position = CarCheckPointPos.position;
        RunCamera.transform.position = new Vector3(YoshikoHat.transform.position.x,YoshikoHat.transform.position.y,RunCamera.transform.position.z);
      }
      if (YoshikoHeadphone.activeInHierarchy) {
        YoshikoHeadphone.transform.position = CarCheckPointPos.position;
        RunCamera.transform.position = new Vector3(YoshikoHeadphone.transform.position.x,YoshikoHeadphone.transform.position.y,RunCamera.transform.position.z);
      }
      if (Ruki.activeInHierarchy) {
        // Only the Ruki and Ruki1 resets hide the train and mute its sound. The Yoshiko resets
        // leave it running.
        if (Train.activeInHierarchy) {
          Train.SetActive(false);
          TrainFx.volume = 0f;
        }
        Ruki.transform.position = CarCheckPointPos.position;
        RunCamera.transform.position = new Vector3(Ruki.transform.position.x,Ruki.transform.position.y,RunCamera.transform.position.z);
      }
      if (Ruki1.activeInHierarchy) {
        if (Train.activeInHierarchy) {
          Train.SetActive(false);
          TrainFx.volume = 0f;
        }
        Ruki1.transform.position = CarCheckPointPos.position;
        RunCamera.transform.position = new Vector3(Ruki1.transform.position.x,Ruki1.transform.position.y,RunCamera.transform.position.z);
      }
    }
    if (ModeSelected == "Drive") {
      if (Car1.activeInHierarchy) {
        // The vehicle reset follows Mode's spawn sequence: zero velocity, clear h, copy position
        // and rotation, then the 16000 forward velocity change.
        CarC1.velocity = Vector3.zero;
        CarUser1.h = 0f;
        CarC1.gameObject.transform.position = CarCheckPointPos.position;
        CarC1.gameObject.transform.rotation = CarCheckPointPos.rotation;
        CarC1.AddRelativeForce(0f,0f,16000,ForceMode.VelocityChange);
      }
      if (Car2.activeInHierarchy) {
        CarC2.velocity = Vector3.zero;
        CarUser2.h = 0f;
        CarC2.gameObject.transform.position = CarCheckPointPos.position;
        CarC2.gameObject.transform.rotation = CarCheckPointPos.rotation;
        CarC2.AddRelativeForce(0f,0f,16000,ForceMode.VelocityChange);
      }
      if (Car3.activeInHierarchy) {
        CarC3.velocity = Vector3.zero;
        CarUser3.h = 0f;
        CarC3.gameObject.transform.position = CarCheckPointPos.position;
        CarC3.gameObject.transform.rotation = CarCheckPointPos.rotation;
        CarC3.AddRelativeForce(0f,0f,16000,ForceMode.VelocityChange);
      }
      if (Car4.activeInHierarchy) {
        CarC4.velocity = Vector3.zero;
        CarUser4.h = 0f;
        CarC4.gameObject.transform.position = CarCheckPointPos.position;
        CarC4.gameObject.transform.rotation = CarCheckPointPos.rotation;
        CarC4.AddRelativeForce(0f,0f,16000,ForceMode.VelocityChange);
      }
      // Run resets leave PlayTime alone. Drive and Ride set it straight away, without the
      // WaitPlayTime delay.
      PM.PlayTime = true;

      WWI.gameObject.transform.position = WWI.FirstPos;
      WWI.gameObject.transform.rotation = WWI.FirstRot;
      WWI.gameObject.transform.localScale = WWI.FirstScale;
    }

    if (ModeSelected == "Ride") {
      if (Motor.activeInHierarchy) {
        MotorC.velocity = Vector3.zero;
        MotorUser.h = 0f;
        MotorC.gameObject.transform.position = CarCheckPointPos.position;
        MotorC.gameObject.transform.rotation = CarCheckPointPos.rotation;
        MotorC.AddRelativeForce(0f,0f,16000,ForceMode.VelocityChange);
      }
      if (MotorPaid.activeInHierarchy) {
        MotorPaidC.velocity = Vector3.zero;
        MotorPaidUser.h = 0f;
        MotorPaidC.gameObject.transform.position = CarCheckPointPos.position;
        MotorPaidC.gameObject.transform.rotation = CarCheckPointPos.rotation;
        MotorPaidC.AddRelativeForce(0f,0f,16000,ForceMode.VelocityChange);
      }
      PM.PlayTime = true;

      // As in Drive, WWI goes back to its stored position, rotation and scale on each bike reset.
      WWI.gameObject.transform.position = WWI.FirstPos;
      WWI.gameObject.transform.rotation = WWI.FirstRot;
      WWI.gameObject.transform.localScale = WWI.FirstScale;
    }
  }

  /// <summary>
  /// Ends Drive or Ride play by switching DriveCamera for DemoCam. The bike end clips are chosen by
  /// checking activeInHierarchy before the vehicles are turned off below; reversing that order
  /// would make both checks fail, and no clip would play.
  /// </summary>
  public void EndCar () {
    DriveCamera.SetActive(false);
    DemoCam.SetActive(true);
    if (Motor.activeInHierarchy) {
      MotorBody.Play("MotorDemoCamEnd");
    }
    if (MotorPaid.activeInHierarchy) {
      MotorPaidBody.Play("MotorPaidDemoCamEnd");
    }
    // All four cars and both bikes are turned off whichever one was in use.
    Car1.SetActive(false);
    Car2.SetActive(false);
    Car3.SetActive(false);
    Car4.SetActive(false);
    Motor.SetActive(false);
    MotorPaid.SetActive(false);
  }

  public void EndRun () {
    RunCamera.SetActive(false);

    if (YoshikoDefault.activeInHierarchy) {
      YoshikoDefault.SetActive(false);
      YoshikoDefaultDemo.gameObject.SetActive(true);
      // Yoshiko clip names do not follow the place number: RunPlace "1" plays YoshikoRunEnd1, "2"
      // plays YoshikoRunEnd3 and "3" plays YoshikoRunEnd2. The Riku blocks below map "1" to "3"
      // directly to RikuRunEnd1 to RikuRunEnd3.
      if (GameControl.control.RunPlace == "1") {
        YoshikoDefaultDemo.Play("YoshikoRunEnd1");
      }
      if (GameControl.control.RunPlace == "2") {
        YoshikoDefaultDemo.Play("YoshikoRunEnd3");
      }
      if (GameControl.control.RunPlace == "3") {
        YoshikoDefaultDemo.Play("YoshikoRunEnd2");
      }
    }
    if (YoshikoSchool.activeInHierarchy) {
      YoshikoSchool.SetActive(false);
      YoshikoSchoolDemo.gameObject.SetActive(true);
      if (GameControl.control.RunPlace == "1") {
        YoshikoSchoolDemo.Play("YoshikoRunEnd1");
      }
      if (GameControl.control.RunPlace == "2") {
        YoshikoSchoolDemo.Play("YoshikoRunEnd3");
      }
      if (GameControl.control.RunPlace == "3") {
        YoshikoSchoolDemo.Play("YoshikoRunEnd2");
      }
    }
    if (YoshikoHat.activeInHierarchy) {
      YoshikoHat.SetActive(false);
      YoshikoHatDemo.gameObject.SetActive(true);
      if (GameControl.control.RunPlace == "1") {
        YoshikoHatDemo.Play("YoshikoRunEnd1");
      }
      if (GameControl.control.RunPlace == "2") {
        YoshikoHatDemo.Play("YoshikoRunEnd3");
      }
      if (GameControl.control.RunPlace == "3") {
        YoshikoHatDemo.Play("YoshikoRunEnd2");
      }
    }
    if (YoshikoHeadphone.activeInHierarchy) {
      YoshikoHeadphone.SetActive(false);
      YoshikoHeadphoneDemo.gameObject.SetActive(true);
      if (GameControl.control.RunPlace == "1") {
        YoshikoHeadphoneDemo.Play("YoshikoRunEnd1");
      }
      if (GameControl.control.RunPlace == "2") {
        YoshikoHeadphoneDemo.Play("YoshikoRunEnd3");
      }
      if (GameControl.control.RunPlace == "3") {
        YoshikoHeadphoneDemo.Play("YoshikoRunEnd2");
      }
    }
    // The Ruki ending uses RunPlaceRiku for its clip and then hides and mutes the train, as the
    // Ruki checkpoint reset does.
    if (Ruki.activeInHierarchy) {
      Ruki.SetActive(false);
      RukiDefaultDemo.gameObject.SetActive(true);
      if (GameControl.control.RunPlaceRiku == "1") {
        RukiDefaultDemo.Play("RikuRunEnd1");
      }
      if (GameControl.control.RunPlaceRiku == "2") {
        RukiDefaultDemo.Play("RikuRunEnd2");
      }
      if (GameControl.control.RunPlaceRiku == "3") {
        RukiDefaultDemo.Play("RikuRunEnd3");
      }
      if (Train.activeInHierarchy) {
      Train.SetActive(false);
      TrainFx.volume = 0f;
      }
    }
    if (Ruki1.activeInHierarchy) {
      Ruki1.SetActive(false);
      Ruki1Demo.gameObject.SetActive(true);
      if (GameControl.control.RunPlaceRiku == "1") {
        Ruki1Demo.Play("RikuRunEnd1");
      }
      if (GameControl.control.RunPlaceRiku == "2") {
        Ruki1Demo.Play("RikuRunEnd2");
      }
      if (GameControl.control.RunPlaceRiku == "3") {
        Ruki1Demo.Play("RikuRunEnd3");
      }
      if (Train.activeInHierarchy) {
      Train.SetActive(false);
      TrainFx.volume = 0f;
      }
    }
  }
}
