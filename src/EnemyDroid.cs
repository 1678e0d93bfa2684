/*
 * Moves an enemy droid alongside the character model and fires three reused bullet objects in
 * rotation on a timer. Update eases the droid toward a point offset from the model along x and z
 * while CC.TwoDementionTime is set, and leaves its height alone. Shoot is invoked every 1.5 s
 * after a 2 s delay. Each call fires one bullet, chosen by the BulletNActive flags, from the left
 * or right gun in turn, with an up or down animation in turn. The flags Left/Right, Up/Down and
 * Bullet1-3Active carry this rotation from one call to the next. Shooting sets
 * dronFollow.Shootable, and Update clears it once the droid is in EnemyDroidGoAway and the
 * character's forward speed exceeds 1.
 */
using UnityEngine;

public class EnemyDroid : MonoBehaviour {

    #region Follow
    public Transform CCModel;
    MyCharacterController CC;
    float offsetZ;

    /// <summary>
    /// SmoothDamp's velocity state, carried between frames so the easing stays continuous.
    /// </summary>
    Vector3 currentVelocity;
    public float damping = 1f;
    public float lookAheadFactor = 3f;
    public float lookAheadReturnSpeed = 0.5f;
    public float lookAheadMoveThreshold = 0.1f;
    /// <summary>
    /// Horizontal lead added to the follow target, either snapped to ±lookAheadFactor along x or
    /// decaying back to zero.
    /// </summary>
    Vector3 lookAheadPos;
    #endregion
    Animator anim;
    Animator CCanim;

    #region Follow
    public float yPosRestriction = -1000;
    /// <summary>
    /// XDis and YDis are added to the follow target as a fixed x/y offset from the model.
    /// </summary>
    public float XDis = 10f;
    public float YDis = 5f;
    /// <summary>
    /// Left and Right pick the gun for the next shot; each firing branch flips them so shots
    /// alternate sides.
    /// </summary>
    public bool Left = true;
    public bool Right;
    #endregion
    #region Go Up And Down 
    /// <summary>
    /// Down and Up alternate the bullet animation between the plain and the Up variant on each
    /// shot; Down starts true, so the first shot uses the plain animation.
    /// </summary>
    public bool Down = true;
    public bool Up;
    #endregion
    #region Bullet
    public Transform LeftGun;
    public Transform RightGun;
    public GameObject Bullet1;
    public GameObject Bullet2;
    public GameObject Bullet3;
    /// <summary>
    /// Bullet1-3Active mark which bullet fires next: 1 hands off to 2, 2 to 3, and 3 back to 1.
    /// </summary>
    public bool Bullet1Active = true;
    public bool Bullet2Active;
    public bool Bullet3Active;
    public Animation Bullet1Anim;
    public Animation Bullet2Anim;
    public Animation Bullet3Anim;
    public ParticleSystem FirePSLeft;
    public ParticleSystem FirePSRight;
    #endregion
    #region Shoot
    public bool DoShoot;
    DronFollow dronFollow;
    #endregion

    void Awake()
    {
        dronFollow = GameObject.Find("DroneHolder").GetComponent<DronFollow>();
        CC = CCModel.GetComponent<MyCharacterController>();
        CCanim = CCModel.GetComponent<Animator>();
    }

    void Start()
    {
        anim = GetComponent<Animator>();
        // Invoked by method name: first call after 2 s, then every 1.5 s.
        InvokeRepeating("Shoot", 2f, 1.5f);
    }

