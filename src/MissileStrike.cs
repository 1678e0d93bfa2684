/*
 * Plays the missile animations of one strike. Each of four Animation components is driven by a
 * trigger flag that MissileStrikeDetectore sets. Shoot plays a strike clip or a Crafter clip,
 * chosen by MissileShooter, for each flag that is set. WaitBack rewinds all four and clears the
 * flags and Detected, so the strike can be armed again.
 */
using UnityEngine;

public class MissileStrike : MonoBehaviour
{
    public Animation Missile1;
    public Animation Missile2;
    public Animation Missile3;
    public Animation Missile4;

    /// <summary>
    /// Chooses the clip set in both methods: strike clips when true, Crafter clips when false.
    /// </summary>
    public bool MissileShooter = true;

    public bool MissileTrigger1;
    public bool MissileTrigger2;
    public bool MissileTrigger3;
    public bool MissileTrigger4;


    /// <summary>
    /// Set when the strike is armed or fired, and cleared by WaitBack. Detectors read it before
    /// arming or firing.
    /// </summary>
    public bool Detected;
    public GameObject RedBeam;
    public Transform RedBeamPos;

    public void Shoot()
    {
        if (MissileShooter)
        {
            if (MissileTrigger1)
            {
                // Missiles 1 and 2 share one strike clip; missiles 3 and 4 share the other.
                Missile1.Play("MissilStrike1");
            }

            if (MissileTrigger2)
            {
                Missile2.Play("MissilStrike1");
            }

            if (MissileTrigger3)
            {
                Missile3.Play("MissilStrike2");
            }

            if (MissileTrigger4)
            {
                Missile4.Play("MissilStrike2");
            }
        }

        if (!MissileShooter)
        {
            if (MissileTrigger1)
            {
                Missile1.Play("Crafter");
            }

            if (MissileTrigger2)
            {
                Missile2.Play("Crafter");
            }

            if (MissileTrigger3)
            {
                Missile3.Play("Crafter");
            }

            if (MissileTrigger4)
            {
                Missile4.Play("Crafter");
            }
        }
    }

    /// <summary>
    /// Plays the reverse clip on all four missiles, including those whose trigger was never set,
    /// then clears every trigger and Detected.
    /// </summary>
    public void WaitBack()
    {
        if (MissileShooter)
        {
            Missile1.Play("MissilStrikeRV");
            Missile2.Play("MissilStrikeRV");
            Missile3.Play("MissilStrikeRV");
            Missile4.Play("MissilStrikeRV");
        }

        if (!MissileShooter)
        {
            Missile1.Play("CrafterRevers");
            Missile2.Play("CrafterRevers");
            Missile3.Play("CrafterRevers");
            Missile4.Play("CrafterRevers");
        }

        MissileTrigger1 = false;
        MissileTrigger2 = false;
        MissileTrigger3 = false;
        MissileTrigger4 = false;
        Detected = false;
    }
}
