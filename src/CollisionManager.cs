/*
 * Handles the player car's trigger contacts and the short timed effects that follow them. Start
 * finds the pause menu and three audio sources by name, and takes CarUserControl and CarController
 * from CarRB's object, so these must exist before any trigger arrives. Walls scale horizontal
 * velocity and play hit effects. Nitro sets CarUser.NitroIn, which Update turns into a per-frame
 * boost until WaitNitro clears it. Missile and electric hits knock the car sideways and drain
 * energy, gated by the static MissileDone that WaitMissileDone resets, and hover zones fade a
 * sound in and out again.
 */
using System.Collections;
using UnityEngine;
using UnityStandardAssets.Vehicles.Car;

public class CollisionManager : MonoBehaviour
{
    private PauseMenu PM;
    private AudioSource CarCollisionFx;
    private AudioSource NitroFx;
    private AudioSource HoverSound;
    public Rigidbody CarRB;
    public ParticleSystem HitPS;
    public ParticleSystem HitPSG;
    public Animation NitroScreenFlash;
    public ParticleSystem NitroPS;
    /// <summary>
    /// Multiplies x and z velocity on a wall hit: at 20, a car moving 5 units/s sideways leaves at
    /// 100, and only values below 1 would slow it.
    /// </summary>
    public float VNum = 20f;
    /// <summary>
    /// Added to CarUser.NPL to form the x/z multiplier applied each frame while NitroIn is set;
    /// with NPL 0, horizontal speed is multiplied by 20 every Update.
    /// </summary>
    public float NitroPower = 20f;
    private CarController Car;
    /// <summary>
    /// Static, so a hit on any instance blocks missile and electric hits on all instances until
    /// WaitMissileDone resets it.
    /// </summary>
    public static bool MissileDone = false;
    /// <summary>
    /// Left and Right pick the sign of the sideways impulse; if both are true, both impulses are
    /// applied and they cancel sideways. Left also gates the angular-drag recovery in Update.
    /// </summary>
    public bool Left;
    private CarUserControl CarUser;
    public float MaxVol = 0.6f;
    public bool Right = true;
    /// <summary>
    /// When true, entering a hover zone enables and plays HoverSound, and Wait disables it again
    /// after the fade-out.
    /// </summary>
    public bool EnDis = true;
    /// <summary>
    /// Fade length in seconds for FadeAudio; Wait adds one second to it before disabling the
    /// source.
    /// </summary>
    public float Deuration = 0.1f;
    public ParticleSystem EMP;
    /// <summary>
    /// Set on entering a hover zone so that re-entries are ignored until WaitHoverSound clears it
    /// two seconds later.
    /// </summary>
    private bool Enterned;
    public GameObject LowLight;

    public enum Fade
    {
        In, Out
    }

    void Start()
    {
        PM = GameObject.Find("PauseMenu").GetComponent<PauseMenu>();
        CarCollisionFx = GameObject.Find("CarCollisionFx").GetComponent<AudioSource>();
        NitroFx = GameObject.Find("CarNitroFx").GetComponent<AudioSource>();
        HoverSound = GameObject.Find("HoverSound").GetComponent<AudioSource>();

        CarUser = CarRB.gameObject.GetComponent<CarUserControl>();
        Car = CarRB.gameObject.GetComponent<CarController>();

        // IgnoreLayerCollision changes layer pairs for the whole physics scene, not just this
        // object.
        Physics.IgnoreLayerCollision(8, 18);
        Physics.IgnoreLayerCollision(4, 18);

        if (LowLight != null && GameControl.control.ResSelected == "Low")
        {
            LowLight.SetActive(true);
        }
    }

    void Update()
    {
        // Runs every frame for the 0.5 s that NitroIn stays set, so the multiplier compounds over
        // frames instead of applying once.
        if (CarUser.NitroIn == true)
        {
            CarRB.velocity = new Vector3(CarRB.velocity.x * (NitroPower + CarUser.NPL), CarRB.velocity.y, CarRB.velocity.z * (NitroPower + CarUser.NPL));
        }

        // Eases drag back toward 0.05 after an electric hit raises it to 15; the 0.051 threshold
        // ends the lerp once it is close, and only Left instances run it.
        if (CarRB.angularDrag > 0.051f && Left == true)
        {
            CarRB.angularDrag = Mathf.Lerp(CarRB.angularDrag, 0.05f, Time.deltaTime * 5);
        }
    }

