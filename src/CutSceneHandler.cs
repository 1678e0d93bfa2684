/*
 * Runs a timed cutscene when a Player-tagged collider enters this object's trigger. On entry it
 * keeps the player's controller and Animator and starts one named coroutine per configured action.
 * Each coroutine waits its own delay, counted from that entry, and then shows or hides an object,
 * plays a clip, switches the player's PlatformTime, or advances a text or comic panel. Skip moves
 * the visible text along the chain at once and cancels the timer that would have made the same
 * swap later, and End shows the black screen. Coroutines are started by string so that Skip and
 * End can stop them by that name.
 */
using UnityEngine;
using System.Collections;

public class CutSceneHandler : MonoBehaviour {

    public string ColObject = "";
    /// <summary>
    /// When set, entry stops PlatformTime and schedules End after DelayBlackScreen.
    /// </summary>
    public bool Ending = true;
	public GameObject BlackScreen;
	public float DelayBlackScreen;

    public GameObject GoToActive;
    /// <summary>
    /// True shows GoToActive at entry with no wait; false waits DelayGoActive first.
    /// </summary>
    public bool InsActive;
    public float DelayGoActive;
    public GameObject GoToDeactive;
    public float DelayGoToDeactive;

    public GameObject Go1ToDeactive;
    public float DelayGo1ToDeactive;
    public GameObject Go1ToActive;
    public float DelayGo1Active;

    public Animation GoToPlay;
    /// <summary>
    /// Clip names passed to Animation.Play after DelayGoClip and DelayGo1Clip.
    /// </summary>
    public string GoClip = "";
    public float DelayGoClip;
    public Animation Go1ToPlay;
    public string Go1Clip = "";
    public float DelayGo1Clip;

    public GameObject FirstText;
    public float DelayFirstText;

    public GameObject SecondText;
    public float DelaySecondText;

    public GameObject ThirdText;
    public float DelayThirdText;

    public GameObject ForthText;
    public float DelayForthText;

    public GameObject FifthText;
    public float DelayFifthText;

    public GameObject SixthText;
    public float DelaySixthText;

    public GameObject SeventhText;
    public float DelaySeventhText;

    public GameObject FirstComic;
    public float DelayFirstComic;

    public GameObject SecondComic;
    public float DelaySecondComic;

    public GameObject ThirdComic;
    public float DelayThirdComic;

    public GameObject ForthComic;
    public float DelayForthComic;

    public GameObject FifthComic;
    public float DelayFifthComic;

    public GameObject SixthComic;
    public float DelaySixthComic;

    public GameObject SeventhComic;
    public float DelaySeventhComic;


    /// <summary>
    /// Taken in Start and used only by Skip, which turns the trigger off on its first step.
    /// </summary>
    private BoxCollider Box;

    public float DelayPlatformTimeFalse;
    /// <summary>
    /// When set, entry starts both WaitBringChanBack and WaitPlatformTimeFalse, so the final
    /// PlatformTime depends on which delay is longer. For example, with DelayPlatformTimeFalse 0.5
    /// and ChanDelayBack 2, it goes false at 0.5 s and back to true at 2 s, after a move to ChanPos
    /// if ChanSetPos is set.
    /// </summary>
    public bool BringChanBack;
    public bool ChanSetPos;
    public Vector3 ChanPos;
    public float ChanDelayBack;

    public bool SetPlatformTrue;
    public float PlatformTrueDelay;

    /// <summary>
    /// The Player-tagged runner that entered, and its Animator; both are taken on entry.
    /// </summary>
    private MyCharacterController Player;
    private Animator PlayerAC;
    /// <summary>
    /// When set, the player's Animator plays the state named ACAnim after DelayACAnim.
    /// </summary>
    public bool PlayerACPlay;
    public string ACAnim ="";
    public float DelayACAnim;

	void Start () {

        Box = GetComponent<BoxCollider>();
        
	}

