/*
 * When the player enters during PM.PlayTime, plays the pause menu's end-of-run state and starts
 * two named coroutines on the PauseMenu.
 */
using UnityEngine;

public class TriggerResetter : MonoBehaviour
{
    PauseMenu PM;

    Animator PManim;

    void Start()
    {
        PM = GameObject.Find("PauseMenu").GetComponent<PauseMenu>();
        PManim = PM.gameObject.GetComponent<Animator>();
    }
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            if(PM.PlayTime == true)
            {
                Restter();
            }
        }
    }

    /// <summary>
    /// Public, so it can also be called from other scripts; both coroutines are owned by PM and run
    /// on its object.
    /// </summary>
    public void Restter()
    {
        PManim.Play("PauseMenuDoneRunningEr");
        PM.StartCoroutine("WaitDoneDriveAccept");
        PM.StartCoroutine("WaitDoneCarDeactive");
    }
}