    private void OnTriggerEnter(Collider Col)
    {
        if (Col.gameObject.tag == "Wall")
        {
            // The sound is skipped once CarUser.Done is set, but the velocity change and GotHit
            // still happen.
            if (CarUser.Done == false)
            {
                CarCollisionFx.Play();
            }

            CarRB.velocity = new Vector3(CarRB.velocity.x * VNum, CarRB.velocity.y, CarRB.velocity.z * VNum);

            HitPS.Play();

            Car.GotHit = true;
        }

        // Each pickup starts its own 0.5 s WaitNitro, and whichever timer finishes first clears
        // NitroIn.
        if (Col.gameObject.tag == "Nitro" && CarUser.Done == false && PM.PlayTime == true)
        {
            CarUser.NitroIn = true;
            NitroFx.Play();
            NitroPS.Play();
            NitroScreenFlash.Play("ScreenFlash");

            StartCoroutine(WaitNitro());
        }

        // Missile and electric hits share this gate, so after one lands, further ones are ignored
        // for 0.75 s.
        if (MissileDone == false)
        {
            if (Col.gameObject.tag == "Missile" && CarUser.Done == false)
            {
                MissileDone = true;

                CarUser.MCamShake.Play("CarCamHitRed");

                Car.m_SteerHelper = 0.4f;

                if (CarCollisionFx.isPlaying == false && CarUser.Done == false)
                {
                    CarCollisionFx.Play();
                }

                // The impulse depends on remaining energy: with bar x scale 2.5 and Left, the car
                // gets (7000, 1000, -7500); at 1.9 or below it gets only (7000, 100, 0).
                if (Left == true)
                {
                    if (CarUser.EnergyBarFill.gameObject.transform.localScale.x > 1.9f)
                    {
                        CarRB.AddRelativeForce(7000, 1000, -7500, ForceMode.Impulse);
                    }
                }

                if (Right == true)
                {
                    if (CarUser.EnergyBarFill.gameObject.transform.localScale.x > 1.9f)
                    {
                        CarRB.AddRelativeForce(-7000, 1000, -7500, ForceMode.Impulse);
                    }
                }

                if (Left == true)
                {
                    if (CarUser.EnergyBarFill.gameObject.transform.localScale.x <= 1.9f)
                    {
                        CarRB.AddRelativeForce(7000, 100f, 0, ForceMode.Impulse);
                    }
                }

                if (Right == true)
                {
                    if (CarUser.EnergyBarFill.gameObject.transform.localScale.x <= 1.9f)
                    {
                        CarRB.AddRelativeForce(-7000, 100f, 0, ForceMode.Impulse);
                    }
                }

                // DamageAmount is assigned just before LoseEnergy is called; 1.9 matches the
                // energy threshold used above.
                CarUser.DamageAmount = 1.9f;
                CarUser.LoseEnergy();

                StartCoroutine(WaitMissileDone());
            }

            if (Col.gameObject.tag == "Electric" && CarUser.Done == false)
            {
                MissileDone = true;

                // Marks the hitting object's TrackIDFollower as Done only when it has one.
                if (Col.gameObject.GetComponent<TrackIDFollower>() != null)
                {
                    Col.gameObject.GetComponent<TrackIDFollower>().Done = true;
                }

                CarUser.MCamShake.Play("CarCamHitRed");

                Car.m_SteerHelper = 0.45f;

                if (CarCollisionFx.isPlaying == false && CarUser.Done == false)
                {
                    CarCollisionFx.Play();
                }

                EMP.Play();

                // Same energy rule as the missile with a 1.4 threshold: above it the push is
                // (±3500, -1500, -2000), otherwise (±3500, -1500, 0).
                if (Left == true)
                {
                    if (CarUser.EnergyBarFill.gameObject.transform.localScale.x > 1.4f)
                    {
                        CarRB.AddRelativeForce(3500, -1500, -2000, ForceMode.Impulse);
                    }
                }

                if (Right == true)
                {
                    if (CarUser.EnergyBarFill.gameObject.transform.localScale.x > 1.4f)
                    {
                        CarRB.AddRelativeForce(-3500, -1500, -2000, ForceMode.Impulse);
                    }
                }

                if (Left == true)
                {
                    if (CarUser.EnergyBarFill.gameObject.transform.localScale.x <= 1.4f)
                    {
                        CarRB.AddRelativeForce(3500, -1500, 0, ForceMode.Impulse);
                    }
                }

                if (Right == true)
                {
                    if (CarUser.EnergyBarFill.gameObject.transform.localScale.x <= 1.4f)
                    {
                        CarRB.AddRelativeForce(-3500, -1500, 0, ForceMode.Impulse);
                    }
                }

                // DoX stays true until WaitMissileDone clears it 0.75 s later.
                Car.DoX = true;

                // Drag jumps to 15 only when it is below 1.5; Update then lerps it back toward
                // 0.05 on Left instances.
                if (CarRB.angularDrag < 1.5f)
                {
                    CarRB.angularDrag = 15f;
                }

                CarUser.DamageAmount = 1.4f;
                CarUser.LoseEnergy();

                StartCoroutine(WaitMissileDone());
            }
        }

        // Ignored while Enterned is set, which lasts until WaitHoverSound clears it two seconds
        // after entry.
        if (Enterned == false && Col.gameObject.tag == "HoverSound" && Enterned == false)
        {
            // Cancels a pending Wait so a quick re-entry does not disable the source while it is
            // fading back in.
            StopCoroutine("Wait");

            if (EnDis == true && HoverSound != null)
            {
                HoverSound.enabled = true;
                HoverSound.Play();
            }

            if (HoverSound != null)
            {
                // Started by name so this StopCoroutine can find it, because a string
                // StopCoroutine only stops coroutines started with that same string.
                StopCoroutine("WaitHoverSound");
                StartCoroutine("WaitHoverSound");
                StartCoroutine(FadeAudio(Deuration, Fade.In));
            }

            Enterned = true;
        }
    }