    /// <summary>
    /// Advances one step per call. The tests run from the first text to the sixth, and the first
    /// match wins. When every text is assigned, calling this while the seventh text shows reaches
    /// End.
    /// </summary>
    public void Skip()
    {
        // Only the text that is showing moves on; when none has a next text, End turns on the black
        // screen.
        if(FirstText.activeInHierarchy && SecondText != null)
        {
            // Only this first step turns the trigger box off; a disabled collider raises no
            // trigger events, so re-entering cannot restart the sequence.
            Box.enabled = false;

            // The pending timer would later redo this same swap. If it fired after a further skip,
            // it would show SecondText again beside a later text, so it is stopped.
            StopCoroutine("WaitSecondText");

            FirstText.SetActive(false);
            SecondText.SetActive(true);

            if(FirstComic != null)
            {
                // The comic paired with the text being left is shown now instead of at its own
                // delay.
                StopCoroutine("WaitFirstComic");

                FirstComic.SetActive(true);
            }

        }

        else if (SecondText.activeInHierarchy && ThirdText != null)
        {
            StopCoroutine("WaitThirdText");

            SecondText.SetActive(false);
            ThirdText.SetActive(true);

            if(SecondComic != null)
            {
                StopCoroutine("WaitSecondComic");
                SecondComic.SetActive(true);
            }
        }

        else if (ThirdText.activeInHierarchy && ForthText != null)
        {
            StopCoroutine("WaitForthText");

            ThirdText.SetActive(false);
            ForthText.SetActive(true);

            if(ThirdComic != null)
            {
                StopCoroutine("WaitThirdComic");
                ThirdComic.SetActive(true);
            }
        }

        else if (ForthText.activeInHierarchy && FifthText != null)
        {
            StopCoroutine("WaitFifthText");

            ForthText.SetActive(false);
            FifthText.SetActive(true);

            if(ForthComic != null)
            {
                StopCoroutine("WaitForthComic");
                ForthComic.SetActive(true);
            }
        }

        else if (FifthText.activeInHierarchy && SixthText != null)
        {
            StopCoroutine("WaitSixthText");

            FifthText.SetActive(false);
            SixthText.SetActive(true);

            if(FifthComic != null)
            {
                StopCoroutine("WaitFifthComic");
                FifthComic.SetActive(true);
            }
        }

        else if (SixthText.activeInHierarchy && SeventhText != null)
        {
            StopCoroutine("WaitSeventhText");

            SixthText.SetActive(false);
            SeventhText.SetActive(true);

            if(SixthComic != null)
            {
                StopCoroutine("WaitSixthComic");
                SixthComic.SetActive(true);
            }
        }

        else
        {
            // End stops only WaitEnd; text and comic timers that are still pending keep running.
            End();
        }

    }

    /// <summary>
    /// Each entry by a Player-tagged collider starts a new set of timers, all measured from that
    /// moment.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            Player = col.gameObject.GetComponent<MyCharacterController>();
            PlayerAC = col.gameObject.GetComponent<Animator>();

            if (BringChanBack)
            {
                StartCoroutine("WaitBringChanBack");
                StartCoroutine("WaitPlatformTimeFalse");
            }

            if (PlayerACPlay)
            {
                StartCoroutine("WaitPlayerAC");
            }

            if (SetPlatformTrue)
            {
                StartCoroutine("WaitPlatformTrue");
            }

            if (Ending)
            {
                StartCoroutine("WaitPlatformTimeFalse");
                StartCoroutine("WaitEnd");
            }

            if (GoToActive != null && !InsActive)
            {
                StartCoroutine("WaitGoToActive");
            }

            if (GoToActive != null && InsActive)
            {
                GoToActive.SetActive(true);
            }

            if (Go1ToActive != null)
            {
                StartCoroutine("WaitGo1ToActive");
            }

            if(GoToDeactive != null)
            {
                StartCoroutine("WaitGoToDeactive");
            }

            if(Go1ToDeactive != null)
            {
                StartCoroutine("WaitGo1ToDeactive");
            }

            if(GoToPlay != null)
            {
                StartCoroutine("WaitGoToPlay");
            }

            if(Go1ToPlay != null)
            {
                StartCoroutine("WaitGo1ToPlay");
            }

            // Every text timer starts here at once, so text delays are absolute. With
            // DelayFirstText 0, DelaySecondText 4 and DelayThirdText 8, each text shows for 4 s.
            // The delays must rise along the chain, since each timer hides only the text just
            // before its own.
            if(FirstText != null)
            {
                StartCoroutine("WaitFirstText");
            }

            if(SecondText != null)
            {
                StartCoroutine("WaitSecondText");
            }

            if (ThirdText != null)
            {
                StartCoroutine("WaitThirdText");
            }


            if (ForthText != null)
            {
                StartCoroutine("WaitForthText");
            }

            if (FifthText != null)
            {
                StartCoroutine("WaitFifthText");
            }

            if (SixthText != null)
            {
                StartCoroutine("WaitSixthText");
            }

            if (SeventhText != null)
            {
                StartCoroutine("WaitSeventhText");
            }

            // Comics are only ever shown in this class; none is hidden again.
            if (FirstComic != null)
            {
                StartCoroutine("WaitFirstComic");
            }

            if (SecondComic != null)
            {
                StartCoroutine("WaitSecondComic");
            }

            if (ThirdComic != null)
            {
                StartCoroutine("WaitThirdComic");
            }

            if (ForthComic != null)
            {
                StartCoroutine("WaitForthComic");
            }

            if (FifthComic != null)
            {
                StartCoroutine("WaitFifthComic");
            }

            if (SixthComic != null)
            {
                StartCoroutine("WaitSixthComic");
            }

