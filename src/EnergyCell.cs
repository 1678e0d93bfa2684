/*
 * Trigger pickup or hazard whose behaviour comes from four inspector flags: Energy, Battery, Nitro
 * and EDBullet. On player contact, energy and battery cells disable their box, play a burst, the
 * parent animation and a sound. A battery also increments GameControl.control.DroneCounter, shows
 * the new value and displays CirShape for one second. Nitro only disables its box and plays the
 * parent animation. EDBullet items explode on the player and, when hit by the Sword object, set
 * PM.BombHit and call AO.Hit(); they re-arm when rendered again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EnergyCell : MonoBehaviour {

    public bool Energy = true;
    public bool Battery;
    public bool EDBullet;
    public bool Nitro;

    BoxCollider Box;
    SphereCollider CirCol;
    Animator anim;
    public Animation ParentAnim;
    public ParticleSystem PSIdle;
    public ParticleSystem Boom;
    public string BoomAnim = "EnergyBoom";
    AudioSource ThisAudio;
    Animation DroneCounterAnim;
    public TextMesh DroneCounter;
    bool NumberDone;
    public GameObject CirShape;
    AndroidOne AO;
    PauseMenu PM;

    private void Awake()
    {
        if (DroneCounter != null && Battery == true)
        {
            DroneCounterAnim = DroneCounter.gameObject.GetComponent<Animation>();
        }

        // Components are fetched according to the inspector flags: the sphere collider only when
        // Energy, Battery and Nitro are all false, the box for any of the three, and the audio
        // source for all but Nitro.
        if (Energy == false && Battery == false && Nitro == false)
        {
            CirCol = GetComponent<SphereCollider>();
        }

        if ( Energy == true || Battery == true || Nitro == true)
        {
            Box = GetComponent<BoxCollider>();
            if (Nitro == false)
            {
                ThisAudio = GetComponent<AudioSource>();
            }
        }

      
    }

    private void Start()
    {
        AO = GameObject.FindGameObjectWithTag("AndroidOne").GetComponent<AndroidOne>();
        PM = GameObject.Find("PauseMenu").GetComponent<PauseMenu>();
    }

    void OnTriggerEnter(Collider col)
    {
        // Covers energy and battery cells; ThisAudio.Play is reached here, and ThisAudio is only
        // fetched when Energy or Battery is set.
        if (col.gameObject.tag == "Player" && EDBullet == false && Nitro == false)
        {
          
            if (Battery == true)
            {
                NumberDone = true;
            }
            if (Energy == true || Battery == true)
            {
                Box.enabled = false;
            }
            if (Battery == true)
            {
                // DroneCounter is shared game state, so each battery pickup raises the global
                // count by one.
                GameControl.control.DroneCounter += 1;
                if (NumberDone == true )
                {
                    DroneCounter.text = GameControl.control.DroneCounter.ToString();
                    DroneCounterAnim.Play("NumberChange");
                    CirShape.SetActive(true);
                    // Started by name; the coroutine hides CirShape again after one second.
                    StartCoroutine("WaitCirShape");
                }
            }

            PSIdle.Stop();
            Boom.Play();
            ParentAnim.Play(BoomAnim);
            ThisAudio.Play();
           
        }

        if (col.gameObject.tag == "Player" && Nitro == true )
        {
            Box.enabled = false;
            PSIdle.Stop();
            ParentAnim.Play(BoomAnim);
        }

        if (col.gameObject.tag == "Player" && EDBullet == true )
        {
            PSIdle.Stop();
            Boom.Play();
            ParentAnim.Play(BoomAnim);
            CirCol.enabled = false;
        }

        // Matches by object name rather than tag, so only an object named exactly Sword triggers
        // the bomb hit.
        if (col.gameObject.name == "Sword" && EDBullet == true )
        {
            PM.BombHit = true;
            PSIdle.Stop();
            Boom.Play();
            ParentAnim.Play(BoomAnim);
            CirCol.enabled = false;
            AO.Hit();
        }
    }

    IEnumerator WaitCirShape () {
        yield return new WaitForSeconds(1f);
        CirShape.SetActive(false);
    }

    /// <summary>
    /// Re-arms a bomb each time it becomes visible to a camera: it re-enables the collider, plays
    /// BombReverse and queues BombIdle after it.
    /// </summary>
    void OnBecameVisible()
    {
        if (EDBullet == true )
        {
            if (ParentAnim != null)
            {
                ParentAnim.enabled = true;
            }
            if (PSIdle != null)
            {
                PSIdle.Play();
            }
            CirCol.enabled = true;
            ParentAnim.Play("BombReverse");
            ParentAnim.PlayQueued("BombIdle");
        }
    }
}