    void Update()
    {
        // Shootable is cleared only while the base layer is in EnemyDroidGoAway and the character
        // moves faster than 1; Shoot sets it again on its next successful call.
        if(anim.GetCurrentAnimatorStateInfo(0).IsName("EnemyDroidGoAway") == true && dronFollow.Shootable == true)
        {
            if (CC.forwardSpeedTDT > 1f)
            {
                dronFollow.Shootable = false;
            }
        }

        #region Look Ahead

        float Xpos = CCModel.position.x;
        // Example: model at x = -4 exceeds the 0.1 threshold, so lookAheadPos becomes (-3, 0, 0);
        // at x = 0.05 it instead moves toward zero by 0.5 units per second.
        bool updateLookAheadTarget = Mathf.Abs(Xpos) > lookAheadMoveThreshold;

        if (updateLookAheadTarget)
        {
            lookAheadPos = lookAheadFactor * Vector3.right * Mathf.Sign(Xpos);
        }
        else
        {
            lookAheadPos = Vector3.MoveTowards(lookAheadPos, Vector3.zero, Time.deltaTime * lookAheadReturnSpeed);
        }

        #endregion

        if (CC.TwoDementionTime)
        {
            // Example with defaults: model at (2, 0, 0) gives lookAheadPos (3, 0, 0), so the
            // target is (15, 5, 0) plus the z offset.
            Vector3 aheadTargetPos = CCModel.position + lookAheadPos + Vector3.forward * offsetZ + new Vector3(XDis, YDis, 0);
            Vector3 newPos = Vector3.SmoothDamp(transform.position, aheadTargetPos, ref currentVelocity, damping);
            newPos = new Vector3(newPos.x, Mathf.Clamp(newPos.y, yPosRestriction, Mathf.Infinity), newPos.z);

            // Only x and z from the damped position are applied, so the droid's current y is kept.
            transform.position = new Vector3(newPos.x, transform.position.y, newPos.z);
        }
    }

