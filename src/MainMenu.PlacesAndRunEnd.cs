/*
 * Decides which place the next car or run session starts at, and ends a session once its end point
 * is reached. CalculateDrivePos reads tutorial flags and the last place from the shared
 * GameControl.control object and writes the next place back to it. In car modes it also shows only
 * that place's checkpoint and platform objects. EndPointReached stops play through PM and starts
 * three real-time coroutines that finish in a fixed order: the end camera and game handler at 0.75
 * s, the GameControl sync at 1.5 s, and at 4 s a freeze of time and audio with the end menu music.
 * The rest are short delayed helpers and calls to the platform's Social UI.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using UnityEngine.SocialPlatforms;

public partial class MainMenu : MonoBehaviour, IStoreListener
{
    //PRODUCT ID
    public static string PRODUCT_VALUE_PACK = "valuepack";
    /// <summary>
    /// Product identifiers for the in-app store this class listens to through IStoreListener. They
    /// are public static fields, not constants, so any code can reassign them before they are read.
    /// </summary>
    public static string PRODUCT_12_GEMS = "gems12";
    public static string PRODUCT_8_GEMS = "gems8";
    public static string PRODUCT_680_COINS = "coins680";
    public static string PRODUCT_Lav_BUY = "lavendor";
    public static string PRODUCT_LarR8_BUY = "larer8";
    public static string PRODUCT_MOTOR2_BUY = "motor2";

    /// <summary>
    /// Advances the place stored in GameControl.control for the selected mode. The local
    /// Calculating flag lets at most one branch change the place per call. The checks run one after
    /// another on the same field, so without the flag a place just written would match a later
    /// check and move again. Example: DrivePlace "1" becomes "3", the later "3" check would turn it
    /// into "6", and the "6" check would then turn it into "5".
    /// </summary>
    public void CalculateDrivePos()
	{
        bool Calculating = true;
        // Drive and Ride share one place sequence and one set of checkpoint objects.
        if (GameControl.control.ModeSelected == "Drive" || GameControl.control.ModeSelected == "Ride")
        {
            // Any car tutorial not yet done sends the player back to place 1, with only the city
            // checkpoint and the forward platform shown. A flag holding a value other than "Yes"
            // or "No" fits neither this test nor the next, and then nothing is changed.
            if (GameControl.control.SteerTutorial == "No" || GameControl.control.SteerDriftTutorial == "No" || GameControl.control.DriftTutorial == "No")
            {
                GameControl.control.DrivePlace = "1";
                CityCP.SetActive(true);
                ParkingCP.SetActive(false);
                RoadCP.SetActive(false);
                BridgeCP.SetActive(false);
                WayBackCP.SetActive(false);
                WayBackEndCP.SetActive(false);
                ForwardPlatform.SetActive(true);
                BackWardPlatform.SetActive(false);

                Calculating = false;
            }
            // With all three tutorials done the places go round the cycle 1, 3, 6, 5, 4, 2 and
            // back to 1. The checks are written in a different order from the cycle, which is why
            // each one also tests Calculating. A DrivePlace outside "1" to "6" matches no check,
            // so nothing is changed or toggled.
            if (GameControl.control.SteerTutorial == "Yes" && GameControl.control.SteerDriftTutorial == "Yes" && GameControl.control.DriftTutorial == "Yes")
            {
                if (Calculating && GameControl.control.DrivePlace == "1")
                {
                    GameControl.control.DrivePlace = "3";
                    CityCP.SetActive(false);
                    ParkingCP.SetActive(false);
                    RoadCP.SetActive(true);
                    BridgeCP.SetActive(false);
                    WayBackCP.SetActive(false);
                    WayBackEndCP.SetActive(false);
                    ForwardPlatform.SetActive(true);
                    BackWardPlatform.SetActive(false);

                    Calculating = false;
                }
                 
                // Place 4 leads to 2, the parking checkpoint.
                if (Calculating && GameControl.control.DrivePlace == "4")
                {
                    GameControl.control.DrivePlace = "2";
                    CityCP.SetActive(false);
                    ParkingCP.SetActive(true);
                    RoadCP.SetActive(false);
                    BridgeCP.SetActive(false);
                    WayBackCP.SetActive(false);
                    WayBackEndCP.SetActive(false);
                    ForwardPlatform.SetActive(true);
                    BackWardPlatform.SetActive(false);

                    Calculating = false;
                }

                // Place 3 leads to 6, the way-back-end checkpoint.
                if (Calculating && GameControl.control.DrivePlace == "3")
                {
                    GameControl.control.DrivePlace = "6";
                    CityCP.SetActive(false);
                    ParkingCP.SetActive(false);
                    RoadCP.SetActive(false);
                    BridgeCP.SetActive(false);
                    WayBackCP.SetActive(false);
                    WayBackEndCP.SetActive(true);
                    ForwardPlatform.SetActive(true);
                    BackWardPlatform.SetActive(false);

                    Calculating = false;
                }

                if (Calculating && GameControl.control.DrivePlace == "2")
                {
                    GameControl.control.DrivePlace = "1";
                    CityCP.SetActive(true);
                    ParkingCP.SetActive(false);
                    RoadCP.SetActive(false);
                    WayBackCP.SetActive(false);
                    WayBackEndCP.SetActive(false);
                    BridgeCP.SetActive(false);
                    ForwardPlatform.SetActive(true);
                    BackWardPlatform.SetActive(false);

                    Calculating = false;
                }

                // Place 5 leads to 4, the bridge checkpoint.
                if (Calculating && GameControl.control.DrivePlace == "5")
                {
                    GameControl.control.DrivePlace = "4";
                    WayBackEndCP.SetActive(false);

                    CityCP.SetActive(false);
                    ParkingCP.SetActive(false);
                    RoadCP.SetActive(false);
                    BridgeCP.SetActive(true);
                    WayBackCP.SetActive(false);

                    ForwardPlatform.SetActive(true);
                    BackWardPlatform.SetActive(false);

                    Calculating = false;
                }

                // Place 6 leads to 5 with the way-back checkpoint. This is the only place that
                // shows the backward platform and hides the forward one.
                if (Calculating && GameControl.control.DrivePlace == "6")
                {
                    GameControl.control.DrivePlace = "5";
                    WayBackCP.SetActive(true);
                    CityCP.SetActive(false);
                    ParkingCP.SetActive(false);
                    RoadCP.SetActive(false);
                    BridgeCP.SetActive(false);
                    WayBackEndCP.SetActive(false);

                    ForwardPlatform.SetActive(false);
                    BackWardPlatform.SetActive(true);

                    Calculating = false;
                }

            }
        }

        // Run mode keeps its own place: RunPlace when RukiSelected is false and RunPlaceRiku when
        // it is true. The two cycles never move each other.
        if (GameControl.control.ModeSelected == "Run" && !RukiSelected)
        {
            // With all six run tutorials done, RunPlace cycles 1, 3, 2 and back to 1. Calculating
            // is still true here because the car branch runs only in Drive or Ride. A RunPlace
            // outside "1" to "3" matches no check and stays unchanged.
            if (GameControl.control.RightTutorial == "Yes" && GameControl.control.RightTutorial1 == "Yes" && GameControl.control.UpTutorial == "Yes" && GameControl.control.DownTutorial == "Yes"
                && GameControl.control.BalanceTutorial == "Yes" && GameControl.control.EBTutorial == "Yes")
            {

                if (Calculating == true && GameControl.control.RunPlace == "1")
                {
                    GameControl.control.RunPlace = "3";

                    Calculating = false;
                }
                if (Calculating == true && GameControl.control.RunPlace == "3")
                {
                    GameControl.control.RunPlace = "2";

                    Calculating = false;
                }

                if (Calculating == true && GameControl.control.RunPlace == "2")
                {
                    GameControl.control.RunPlace = "1";

                    Calculating = false;
                }
            }

            // Any run tutorial not yet done pins RunPlace to 1. This test and the one above cannot
            // both hold, so their order does not change the result.
            if (GameControl.control.RightTutorial == "No" || GameControl.control.RightTutorial1 == "No" || GameControl.control.UpTutorial == "No" || GameControl.control.DownTutorial == "No"
                || GameControl.control.BalanceTutorial == "No" || GameControl.control.EBTutorial == "No")
            {
                GameControl.control.RunPlace = "1";
                Calculating = false;
            }
        }

        // The same cycle for RunPlaceRiku, with the not-done test checked first.
        if (GameControl.control.ModeSelected == "Run" && RukiSelected && Calculating)
        {
            if (GameControl.control.RightTutorial == "No" || GameControl.control.RightTutorial1 == "No" || GameControl.control.UpTutorial == "No" || GameControl.control.DownTutorial == "No"
            || GameControl.control.BalanceTutorial == "No" || GameControl.control.EBTutorial == "No")
            {
                GameControl.control.RunPlaceRiku = "1";
                Calculating = false;
            }

            if (GameControl.control.RightTutorial == "Yes" && GameControl.control.RightTutorial1 == "Yes" && GameControl.control.UpTutorial == "Yes" && GameControl.control.DownTutorial == "Yes"
               && GameControl.control.BalanceTutorial == "Yes" && GameControl.control.EBTutorial == "Yes")
            {
                if (Calculating == true && GameControl.control.RunPlaceRiku == "1")
                {
                    GameControl.control.RunPlaceRiku = "3";

                    Calculating = false;
                }
                if (Calculating == true && GameControl.control.RunPlaceRiku == "3")
                {
                    GameControl.control.RunPlaceRiku = "2";

                    Calculating = false;
                }

                if (Calculating == true && GameControl.control.RunPlaceRiku == "2")
                {
                    GameControl.control.RunPlaceRiku = "1";

                    Calculating = false;
                }

                // A RunPlaceRiku outside "1" to "3" is set to "1" here rather than kept.
                if (Calculating == true && GameControl.control.RunPlaceRiku != "1" && GameControl.control.RunPlaceRiku != "2" && GameControl.control.RunPlaceRiku != "3")
                {
                    GameControl.control.RunPlaceRiku = "1";
                    Calculating = false;
                }
            }
        }
    }

    /// <summary>
    /// Ends the current session. Both branches stop the play timer, pause, work out the earned
    /// coins and play the end animations. They then start WaitEnd, WaitSync and WaitGCSync by name,
    /// so StopCoroutine can stop each one by that name.
    /// </summary>
    public void EndPointReached()//Car Mode
    {

        if (GameControl.control.ModeSelected == "Drive" || GameControl.control.ModeSelected == "Ride")
        {
            TCamAnim.Play("TCamCarEnd");
            PM.PlayTime = false;
            PM.IsPaused = true;
            PM.CalculateEarnedCoins();
            // Only the car branch enables the pause menu animator before playing its end clip. The
            // run branch plays the same clip without enabling it.
            PMAC.enabled = true;
            PMAC.Play("PauseMenuCarEnd");
            StartCoroutine("WaitEnd");
            StartCoroutine("WaitSync");
            StartCoroutine("WaitGCSync");

            // A drift score counter still in the DriftScoreUp state is switched to DriftScoreDown.
            // Counters in any other state are left alone.
            if (PM.CarAirXpAC.GetCurrentAnimatorStateInfo(0).IsName("DriftScoreUp"))
                PM.CarAirXpAC.Play("DriftScoreDown");

            if (PM.CarXpAC.GetCurrentAnimatorStateInfo(0).IsName("DriftScoreUp"))
                PM.CarXpAC.Play("DriftScoreDown");

            PM.Do = true;
            PM.EndAudioVolumeDo = true;
            PM.CarCam.m_MoveSpeed = 22f; // these fix a problem with the speed of the CAM when End Scene Is Reached
        }

        if (GameControl.control.ModeSelected == "Run")//run mode
        {
            TCamAnim.Play("TCamRunEnd");
            PM.PlayTime = false;
            PM.IsPaused = true;
            PM.CalculateEarnedCoins();
            PMAC.Play("PauseMenuCarEnd");
            StartCoroutine("WaitEnd");
            StartCoroutine("WaitSync");
            StartCoroutine("WaitGCSync");
            PM.Do = true;
            PM.EndAudioVolumeDo = true;
        }
    }

    /// <summary>
    /// Runs 0.75 s after the end point. Every wait in this class uses WaitForSecondsRealtime, so
    /// they still finish after WaitSync sets the time scale to 0. The end camera clip is chosen
    /// from the current DrivePlace. A place outside 1 to 6 plays no clip, but EndCar is still
    /// called.
    /// </summary>
    IEnumerator WaitEnd()
    {
        yield return new WaitForSecondsRealtime(0.75f);
        if (GameControl.control.ModeSelected == "Drive" || GameControl.control.ModeSelected == "Ride")//car mode
        {
            if (GameControl.control.DrivePlace == "1")
                DemoCam.Play("DemoCamCar1End");

            if (GameControl.control.DrivePlace == "2")
                DemoCam.Play("DemoCamCar2End");

            if (GameControl.control.DrivePlace == "3")
                DemoCam.Play("DemoCamCar3End");

            if (GameControl.control.DrivePlace == "4")
                DemoCam.Play("DemoCamCar4End");

            if (GameControl.control.DrivePlace == "5")
                DemoCam.Play("DemoCamCar5End");

            if (GameControl.control.DrivePlace == "6")
                DemoCam.Play("DemoCamCar6End");

            gameHandler.EndCar();
            // Sets the camera speed once more after EndCar, to the same value EndPointReached set.
            PM.CarCam.m_MoveSpeed = 22f;
        }
        if (GameControl.control.ModeSelected == "Run")//run mode
            gameHandler.EndRun();
    }

    /// <summary>
    /// Runs last, 4 s after the end point. It sets the time scale to 0, which halts scaled-time
    /// updates and any coroutine waiting in scaled time, and sets the global listener volume to 0.
    /// It then starts the end menu music and sets Do, the menu's input flag.
    /// </summary>
    IEnumerator WaitSync()
    {
        yield return new WaitForSecondsRealtime(4.0f);
        Time.timeScale = 0f;
        AudioListener.volume = 0.0f;
        PM.MenuMusicEnd.gameObject.SetActive(true);
        PM.MenuMusicEnd.Play();
        Do = true;
    }

    /// <summary>
    /// Runs 1.5 s after the end point, between the end camera step and the freeze, and asks
    /// GameControl to synchronize.
    /// </summary>
    IEnumerator WaitGCSync()
    {
        yield return new WaitForSecondsRealtime(1.5f);
        GameControl.control.Synchronization();
    }

    /// <summary>
    /// Gives the menu its input back after DoDelay, which is read when this starts, so it is set
    /// before each start. Real time, so it also ends while the time scale is 0.
    /// </summary>
    IEnumerator WaitDo()
    {
        yield return new WaitForSecondsRealtime(DoDelay);
        Do = true;
    }

    /// <summary>
    /// Disables RestartOptQ 2 s after starting, in real time.
    /// </summary>
    IEnumerator WaitQBack()
    {
        yield return new WaitForSecondsRealtime(2.00f);
        RestartOptQ.enabled = false;
    }

    /// <summary>
    /// Loads LoadingScene by name after 1.1 s of real time. The scene must be in the build settings
    /// for LoadScene to find it.
    /// </summary>
    IEnumerator WaitLoad()
    {
        yield return new WaitForSecondsRealtime(1.1f);
        SceneManager.LoadScene("LoadingScene");
    }

    /// <summary>
    /// Sets AchDrag after 1.5 s of real time.
    /// </summary>
    IEnumerator WaitAch()
    {
        yield return new WaitForSecondsRealtime(1.5f);
        AchDrag = true;
    }

    /// <summary>
    /// Opens the platform's achievements screen through Social with no sign-in check, unlike
    /// ShowLeaderboard.
    /// </summary>
    public static void ShowAchievements()
    {
        Social.ShowAchievementsUI();
    }

    /// <summary>
    /// Opens the leaderboard only when GameControl reports the user as authenticated; otherwise it
    /// does nothing.
    /// </summary>
    public static void ShowLeaderboard()
    {
        if (GameControl.control.Authenticated())
        {
            Social.ShowLeaderboardUI();
        }
    }

    /// <summary>
    /// The more-games page.
    /// </summary>
    void OpenURL()
    {
        Application.OpenURL("https://www.studio.example/more-games");
    }
}