    /// <summary>
    /// Two seconds after entry it reopens the zone and fades out, and when EnDis is set it
    /// schedules Wait to disable the source after the fade plus one second.
    /// </summary>
    private IEnumerator WaitHoverSound()
    {
        yield return new WaitForSeconds(2f);
        Enterned = false;

        if (EnDis == true)
        {
            StartCoroutine("Wait");
        }

        if (HoverSound != null)
        {
            StartCoroutine(FadeAudio(Deuration, Fade.Out));
        }
    }

    private IEnumerator WaitNitro()
    {
        yield return new WaitForSeconds(0.5f);
        CarUser.NitroIn = false;
    }

    /// <summary>
    /// Ends the 0.75 s lockout shared by missile and electric hits and clears DoX.
    /// </summary>
    private IEnumerator WaitMissileDone()
    {
        yield return new WaitForSeconds(0.75f);
        MissileDone = false;
        Car.DoX = false;
    }

    private IEnumerator Wait()
    {
        yield return new WaitForSeconds(Deuration + 1f);
        HoverSound.enabled = false;
    }

    /// <summary>
    /// A fade-in starts from the current volume and ends at MaxVol; a fade-out always starts from
    /// MaxVol and ends at 0. Example: timer 0.1 at 60 fps steps i by about 0.167, so the fade takes
    /// about six frames.
    /// </summary>
    public IEnumerator FadeAudio(float timer, Fade fadeType)
    {
        float start = fadeType == Fade.In ? HoverSound.volume : MaxVol;
        float end = fadeType == Fade.In ? MaxVol : 0.0f;

        for (float i = 0f; i <= 1f;)
        {
            // Advances by deltaTime / timer each frame, so the fade lasts timer seconds.
            i += (1f / timer) * Time.deltaTime;
            // Lerp clamps i to 1, so the last step lands exactly on end even though i overshoots.
            HoverSound.volume = Mathf.Lerp(start, end, i);
            yield return null;
        }
    }
}
