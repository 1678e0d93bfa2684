/*
 * A one-shot tutorial zone: entering it during play pauses the game and plays a hint on SwipeAC
 * for each tutorial flag set on this instance. Start caches the collider and the PauseMenu, then a
 * realtime coroutine deactivates the zone if GameControl marks any of its tutorials "Yes".
 * Entering disables the collider, so each instance fires at most once. Five kinds also keep a
 * static Done flag shared by all instances. Each pause sets a tutorial flag and IsPaused on
 * PauseMenu, lowers the listener volume and zeroes the time scale.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TriggerTutorial : MonoBehaviour
{
    BoxCollider Box;

    public bool UpTutorial;
    /// <summary>
    /// Static and shared by all instances, so once one Up zone fires, other Up zones skip their
    /// hint while this stays true.
    /// </summary>
    public static bool UpTutorialDone = false;

    public bool DownTutorial;
    public static bool DownTutorialDone = false;

    public bool RightTutorial;
    public static bool RightTutorialDone = false;

    public bool BalanceTutorial;
    public static bool BalanceTutorialDone = false;

    /// <summary>
    /// Steer, SteerDrift, Drift and EB have no static guard; only the disabled collider stops them
    /// repeating.
    /// </summary>
    public bool SteerTutorial;
    public bool SteerDriftTutorial;
    public bool DriftTutorial;

    public bool EBTutorial;

    public bool RightTutorial1;
    public static bool RightTutorial1Done = false;

    /// <summary>
    /// Enabled and played on entry, so it must be assigned whenever any tutorial flag is set.
    /// </summary>
    public Animator SwipeAC;

    PauseMenu PM;

    /// <summary>
    /// Optional object that is hidden on entry.
    /// </summary>
    public GameObject GoDeative;
    // Use this for initialization
    void Start()
    {
        // Requires a BoxCollider on this object and an active object named PauseMenu.
        Box = GetComponent<BoxCollider>();
        PM = GameObject.Find("PauseMenu").GetComponent<PauseMenu>();

        StartCoroutine(Starter());
    }

    IEnumerator Starter()
    {
        // A realtime wait, so the 2-second check still runs even if the time scale is already
        // zero.
        yield return new WaitForSecondsRealtime(2);
        // The checks are independent, so any flagged tutorial marked "Yes" deactivates the whole
        // zone, even if its other tutorials are not done.
        if (UpTutorial == true)
        {
            if (GameControl.control.UpTutorial == "Yes")
            {
                this.gameObject.SetActive(false);
            }
        }

        if (DownTutorial == true)
        {
            if (GameControl.control.DownTutorial == "Yes")
            {
                this.gameObject.SetActive(false);
            }
        }

        if (RightTutorial == true)
        {
            if (GameControl.control.RightTutorial == "Yes")
            {
                this.gameObject.SetActive(false);
            }
        }

        if (RightTutorial1 == true)
        {
            if (GameControl.control.RightTutorial1 == "Yes")
            {
                this.gameObject.SetActive(false);
            }
        }

        if (BalanceTutorial == true)
        {
            if (GameControl.control.BalanceTutorial == "Yes")
            {
                this.gameObject.SetActive(false);
            }
        }

        if(DriftTutorial == true)
        {
            if(GameControl.control.DriftTutorial == "Yes")
            {
                this.gameObject.SetActive(false);
            }
        }

        if (SteerTutorial == true)
        {
            if (GameControl.control.SteerTutorial == "Yes")
            {
                this.gameObject.SetActive(false);
            }
        }

        if (SteerDriftTutorial == true)
        {
            if (GameControl.control.SteerDriftTutorial == "Yes")
            {
                this.gameObject.SetActive(false);
            }
        }

        if (EBTutorial == true)
        {
            if (GameControl.control.EBTutorial == "Yes")
            {
                this.gameObject.SetActive(false);
            }
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            // Entries outside PlayTime do nothing and leave the collider on for a later pass.
            if(PM.PlayTime == true)
            {
                // Disabled first so this instance cannot fire again; it stays off even if no block
                // below runs.
                Box.enabled = false;
                if (GoDeative != null)
                {
                    GoDeative.SetActive(false);
                }

                // Every flagged block runs in order, and each one pauses again and calls Play on
                // the same Animator.
                if (EBTutorial == true)
                {
                    PM.EBTutorial = true;
                    PM.IsPaused = true;
                    AudioListener.volume = 0.05f;
                    // A zero time scale halts physics and scaled-time waits, while the listener
                    // volume drops to 5 percent.
                    Time.timeScale = 0;
                    // Enabled before Play, because a disabled Animator does not animate.
                    SwipeAC.enabled = true;
                    SwipeAC.Play("EBTutorial");
                }

                if (DriftTutorial == true)
                {
                    PM.DriftTutorial = true;
                    PM.IsPaused = true;
                    AudioListener.volume = 0.05f;
                    Time.timeScale = 0;
                    SwipeAC.enabled = true;
                    SwipeAC.Play("DriftT");
                }

                if (SteerDriftTutorial == true)
                {
                    // SteerDrift and Steer play the same SteerT state but set different PauseMenu
                    // flags.
                    PM.SteerDriftTutorial = true;
                    PM.IsPaused = true;
                    AudioListener.volume = 0.05f;
                    Time.timeScale = 0;
                    SwipeAC.enabled = true;
                    SwipeAC.Play("SteerT");
                }

                if (SteerTutorial == true)
                {
                    PM.SteerTutorial = true;
                    PM.IsPaused = true;
                    AudioListener.volume = 0.05f;
                    Time.timeScale = 0;
                    SwipeAC.enabled = true;
                    SwipeAC.Play("SteerT");
                }

                if (UpTutorial == true)
                {
                    // The Done flag is set together with the pause, so an Up zone entered later
                    // skips this block.
                    if (UpTutorialDone == false)
                    {
                        PM.UpTutorial = true;
                        UpTutorialDone = true;
                        PM.IsPaused = true;
                        AudioListener.volume = 0.05f;
                        Time.timeScale = 0;
                        SwipeAC.enabled = true;
                        SwipeAC.Play("SwipeUp");
                    }
                }

                if (DownTutorial == true)
                {
                    if (DownTutorialDone == false)
                    {
                        PM.DownTutorial = true;
                        DownTutorialDone = true;
                        PM.IsPaused = true;
                        AudioListener.volume = 0.05f;
                        Time.timeScale = 0;
                        SwipeAC.enabled = true;
                        SwipeAC.Play("SwipeDown");
                    }
                }

                if (RightTutorial == true)
                {
                    if (RightTutorialDone == false)
                    {
                        PM.RightTutorial = true;
                        RightTutorialDone = true;
                        PM.IsPaused = true;
                        AudioListener.volume = 0.05f;
                        Time.timeScale = 0;
                        SwipeAC.enabled = true;
                        SwipeAC.Play("SwipeRight");
                    }
                }

                if (RightTutorial1 == true)
                {
                    if (RightTutorial1Done == false)
                    {
                        PM.RightTutorial1 = true;
                        RightTutorial1Done = true;
                        PM.IsPaused = true;
                        AudioListener.volume = 0.05f;
                        Time.timeScale = 0;
                        SwipeAC.enabled = true;
                        SwipeAC.Play("SwipeRight");
                    }
                }

                if (BalanceTutorial == true)
                {
                    if (BalanceTutorialDone == false)
                    {
                        PM.BalanceTutorial = true;
                        BalanceTutorialDone = true;
                        PM.IsPaused = true;
                        AudioListener.volume = 0.05f;
                        Time.timeScale = 0;
                        SwipeAC.enabled = true;
                        SwipeAC.Play("BalanceT");
                    }
                }
            }
        }
    }
}
