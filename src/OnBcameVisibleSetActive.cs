/*
 * Switches animation, particles and child objects on or off as this object's renderer enters or
 * leaves a camera's view, so props that are off screen stop animating. Public flags choose which
 * of the behaviours below apply. For BotCop and BotCopBlocker, Start reads the resolution setting
 * into Low, which selects the particle system instead of the Animation. Hiding a blocker or
 * crafter starts a delayed coroutine, and showing it again stops that coroutine by name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OnBcameVisibleSetActive : MonoBehaviour
{
    public Animation ParentAnim;
    public ParticleSystem PSIdle;
    public bool EnCell;
    public bool Nitro;
    public BoxCollider NitroBoxEN;
    public bool BotCop;
    public BotCopWheels botCopWheels;
    public bool BotCopBlocker;
    public GameObject ParentGO;
    public bool Crafter;
    bool Low;
    private void Start()
    {
        // Low is only assigned for the two bot flags, so other objects keep it false.
        if (BotCop || BotCopBlocker) { if (GameControl.control.ResSelected == "Low") Low = true; else Low = false; }
    }

    private void OnBecameVisible()
    {
        if (BotCop)
        {
            botCopWheels.enabled = true;
            ParentGO.SetActive(true);
            if (!Low)
            ParentAnim.enabled = true;
            if (Low)
            PSIdle.Play();
        }

        // Bot objects are left out here because their own blocks pick the Animation or the
        // particles from Low.
        if (ParentAnim != null && !BotCop && !BotCopBlocker)
            ParentAnim.enabled = true;

        // Particles only play when their object is active in the hierarchy, so a disabled effect
        // is not restarted.
        if (PSIdle != null && PSIdle.gameObject.activeInHierarchy && !BotCop && !BotCopBlocker)
        {
            PSIdle.Play();
        }

        if (EnCell)
        {
            // PlayQueued makes the idle clip start once the reverse clip has finished.
            ParentAnim.Play("EnergyBoomReverse");
            ParentAnim.PlayQueued("EnergyCellIdle");
        }
        if (Nitro)
        {
            NitroBoxEN.enabled = true;
            ParentAnim.Play("NitroBoomReverse");
            ParentAnim.PlayQueued("NitroIdle");
        }

        if(BotCopBlocker)
        {
            // Stopping by name works because the coroutine is started by the same string name when
            // the object becomes invisible.
            StopCoroutine("WaitBotCopBlocker");
            if (!Low)
                ParentAnim.enabled = true;
            if (Low)
                PSIdle.Play();

        }

        
        // Cancels a pending disable, so a crafter seen again within 1 second stays animated.
        if (Crafter)
            StopCoroutine("WaitCrafter");
    }


    private void OnBecameInvisible()
    {
        if (ParentAnim != null && !Crafter && !BotCop && !BotCopBlocker)
            ParentAnim.enabled = false;

        if (PSIdle != null && !BotCop && !BotCopBlocker)
        {
            PSIdle.Stop();
        }
        if (BotCop)
        {
            botCopWheels.enabled = false;
            ParentGO.SetActive(false);
            if (!Low)
                ParentAnim.enabled = false;
            if (Low)
                PSIdle.Stop();
        }

        // The coroutine is only started while the object is active, because Unity cannot start a
        // coroutine on an inactive object.
        if (BotCopBlocker && gameObject.activeInHierarchy)
        {
            StartCoroutine("WaitBotCopBlocker");
            if (!Low)
                ParentAnim.enabled = false;
            if (Low)
                PSIdle.Stop();
        }

        if (Crafter)
        {
            ParentAnim.Play("RunCrafterReverse");
            StartCoroutine("WaitCrafter");
        }
    }

    IEnumerator WaitBotCopBlocker()
    {
        // WaitForSecondsRealtime ignores Time.timeScale, so the 5 seconds also pass while the game
        // is paused.
        yield return new WaitForSecondsRealtime(5);
        ParentGO.SetActive(false);
    }
    IEnumerator WaitCrafter()
    {
        yield return new WaitForSecondsRealtime(1);
        ParentAnim.enabled = false;
    }
}