            if (SeventhComic != null)
            {
                StartCoroutine("WaitSeventhComic");
            }

        }
    }

    /// <summary>
    /// Does nothing when BlackScreen is empty. Otherwise, stopping WaitEnd keeps an ending reached
    /// through Skip from being followed by a second End when the timer expires.
    /// </summary>
    void End()
    {
		if (BlackScreen != null) {
			StopCoroutine("WaitEnd");
			BlackScreen.SetActive(true);
		}
    }

    /// <summary>
    /// Stops the runner's platform time, for BringChanBack and Ending.
    /// </summary>
    IEnumerator WaitPlatformTimeFalse()
    {
        yield return new WaitForSeconds(DelayPlatformTimeFalse);
        Player.PlatformTime = false;
    }

    /// <summary>
    /// Moves the player only when ChanSetPos is set; PlatformTime is turned back on either way.
    /// </summary>
    IEnumerator WaitBringChanBack()
    {
        yield return new WaitForSeconds(ChanDelayBack);
        if (ChanSetPos)
        {
            Player.transform.position = ChanPos;
        }
        Player.PlatformTime = true;
    }

    IEnumerator WaitGoToActive()
    {
        yield return new WaitForSeconds(DelayGoActive);
        GoToActive.SetActive(true);
    }

    IEnumerator WaitGo1ToActive()
    {
        yield return new WaitForSeconds(DelayGo1Active);
        Go1ToActive.SetActive(true);
    }

    IEnumerator WaitGoToDeactive()
    {
        yield return new WaitForSeconds(DelayGoToDeactive);
        GoToDeactive.SetActive(false);
    }

    IEnumerator WaitGo1ToDeactive()
    {
        yield return new WaitForSeconds(DelayGo1ToDeactive);
        Go1ToDeactive.SetActive(false);
    }

    IEnumerator WaitGoToPlay()
    {
        yield return new WaitForSeconds(DelayGoClip);
        GoToPlay.Play(GoClip);
    }

    IEnumerator WaitGo1ToPlay()
    {
        yield return new WaitForSeconds(DelayGo1Clip);
        Go1ToPlay.Play(Go1Clip);
    }

    IEnumerator WaitFirstText()
    {
        yield return new WaitForSeconds(DelayFirstText);
        FirstText.SetActive(true);
    }

    IEnumerator WaitSecondText()
    {
        // Skip stops this timer by name when it makes the same swap early.
        yield return new WaitForSeconds(DelaySecondText);
        FirstText.SetActive(false);
        SecondText.SetActive(true);
    }

    IEnumerator WaitThirdText()
    {
        yield return new WaitForSeconds(DelayThirdText);
        SecondText.SetActive(false);
        ThirdText.SetActive(true);
    }

    IEnumerator WaitForthText()
    {
        yield return new WaitForSeconds(DelayForthText);
        ThirdText.SetActive(false);
        ForthText.SetActive(true);
    }

    IEnumerator WaitFifthText()
    {
        yield return new WaitForSeconds(DelayFifthText);
        ForthText.SetActive(false);
        FifthText.SetActive(true);
    }

    IEnumerator WaitSixthText()
    {
        yield return new WaitForSeconds(DelaySixthText);
        FifthText.SetActive(false);
        SixthText.SetActive(true);
    }

    IEnumerator WaitSeventhText()
    {
        yield return new WaitForSeconds(DelaySeventhText);
        SixthText.SetActive(false);
        SeventhText.SetActive(true);
    }

    IEnumerator WaitFirstComic()
    {
        yield return new WaitForSeconds(DelayFirstComic);
        FirstComic.SetActive(true);
    }

    IEnumerator WaitSecondComic()
    {
        yield return new WaitForSeconds(DelaySecondComic);
        SecondComic.SetActive(true);
    }

    IEnumerator WaitThirdComic()
    {
        yield return new WaitForSeconds(DelayThirdComic);
        ThirdComic.SetActive(true);
    }

    IEnumerator WaitForthComic()
    {
        yield return new WaitForSeconds(DelayForthComic);
        ForthComic.SetActive(true);
    }

    IEnumerator WaitFifthComic()
    {
        yield return new WaitForSeconds(DelayFifthComic);
        FifthComic.SetActive(true);
    }

    IEnumerator WaitSixthComic()
    {
        yield return new WaitForSeconds(DelaySixthComic);
        SixthComic.SetActive(true);
    }

    IEnumerator WaitSeventhComic()
    {
        yield return new WaitForSeconds(DelaySeventhComic);
        SeventhComic.SetActive(true);
    }

    /// <summary>
    /// Started only when Ending is set.
    /// </summary>
    IEnumerator WaitEnd()
    {
        yield return new WaitForSeconds(DelayBlackScreen);
        End();
    }

    /// <summary>
    /// Runs alongside any WaitPlatformTimeFalse, so whichever delay is longer decides the final
    /// value of PlatformTime.
    /// </summary>
    IEnumerator WaitPlatformTrue()
    {
        yield return new WaitForSeconds(PlatformTrueDelay);
        Player.PlatformTime = true;
    }

    /// <summary>
    /// PlayerAC comes from the latest Player entry; Play is given the state name in ACAnim.
    /// </summary>
    IEnumerator WaitPlayerAC()
    {
        yield return new WaitForSeconds(DelayACAnim);
        PlayerAC.Play(ACAnim);
    }
}
