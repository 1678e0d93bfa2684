/*
 * A player-triggered zone that starts a configurable set of effects: Animation clips, an Animator
 * crossfade, object activation and deactivation, particle systems and a beam follower. With
 * RobotCall set, it instead summons one of two androids in turn. Awake caches the collider, the
 * PauseMenu and the optional androids. OnTriggerEnter picks which effects to run from
 * GameControl's mode and PauseMenu's DoAttackRun, and it starts the delayed effects as coroutines
 * by name. Enterned blocks further entries until the player exits or WaitBox clears it, and the
 * static First alternates the androids across every instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TriggerGetAnim : MonoBehaviour
{
    public string ColObject = string.Empty;
    public Animation GoToPlayAnim1;
    /// <summary>
    /// When true, WaitToPlayAnim1 crossfades over 0.2 seconds instead of cutting straight to the
    /// clip.
    /// </summary>
    public bool Anim1CrossFade;
    public string GoToPlayClip1 = string.Empty;
    /// <summary>
    /// Measured in scaled time, so a zero Time.timeScale holds the clip back.
    /// </summary>
    public float GoToPlayDelay1;

    public Animation GoToPlayAnim2;
    public bool Anim2CrossFade;
    public string GoToPlayClip2 = string.Empty;
    public float GoToPlayDelay2;

    public Animator GoAnimator;
    public string GoAnimatorClip = string.Empty;
    public float GoAnimatorDelay;

    BoxCollider Box;
    /// <summary>
    /// When true, entering disables the box so it cannot fire again; only the Run path schedules
    /// WaitBox, which re-enables it 5 seconds later.
    /// </summary>
    public bool LoseBox = true;

    public GameObject ToBeActive;
    public float ToBeActiveDelay;

    public GameObject ToBeActive1;
    public float ToBeActiveDelay1;

    public GameObject ToBeDeactive;
    public float ToBeDeactiveDelay;

    /// <summary>
    /// Plays clip 1 on entry with no delay, so GoToPlayAnim1 must be assigned when this is set.
    /// </summary>
    public bool imiAnim1;
    /// <summary>
    /// Makes the trigger summon androids and skip every other effect.
    /// </summary>
    public bool RobotCall;

    private AndroidOne AO;

    private AndroidOne AO1;

    /// <summary>
    /// Static, so it is shared by all instances: true means the next summon uses AO, false means
    /// AO1.
    /// </summary>
    public static bool First = true;

    public ParticleSystem PSToPlay;
    public ParticleSystem PSToPlay1;
    public ParticleSystem PSToPlay2;

    public LightFollower RedBeamFollower;
    /// <summary>
    /// True moves the follower into place and starts it following; false stops it and hides it 5
    /// seconds later.
    /// </summary>
    public bool Follow;
    public Transform RedBeamFollowerPos;

    /// <summary>
    /// Set after a non-RobotCall entry to block further entries; cleared by OnTriggerExit or
    /// WaitBox.
    /// </summary>
    bool Enterned;

    /// <summary>
    /// Set inside the first branch so that flipping First does not also fire the second branch in
    /// the same call.
    /// </summary>
    bool Called;
    bool RunAbsA;
    bool RunBoxesH;

    PauseMenu PM;

    private void Awake()
    {
        Box = GetComponent<BoxCollider>();
        // Requires an active object named PauseMenu with a PauseMenu component when Awake runs.
        PM = GameObject.Find("PauseMenu").GetComponent<PauseMenu>();

        // Both tagged androids must exist whenever RobotCall is set.
        if (RobotCall)
        {
            AO = GameObject.FindGameObjectWithTag("AndroidOne").GetComponent<AndroidOne>();
            AO1 = GameObject.FindGameObjectWithTag("AndroidTwo").GetComponent<AndroidOne>();
        }

        // The clip name is read only here, so changing GoToPlayClip1 later leaves these flags
        // unchanged.
        if (GoToPlayClip1 == "AbsA")
        {
            RunAbsA = true;
        }

        if (GoToPlayClip1 == "BoxesHolder")
        {
            RunBoxesH = true;
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if (Enterned == false)
        {
            if (col.gameObject.tag == "Player")
            {
                if (RobotCall)
                {
                    if (PM.DoAttackRun)
                    {
                        // The spawn height is 7 below the trigger: a trigger at y = 12 gives a
                        // YPos of 5.
                        float ypos, yposdif;
                        ypos = gameObject.transform.position.y;
                        yposdif = ypos - 7;
                        // With First true, AO is summoned and First becomes false; Called then
                        // skips the next block, so the next entry on any instance summons AO1 and
                        // flips First back.
                        if ((First == true) && (Called == false))
                        {
                            AO.YPos = yposdif;
                            AO.Instance();
                            Called = true;
                            First = false;
                        }

                        if ((First == false) && (Called == false))
                        {
                            AO1.YPos = yposdif;
                            AO1.Instance();
                            Called = true;
                            First = true;
                        }

                        // Reset so the next entry can summon again; RobotCall triggers never set
                        // Enterned, so every entry summons.
                        Called = false;
                    }
                }

                if (!RobotCall)
                {
                    if (RedBeamFollower != null)
                    {
                        if (Follow == true)
                        {
                            // Without an explicit RedBeamFollowerPos, the follower returns to its
                            // own BasePos.
                            if (RedBeamFollowerPos == null)
                            {
                                RedBeamFollower.gameObject.transform.position = RedBeamFollower.BasePos.position;
                            }

                            if (RedBeamFollowerPos != null)
                            {
                                RedBeamFollower.gameObject.transform.position = RedBeamFollowerPos.position;
                            }
                            RedBeamFollower.Follow = true;
                            RedBeamFollower.damping = 0.7f;
                        }
                    }

                    if (RedBeamFollower != null)
                    {
                        if (Follow == false)
                        {
                            RedBeamFollower.Follow = false;
                            // Coroutines here are started by name, so each string must match its
                            // method name exactly.
                            StartCoroutine("WaitFollowOff");
                        }
                    }

                    // Run mode acts only while PM.DoAttackRun is true, and it is the only path
                    // that schedules WaitBox.
                    if (GameControl.control.ModeSelected == "Run")
                    {
                        if (PM.DoAttackRun == true)
                        {
                            StartCoroutine("WaitBox");
                            if (ToBeActive != null)
                            {
                                StartCoroutine("WaitTBA");
                            }

                            if (ToBeActive1 != null)
                            {
                                StartCoroutine("WaitTBA1");
                            }
                            if (ToBeDeactive != null)
                            {
                                StartCoroutine("WaitTBDA");
                            }

                            if (LoseBox == true)
                            {
                                Box.enabled = false;
                            }

                            // Immediate and delayed playback exclude each other: imiAnim1 true
                            // plays now, false schedules WaitToPlayAnim1.
                            if (imiAnim1 == true)
                            {
                                GoToPlayAnim1.Play(GoToPlayClip1);
                            }

                            if (GoToPlayAnim1 != null)
                            {
                                if (imiAnim1 == false)
                                {
                                    StartCoroutine("WaitToPlayAnim1");
                                }
                            }

                            if (GoToPlayAnim2 != null)
                            {
                                StartCoroutine("WaitToPlayAnim2");
                            }

                            if (GoAnimator != null)
                            {
                                StartCoroutine("WaitGoAnimator");
                            }

                            if (PSToPlay != null)
                            {
                                PSToPlay.Play();
                            }

                            if (PSToPlay1 != null)
                            {
                                PSToPlay1.Play();
                            }

                            if (PSToPlay2 != null)
                            {
                                PSToPlay2.Play();
                            }
                        }
                    }

                    // Drive and Ride run the same effects without the DoAttackRun check and
                    // without WaitBox, so a disabled box is not restored on this path.
                    if ((GameControl.control.ModeSelected == "Drive") || (GameControl.control.ModeSelected == "Ride"))
                    {
                        if (ToBeActive != null)
                        {
                            StartCoroutine("WaitTBA");
                        }

                        if (ToBeActive1 != null)
                        {
                            StartCoroutine("WaitTBA1");
                        }
                        if (ToBeDeactive != null)
                        {
                            StartCoroutine("WaitTBDA");
                        }

                        if (LoseBox == true)
                        {
                            Box.enabled = false;
                        }

                        if (imiAnim1 == true)
                        {
                            GoToPlayAnim1.Play(GoToPlayClip1);
                        }

                        if (GoToPlayAnim1 != null)
                        {
                            if (imiAnim1 == false)
                            {
                                StartCoroutine("WaitToPlayAnim1");
                            }
                        }

                        if (GoToPlayAnim2 != null)
                        {
                            StartCoroutine("WaitToPlayAnim2");
                        }

                        if (GoAnimator != null)
                        {
                            StartCoroutine("WaitGoAnimator");
                        }

                        if (PSToPlay != null)
                        {
                            PSToPlay.Play();
                        }

                        if (PSToPlay1 != null)
                        {
                            PSToPlay1.Play();
                        }

                        if (PSToPlay2 != null)
                        {
                            PSToPlay2.Play();
                        }
                    }
                    // Set on every non-RobotCall entry, even when the mode matches neither branch.
                    Enterned = true;
                }
            }

        }
    }

    /// <summary>
    /// Re-arms the trigger when the player leaves.
    /// </summary>
    void OnTriggerExit(Collider col)
    {
        if (Enterned == true)
        {
            if (col.gameObject.tag == "Player")
            {
                Enterned = false;
            }
        }
    }

    /// <summary>
    /// Each wait uses scaled time, so it stalls while Time.timeScale is zero.
    /// </summary>
    IEnumerator WaitToPlayAnim1()
    {
        yield return new WaitForSeconds(GoToPlayDelay1);
        if (Anim1CrossFade == false)
        {
            GoToPlayAnim1.Play(GoToPlayClip1);
        }

        if (Anim1CrossFade == true)
        {
            // Animation.CrossFade blends over 0.2 seconds.
            GoToPlayAnim1.CrossFade(GoToPlayClip1, 0.2f);
        }
    }

    IEnumerator WaitToPlayAnim2()
    {
        yield return new WaitForSeconds(GoToPlayDelay2);
        if (Anim2CrossFade == false)
        {
            GoToPlayAnim2.Play(GoToPlayClip2);
        }

        if (Anim2CrossFade == true)
        {
            GoToPlayAnim2.CrossFade(GoToPlayClip2, 0.2f);
        }
    }

    IEnumerator WaitGoAnimator()
    {
        yield return new WaitForSeconds(GoAnimatorDelay);
        // Animator.CrossFade takes a normalised transition duration, so 0.2 is not a count of
        // seconds.
        GoAnimator.CrossFade(GoAnimatorClip, 0.2f);
    }

    IEnumerator WaitTBA()
    {
        yield return new WaitForSeconds(ToBeActiveDelay);
        ToBeActive.SetActive(true);
    }

    IEnumerator WaitTBA1()
    {
        yield return new WaitForSeconds(ToBeActiveDelay1);
        ToBeActive1.SetActive(true);
    }

    IEnumerator WaitTBDA()
    {
        yield return new WaitForSeconds(ToBeDeactiveDelay);
        ToBeDeactive.SetActive(false);
    }

    /// <summary>
    /// Hides the follower 5 seconds after it has been told to stop following.
    /// </summary>
    IEnumerator WaitFollowOff()
    {
        yield return new WaitForSeconds(5);
        RedBeamFollower.gameObject.SetActive(false);
    }

    /// <summary>
    /// Five seconds after a Run-mode entry, re-arms the trigger and restores the box, and for the
    /// BoxesHolder clip plays its reverse.
    /// </summary>
    IEnumerator WaitBox()
    {
        yield return new WaitForSeconds(5);
        Enterned = false;
        Box.enabled = true;
        if (RunBoxesH == true)
        {
            GoToPlayAnim1.Play("BoxesHolderReverse");
        }
    }

    /// <summary>
    /// Unity calls this when this object's renderer is no longer seen by any camera; for the AbsA
    /// clip it plays the reverse.
    /// </summary>
    private void OnBecameInvisible()
    {
        if (RunAbsA == true)
        {
            GoToPlayAnim1.Play("AbsAReverse");
        }
    }
}
