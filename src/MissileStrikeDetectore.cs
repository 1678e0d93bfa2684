/*
 * Trigger zone that arms or fires a shared MissileStrike when the player passes through. Zones
 * with DoShoot false arm it: they set MSObj's missile flags from Trigger1 to Trigger4, show one of
 * three shooting objects chosen by car speed, and start a 6 s timer that resets everything through
 * MSObj.WaitBack. Zones with DoShoot true fire it with MSObj.Shoot and shake the camera after a
 * delay. MissileShooter picks between two modes: in the red-beam mode arming sets MSObj.Detected,
 * and in the other mode firing sets it. Several zones can share one MSObj, so its flags and
 * Detected are the state that links them.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Purchasing;

public class MissileStrikeDetectore : MonoBehaviour
{
    public bool MissileShooter = true;

    public MissileStrike MSObj;
    public bool Trigger1;
    public bool Trigger2;
    public bool Trigger3;
    public bool Trigger4;
    public GameObject TargetID;
    public bool DoShoot;
    public GameObject TriggerShoot1;
    public GameObject TriggerShoot2;
    public GameObject TriggerShoot3;
    /// <summary>
    /// Delay before the camera shake, fixed in Start: 0.7 s in shooter mode, 0.15 s otherwise.
    /// </summary>
    float DelayCamAnim;
    PauseMenu PM;
    /// <summary>
    /// False from arming until Resset runs. Together with ArmedAt it lets CheckResset find a trap
    /// that was armed but never reset.
    /// </summary>
    bool RessetDone = true;
    float ArmedAt;

    void Start()
    {
        // GameObject.Find returns null when no object named PauseMenu exists, and the GetComponent
        // call then throws. That object must therefore be in the scene when this starts.
        PM = GameObject.Find("PauseMenu").GetComponent<PauseMenu>();
        if (MissileShooter)
        {
            DelayCamAnim = 0.7f;
        }
        if (!MissileShooter)
        {
            DelayCamAnim = 0.15f;
        }
        if (!DoShoot)
        {

            // Arming zones only. This is a fallback reset, first after 30 s and then every 90 s,
            // for a trap armed more than 6 s ago that the 6 s reset has not set RessetDone.
            InvokeRepeating("CheckResset", 30.0f, 90.0f);
        }

    }

    void OnTriggerEnter(Collider Col)
    {
        // Shooter arming runs only while MSObj.Detected is false. Once one zone arms the strike,
        // other zones sharing MSObj do not arm it again until WaitBack clears Detected.
        if (MissileShooter && !MSObj.Detected && Col.gameObject.tag == "Player" && !MSObj.Detected && !DoShoot && MissileShooter && PM.DoAttack && PM.PlayTime)//AI Shooter
        {
            if (!MSObj.RedBeam.activeInHierarchy)
            {
                MSObj.RedBeam.SetActive(true);
                MSObj.RedBeam.transform.position = MSObj.RedBeamPos.position;
            }

            StartCoroutine("WaitTriggerShoot");
            // Speed bands pick the shooting object. Above 160, TriggerShoot1 is shown and TargetID
            // appears at once. Above 140 up to 160, TriggerShoot3 is shown and TargetID appears
            // after 0.10 s. At 140 or below, TriggerShoot2 is shown and TargetID appears after
            // 0.25 s. Example: at speed 150 the middle band applies.
            if (PM.CarSpeed > 160)
            {
                TargetID.SetActive(true);

                if (TriggerShoot2.activeInHierarchy)
                    TriggerShoot2.SetActive(false);

                if (TriggerShoot3.activeInHierarchy)
                    TriggerShoot3.SetActive(false);

                if (!TriggerShoot1.activeInHierarchy)
                    TriggerShoot1.SetActive(true);
            }

            if (PM.CarSpeed <= 160 && PM.CarSpeed > 140)
            {
                StartCoroutine("WaitTargetID1");
                if (TriggerShoot1.activeInHierarchy)
                    TriggerShoot1.SetActive(false);

                if (TriggerShoot2.activeInHierarchy)
                    TriggerShoot2.SetActive(false);

                if (!TriggerShoot3.activeInHierarchy)
                    TriggerShoot3.SetActive(true);
            }

            if (PM.CarSpeed <= 140)
            {
                StartCoroutine("WaitTargetID");

                if (TriggerShoot1.activeInHierarchy)
                    TriggerShoot1.SetActive(false);

                if (TriggerShoot3.activeInHierarchy)
                    TriggerShoot3.SetActive(false);

                if (!TriggerShoot2.activeInHierarchy)
                    TriggerShoot2.SetActive(true);
            }

            // Flags are only ever set here, never cleared, so a missile armed by an earlier zone
            // stays armed until WaitBack clears it.
            if (Trigger1)
                MSObj.MissileTrigger1 = true;

            if (Trigger2)
                MSObj.MissileTrigger2 = true;

            if (Trigger3)
                MSObj.MissileTrigger3 = true;

            if (Trigger4)
                MSObj.MissileTrigger4 = true;


            MSObj.Detected = true;

            RessetDone = false;
            ArmedAt = Time.time;
        }

        // Friend mode arming leaves Detected false, so each new entry re-arms the strike and
        // starts another 6 s reset. It shows no red beam and no TargetID.
        if (!MSObj.Detected && !MissileShooter && Col.gameObject.tag == "Player" && !MSObj.Detected && !DoShoot && !MissileShooter && PM.DoAttack && PM.PlayTime)//FriendShooter
        {
            StartCoroutine("WaitTriggerShoot");

            if (PM.CarSpeed > 160)
            {

                if (TriggerShoot2.activeInHierarchy)
                    TriggerShoot2.SetActive(false);

                if (TriggerShoot3.activeInHierarchy)
                    TriggerShoot3.SetActive(false);

                if (!TriggerShoot1.activeInHierarchy)
                    TriggerShoot1.SetActive(true);
            }

            if (PM.CarSpeed <= 160 && PM.CarSpeed > 140)
            {
                if (TriggerShoot1.activeInHierarchy)
                    TriggerShoot1.SetActive(false);

                if (TriggerShoot2.activeInHierarchy)
                    TriggerShoot2.SetActive(false);

                if (!TriggerShoot3.activeInHierarchy)
                    TriggerShoot3.SetActive(true);
            }

            if (PM.CarSpeed <= 140)
            {
                if (TriggerShoot1.activeInHierarchy)
                    TriggerShoot1.SetActive(false);

                if (TriggerShoot3.activeInHierarchy)
                    TriggerShoot3.SetActive(false);

                if (!TriggerShoot2.activeInHierarchy)
                    TriggerShoot2.SetActive(true);
            }

            // Only one missile stays armed, because each flag clears the other three. Trigger4 is
            // checked last, so if a zone sets both Trigger1 and Trigger4, only missile 4 is armed.
            if (Trigger1)
            {
                MSObj.MissileTrigger2 = false;
                MSObj.MissileTrigger3 = false;
                MSObj.MissileTrigger4 = false;

                MSObj.MissileTrigger1 = true;
            }

            if (Trigger2)
            {
                MSObj.MissileTrigger1 = false;
                MSObj.MissileTrigger3 = false;
                MSObj.MissileTrigger4 = false;

                MSObj.MissileTrigger2 = true;
            }

            if (Trigger3)
            {
                MSObj.MissileTrigger1 = false;
                MSObj.MissileTrigger2 = false;
                MSObj.MissileTrigger4 = false;

                MSObj.MissileTrigger3 = true;
            }

            if (Trigger4)
            {
                MSObj.MissileTrigger1 = false;
                MSObj.MissileTrigger3 = false;
                MSObj.MissileTrigger2 = false;

                MSObj.MissileTrigger4 = true;
            }

            RessetDone = false;
            ArmedAt = Time.time;
        }

        // Shooter firing needs a strike that is already armed, with Detected true. It does not
        // check PM.DoAttack.
        if (MissileShooter && MSObj.Detected && Col.gameObject.tag == "Player" && MSObj.Detected && DoShoot && MissileShooter && PM.PlayTime)
        {
            MSObj.Shoot();
            StartCoroutine("WaitCameraHit");
        }

        // Friend firing needs Detected false and sets it before Shoot. A second firing zone then
        // does nothing until WaitBack clears it.
        if (!MissileShooter && !MSObj.Detected && Col.gameObject.tag == "Player" && DoShoot && !MissileShooter && PM.PlayTime)
        {
            MSObj.Detected = true;
            MSObj.Shoot();
            StartCoroutine("WaitCameraHit");
        }
    }

    IEnumerator WaitTargetID()
    {
        yield return new WaitForSeconds(0.25f);
        TargetID.SetActive(true);
    }

    IEnumerator WaitTargetID1()
    {
        yield return new WaitForSeconds(0.10f);
        TargetID.SetActive(true);
    }

    /// <summary>
    /// Plays CarCamHitRed in shooter mode and CarCamHit otherwise, after DelayCamAnim.
    /// WaitForSeconds uses scaled time, so this wait and the other waits here pause while the time
    /// scale is 0.
    /// </summary>
    IEnumerator WaitCameraHit()
    {
        yield return new WaitForSeconds(DelayCamAnim);
        if (!MissileShooter)
            PM.CarUser.MCamShake.Play("CarCamHit");

        if (MissileShooter)
            PM.CarUser.MCamShake.Play("CarCamHitRed");
    }

    /// <summary>
    /// Every arming starts this timer, so a trap resets 6 s of game time after it was armed.
    /// </summary>
    IEnumerator WaitTriggerShoot()
    {
        yield return new WaitForSeconds(6.0f);
        Resset();
    }

    /// <summary>
    /// Rewinds the missiles, hides all three shooting objects and marks the reset as done.
    /// </summary>
    void Resset()
    {
        MSObj.WaitBack();
        if (TriggerShoot1.activeInHierarchy)
            TriggerShoot1.SetActive(false);

        if (TriggerShoot2.activeInHierarchy)
            TriggerShoot2.SetActive(false);

        if (TriggerShoot3.activeInHierarchy)
            TriggerShoot3.SetActive(false);
        RessetDone = true;
    }

    /// <summary>
    /// Acts only in Drive or Ride. Example: a trap armed at Time.time 100 and still not reset when
    /// this runs at 130 gives 30 &gt; 6, so Resset runs. If the 6 s reset already ran, RessetDone
    /// is true and nothing happens.
    /// </summary>
    void CheckResset()
    {
        if (GameControl.control.ModeSelected == "Drive" || GameControl.control.ModeSelected == "Ride")
        {
            if (RessetDone != true && Time.time - ArmedAt > 6.0f)
            {
                Resset();
            }
        }
    }


}