    void Shoot()
    {
        // Fires only in platform time, with forward speed above 0.9 and DoShoot enabled; otherwise
        // the whole rotation state stays as it is.
        if (CC.PlatformTime == true &&  CC.forwardSpeedTDT > 0.9f && DoShoot == true )
        {
            if (dronFollow.Shootable == false)
            {
                dronFollow.Shootable = true;
            }

            // canFire makes sure only one bullet fires per call. The first branch that plays a
            // bullet animation clears it, so every later branch and bullet block is skipped. Trace
            // from the defaults: the first call fires Bullet1 left with EnemyDroidBulletLeft, the
            // second Bullet2 right with RightUp, the third Bullet3 left with Left, and the fourth
            // Bullet1 right with RightUp. If neither Up nor Down is set, canFire stays true and
            // the following branches also run.
            bool canFire = true;

            anim.CrossFade("EnemyDroidShoot", 0.2f);

            #region Bullet 1
            if (Bullet1Active == true && canFire)
            {
                // Reactivates the bullet if it was turned off, for example by BulletTrigger after
                // an enemy hit.
                if (Bullet1.activeInHierarchy == false)
                {
                    Bullet1.SetActive(true);
                }

                if (Left == true && canFire)
                {
                    Bullet1.transform.position = LeftGun.position;

                    // The muzzle particles play only when the base layer reports EnemyDroidIdle.
                    if (anim.GetCurrentAnimatorStateInfo(0).IsName("EnemyDroidIdle") == true)
                    {
                        FirePSLeft.Play();
                    }

                    // Up is checked before Down. Because this branch sets Down true, the cleared
                    // canFire is what keeps the Down branch from also playing.
                    if (Up == true && canFire)
                    {
                        Bullet1Anim.Play("EnemyDroidBulletLeftUp");
                        Up = false;
                        Down = true;
                        canFire = false;
                    }

                    if (Down == true && canFire)
                    {
                        Bullet1Anim.Play("EnemyDroidBulletLeft");
                        Down = false;
                        Up = true;
                        canFire = false;
                    }


                    // Switches to the other gun for the next call; the Right branch below is
                    // skipped because canFire is now false.
                    Left = false;
                    Right = true;
                }

                if (Right == true && canFire)
                {
                    Bullet1.transform.position = RightGun.position;

                    if (anim.GetCurrentAnimatorStateInfo(0).IsName("EnemyDroidIdle") == true)
                    {
                        FirePSRight.Play();
                    }
                    
                    if (Up == true && canFire)
                    {
                        Bullet1Anim.Play("EnemyDroidBulletRightUp");
                        Up = false;
                        Down = true;
                        canFire = false;
                    }

                    if (Down == true && canFire)
                    {
                        Bullet1Anim.Play("EnemyDroidBulletRight");
                        Down = false;
                        Up = true;
                        canFire = false;
                    }


                    Left = true;
                    Right = false;
                }

                // Hands the next shot to Bullet2, whether or not this block actually played an
                // animation.
                Bullet1Active = false;
                Bullet2Active = true;
            }
            #endregion
            #region Bullet 2
            // Same steps as the Bullet 1 block, using Bullet2 and Bullet2Anim, and then hands off
            // to Bullet3.
            if (Bullet2Active == true && canFire)
            {
                if (Bullet2.activeInHierarchy == false)
                {
                    Bullet2.SetActive(true);
                }

                if (Left == true && canFire)
                {
                    Bullet2.transform.position = LeftGun.position;
                    if (anim.GetCurrentAnimatorStateInfo(0).IsName("EnemyDroidIdle") == true)
                    {
                        FirePSLeft.Play();
                    }
                    if (Up == true && canFire)
                    {
                        Bullet2Anim.Play("EnemyDroidBulletLeftUp");
                        Up = false;
                        Down = true;
                        canFire = false;
                    }

                    if (Down == true && canFire)
                    {
                        Bullet2Anim.Play("EnemyDroidBulletLeft");
                        Down = false;
                        Up = true;
                        canFire = false;
                    }


                    Left = false;
                    Right = true;
                }

                if (Right == true && canFire)
                {
                    Bullet2.transform.position = RightGun.position;

                    if (anim.GetCurrentAnimatorStateInfo(0).IsName("EnemyDroidIdle") == true)
                    {
                        FirePSRight.Play();
                    }
                    
                    if (Up == true && canFire)
                    {
                        Bullet2Anim.Play("EnemyDroidBulletRightUp");
                        Up = false;
                        Down = true;
                        canFire = false;
                    }

                    if (Down == true && canFire)
                    {
                        Bullet2Anim.Play("EnemyDroidBulletRight");
                        Down = false;
                        Up = true;
                        canFire = false;
                    }


                    Left = true;
                    Right = false;
                }

                Bullet2Active = false;
                Bullet3Active = true;
            }
            #endregion
            #region Bullet 3
            // Same steps using Bullet3 and Bullet3Anim.
            if (Bullet3Active == true && canFire)
            {
                if (Bullet3.activeInHierarchy == false)
                {
                    Bullet3.SetActive(true);
                }

                if (Left == true && canFire)
                {
                    Bullet3.transform.position = LeftGun.position;

                    if (anim.GetCurrentAnimatorStateInfo(0).IsName("EnemyDroidIdle") == true)
                    {
                        FirePSLeft.Play();
                    }
                    
                    if (Up == true && canFire)
                    {
                        Bullet3Anim.Play("EnemyDroidBulletLeftUp");
                        Up = false;
                        Down = true;
                        canFire = false;
                    }

                    if (Down == true && canFire)
                    {
                        Bullet3Anim.Play("EnemyDroidBulletLeft");
                        Down = false;
                        Up = true;
                        canFire = false;
                    }


                    Left = false;
                    Right = true;
                }

                if (Right == true && canFire)
                {
                    Bullet3.transform.position = RightGun.position;

                    if (anim.GetCurrentAnimatorStateInfo(0).IsName("EnemyDroidIdle") == true)
                    {
                        FirePSRight.Play();
                    }
                    
                    if (Up == true && canFire)
                    {
                        Bullet3Anim.Play("EnemyDroidBulletRightUp");
                        Up = false;
                        Down = true;
                        canFire = false;
                    }

                    if (Down == true && canFire)
                    {
                        Bullet3Anim.Play("EnemyDroidBulletRight");
                        Down = false;
                        Up = true;
                        canFire = false;
                    }


                    Left = true;
                    Right = false;
                }

                Bullet3Active = false;
                // Wraps the rotation back to Bullet1.
                Bullet1Active = true;
            }
            #endregion
        }
    }
}
