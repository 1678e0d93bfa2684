/*
 * Drives one part of a robot enemy; each instance takes a role from its flags. Detection starts
 * the attack, HurtPlayer switches off the hurt collider, GetHurt lets a sword hit kill the robot,
 * and an instance with no flag set is the body that is respawned and parked. Instances share state
 * through AOHurt, whose Death flag a kill sets and Instance clears, so a killed robot ignores the
 * player until it is respawned. A kill also raises a capped counter on the global GameControl and
 * plays whichever hit particles are active.
 */
using UnityEngine;

public class AndroidOne : MonoBehaviour
{
    public bool Detection;
    public bool HurtPlayer;
    public bool GetHurt;
    public bool Death;
    public Animator anim;

    private Camera Cam;

    public float YPos;

    public AndroidOne AOHurt;
    PauseMenu PM;

    public Transform RunCamera;

    //VectorParticles
    public ParticleSystem HitParticle1;
    public ParticleSystem HitParticle2;
    public ParticleSystem HitParticle3;
    public ParticleSystem HitParticle4;
    public ParticleSystem HitParticle5;
    public ParticleSystem HitParticle6;

    Vector3 RobotStartPos;

    public BoxCollider HurtCol;

    public AudioSource EnteryAudio;
    public AudioSource AttackAudio;
    public AudioSource DeathAudio;

    public RunHitAudio runHitAudio;


    // Start is called before the first frame update
    void Start()
    {
        PM = GameObject.Find("PauseMenu").GetComponent<PauseMenu>();

        // Only the body, with no role flag set, records its start position, and OnBecameInvisible
        // later moves it back there.
        if (Detection == false && HurtPlayer == false && GetHurt == false)
        {
            RobotStartPos = transform.position;
        }
    }


    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player" && Death == false && AOHurt.Death == false)
        {

            if (Detection == true)
            {
                // The attack sound is skipped while the hit animation is playing, but the attack
                // animation still starts.
                if (!anim.GetCurrentAnimatorStateInfo(0).IsName("AndroidHit"))
                {
                    AttackAudio.Play();
                }

                anim.Play("AndroidAttack1");
            }

            if (HurtPlayer == true)
            {
                HurtCol.enabled = false;
            }
        }

        if (col.gameObject.name == "Sword" && Death == false && GetHurt == true)
        {

            Death = true;
            AOHurt.Death = true;
            HurtCol.enabled = false;
            AttackAudio.Stop();
            DeathAudio.Play();
            anim.Play("AndroidHit");

            // The counter stops at 200, so the equality check below can still match. For example,
            // at 199 a kill makes it 200 and the unlock check runs, and further kills leave it at
            // 200.
            if (GameControl.control.RKC < 200)
            {
                GameControl.control.RKC += 1;
            }

            if (GameControl.control.RKC == 200 && GameControl.control.RobotCrasherAchUnlocked == "No")
            {
                // The unlock check runs on each of the two menu variants that is active in the
                // hierarchy.
                if (PM.MM.gameObject.activeInHierarchy == true)
                {
                    PM.MM.CCUnlockerCheck();
                }
                if (PM.MMWide.gameObject.activeInHierarchy == true)
                {
                    PM.MMWide.CCUnlockerCheck();
                }
            }

            Hit();

            PM.RobotHit = true;
        }
    }

    /// <summary>
    /// Plays every hit particle system that is active in the hierarchy. The first four play their
    /// sound through runHitAudio.Hit, and the last two play HitAudio1 directly.
    /// </summary>
    public void Hit()
    {


        if (HitParticle1.gameObject.activeInHierarchy)
        {
            runHitAudio.Hit();
            HitParticle1.Play();
        }

        if (HitParticle2.gameObject.activeInHierarchy)
        {
            runHitAudio.Hit();
            HitParticle2.Play();
        }

        if (HitParticle3.gameObject.activeInHierarchy)
        {
            runHitAudio.Hit();
            HitParticle3.Play();
        }

        if (HitParticle4.gameObject.activeInHierarchy)
        {
            runHitAudio.Hit();
            HitParticle4.Play();
        }

        if (HitParticle5.gameObject.activeInHierarchy)
        {
            runHitAudio.HitAudio1.Play();
            HitParticle5.Play();
        }

        if (HitParticle6.gameObject.activeInHierarchy)
        {
            runHitAudio.HitAudio1.Play();
            HitParticle6.Play();
        }
    }


    public void Instance()
    {
        // Only the body respawns. Clearing the partner's Death lets its triggers react to the
        // player again.
        if (Detection == false && GetHurt == false && HurtPlayer == false)
        {
            if (AOHurt.Death == true)
            {
                AOHurt.Death = false;
            }

            Death = false;
            HurtCol.enabled = true;
            anim.enabled = true;

            // Places the body 25 units ahead of the run camera on x, at YPos, with a fixed z of
            // -130.
            transform.position = new Vector3(RunCamera.position.x + 25, YPos, -130);

            EnteryAudio.Play();

            anim.Play("AndroidEntery");
        }
    }

    void OnBecameInvisible()
    {
        // When the body leaves camera view, its animator is turned off and it returns to its
        // recorded start.
        if (Detection == false && HurtPlayer == false && GetHurt == false)
        {
            anim.enabled = false;
            transform.position = RobotStartPos;
        }
    }
}
