/*
 * Trigger for the player's car whose flags choose its role: plain checkpoint, finish line or speed
 * zone, with WrongWay turning off every branch. A checkpoint copies its pose into the game
 * handler's respawn transform, the finish sets the pause menu's end state, and a speed zone
 * toggles SpeedControl on entry and exit. Start finds PauseMenu and GameManager by name, so both
 * must exist in the scene.
 */
using UnityEngine;

public class CheckPoints : MonoBehaviour
{
    private PauseMenu PM;
    private GameHandler gameHandler;
    public bool StartPos;
    public bool End;
    public MainMenu MM;
    public MainMenu MMWide;
    public ParticleSystem CheckPointPS;
    public bool SpeedController;
    public bool WrongWay;
    public GameObject WWGo;

    void Start()
    {
        PM = GameObject.Find("PauseMenu").GetComponent<PauseMenu>();
        gameHandler = GameObject.Find("GameManager").GetComponent<GameHandler>();
    }

    private void OnTriggerEnter(Collider Col)
    {
        // Only a plain checkpoint gets here, because End, SpeedController and WrongWay each
        // exclude it; it is also skipped once DoneRunningMessage is set.
        if (Col.gameObject.tag == "Player" && !PM.DoneRunningMessage && !End && !SpeedController && !WrongWay)
        {
            gameHandler.CarCheckPointPos.position = this.gameObject.transform.position;
            gameHandler.CarCheckPointPos.rotation = this.gameObject.transform.rotation;

            if (WWGo != null)
            {
                WWGo.SetActive(true);
            }

            // The start position still records the respawn pose but plays no particles or flash.
            if (StartPos == false)
            {
                CheckPointPS.Play();
                PM.CPFlash.Play("ScreenFlash");
            }
        }
        
        // The finish counts only while PlayTime is true, and each menu gets EndDo only if it is
        // active in the hierarchy.
        if (Col.gameObject.tag == "Player" && !PM.DoneRunningMessage && End && !SpeedController && !WrongWay &&  PM.PlayTime == true)
        {
            PM.EndPointReached = true;
            PM.EndAudioVolumeDo = true;

            if (MMWide.gameObject.activeInHierarchy == true)
            {
                MMWide.EndDo = true;
            }

            if (MM.gameObject.activeInHierarchy == true)
            {
                MM.EndDo = true;
            }
        }

        // Unlike the other branches, this one ignores DoneRunningMessage.
        if (Col.gameObject.tag == "Player" && SpeedController && !WrongWay && PM.PlayTime == true)
        {
            PM.SpeedControl = true;
        }
    }

    private void OnTriggerExit(Collider Col)
    {
        if (Col.gameObject.tag == "Player" && SpeedController && !WrongWay && PM.PlayTime == true)
        {
            PM.SpeedControl = false;
        }
    }
}
