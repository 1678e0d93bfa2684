/*
 * Drags this object after a tracker transform while the game mode is Drive or Ride, and handles
 * the crash and reset of a robot rider. FixedUpdate refreshes Target whenever the camera's car
 * name changes and lerps position and rotation toward TrackerID. It resets when the mode changes
 * or the target is deactivated. Setting Done triggers Death once if the object is still following.
 * Death detaches the robot with a physics body and plays its hit animation, then WaitResseter
 * restores it after 8 s. Resseter and WaitResseter both end in WaitOff, which rewinds the
 * tracker's walker, re-enables following and deactivates this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TrackIDFollower : MonoBehaviour {

    public bool Follow = true;
    public Transform TrackerID;
    BezierSolution.BezierWalkerWithSpeed TrackerIDSpeed;
    public Animator Robot;
    public bool Crashed;

    #region public float
    public float GroundedHeight = 0.5f;
    public float HeightOffset = 0.25f;
    #endregion
    #region public string
    public string CarName = string.Empty;
    #endregion
    BoxCollider RobotBox;
    BoxCollider ThisBox;
    Rigidbody ThisBody;
    public ParticleSystem HitPS;
    public GameObject BlobLight;
    public Transform HoverHolder;
    Vector3 firstPos;
    AudioSource CarHitAudio;
    public LayerMask GroundLayer;
    public UnityStandardAssets.Cameras.AutoCam CarCam;
    Transform Target;
    /// <summary>
    /// Walker on the TrackerID object; WaitOff rewinds its progress to 0 on every reset.
    /// </summary>
    BezierSolution.BezierWalkerWithSpeed TargetIDs;
    public bool Done;
    public GameObject FakeLight;
    public LensFlare LF;

    void Start() {
        TargetIDs = TrackerID.gameObject.GetComponent<BezierSolution.BezierWalkerWithSpeed>();
        RobotBox = Robot.gameObject.GetComponent<BoxCollider>();
        ThisBody = GetComponent<Rigidbody>();
        // Start position, reused as the return point for both this object and TrackerID on every
        // reset.
        firstPos = this.gameObject.transform.position;
        CarHitAudio = GameObject.Find("CarCrashFx").GetComponent<AudioSource>();
        ThisBox = GetComponent<BoxCollider>();

        // On the Low resolution setting, the lens flare is replaced by FakeLight.
        if ( GameControl.control.ResSelected == "Low" ) {
            LF.enabled = false;
            FakeLight.SetActive( true );
        }
    }

    void FixedUpdate() {

        if ( GameControl.control.ModeSelected == "Drive" || GameControl.control.ModeSelected == "Ride" )
        {
            #region CarName Refresher
            // Looks up the target again only when the camera reports a new car name.
            // GameObject.Find only returns active objects, so the named car must be active at that
            // moment.
            if ( CarName != CarCam.FinalCarName )
            {
                CarName = CarCam.FinalCarName;
                Target = GameObject.Find( CarName ).transform;
            }
            #endregion

            if ( Follow )
            {
                // Follow The Car With Smooth Effect 
                transform.position = Vector3.Lerp( transform.position , new Vector3( TrackerID.position.x , transform.position.y - 3f , TrackerID.position.z ) , Time.deltaTime * 0.9f );

                // Rotation uses a larger factor, about 2.6% of the gap per 0.02 s step.
                transform.rotation = Quaternion.Lerp( transform.rotation , TrackerID.rotation , Time.deltaTime * 1.3f );
            }
        }

        #region Resseter
        // Runs Resseter on every physics step while the mode is neither Drive nor Ride; WaitOff
        // then deactivates this object, which stops FixedUpdate.
        if ( GameControl.control.ModeSelected != "Drive" && GameControl.control.ModeSelected != "Ride" )
        {
            Follow = false;
            Resseter();
        }

        // A deactivated target car also forces a reset.
        if ( Target != null && Target.gameObject.activeInHierarchy == false )
        {
            Follow = false;
            Resseter();
        }
        #endregion
        #region Death Animation

        // Done is consumed as a one-shot signal. Death runs only if the object is still following,
        // so a signal that arrives during a reset is dropped.
        if ( Done )
        {
            if ( Follow == true )
            {
                Death();
            }
            Done = false;
        }
        #endregion
    }

    #region Death Animation
    void Death() {

        Crashed = true;
        ThisBox.enabled = false;
        BlobLight.SetActive( false );
        if ( !CarHitAudio.isPlaying )
        {
            CarHitAudio.Play();
        }

        // Unparents the robot and gives it its own rigidbody, so it falls under gravity apart from
        // the hover holder.
        Robot.gameObject.transform.parent = null;
        var RobotBodyCom = Robot.gameObject.AddComponent<Rigidbody>();
        RobotBox.isTrigger = false;
        RobotBodyCom.mass = 10f;
        RobotBodyCom.isKinematic = false;
        RobotBodyCom.useGravity = true;

        // Keeps only the y and w components of the current rotation, clearing x and z before
        // rotation is frozen.
        Robot.gameObject.transform.rotation = new Quaternion( 0 , Robot.gameObject.transform.rotation.y , 0 , Robot.gameObject.transform.rotation.w );
        RobotBodyCom.freezeRotation = true;
        Robot.enabled   = true;
        HitPS.Play();
        Robot.Play( "AndroidHit" );
        RobotBodyCom.velocity *= 0.3f;

        Follow = false;
        // Hides the tracker and moves it back to the start right away; the robot itself is
        // restored later by WaitResseter.
        TrackerID.gameObject.SetActive( false );
        TrackerID.position = firstPos;
        StartCoroutine( WaitResseter() );
    }
    #endregion

    /// <summary>
    /// Immediate reset that undoes what Death did: removes the robot's rigidbody, reparents it to
    /// HoverHolder, makes its box a trigger again and moves everything back to firstPos.
    /// </summary>
    public void Resseter() {
        ThisBody.velocity = Vector3.zero;
        if ( Robot.gameObject.GetComponent<Rigidbody>() != null )
        {
            Destroy( Robot.gameObject.GetComponent<Rigidbody>() );
        }
        Robot.gameObject.transform.parent = HoverHolder;
        BlobLight.SetActive( true );
       

        Crashed = false;
        RobotBox.isTrigger = true;
        if ( Robot.enabled == false )
        {
            Robot.enabled = true;
        }
        Robot.Play( "AndroidBiker" );
        TrackerID.gameObject.SetActive( false );
        TrackerID.position = firstPos;
        this.gameObject.transform.position = firstPos;

        StartCoroutine( WaitOff() );
    }

    /// <summary>
    /// Same restoration as Resseter, run 8 s after a crash so the hit animation and fall can play
    /// out.
    /// </summary>
    IEnumerator WaitResseter() {
        yield return new WaitForSeconds( 8f );

        ThisBody.velocity = Vector3.zero;
        if ( Robot.gameObject.GetComponent<Rigidbody>() != null )
        {
            Destroy( Robot.gameObject.GetComponent<Rigidbody>() );
        }
        Robot.gameObject.transform.parent = HoverHolder;
        BlobLight.SetActive( true );


        Crashed = false;
        RobotBox.isTrigger = true;
        if ( Robot.enabled == false )
        {
            Robot.enabled = true;
        }
        Robot.Play( "AndroidBiker" );
        TrackerID.gameObject.SetActive( false );
        TrackerID.position = firstPos;
        this.gameObject.transform.position = firstPos;

        StartCoroutine( WaitOff() );
    }

    /// <summary>
    /// After 0.1 s, this stops the Animator, rewinds the walker to 0, re-arms the box and Follow,
    /// and deactivates the object until something enables it again.
    /// </summary>
    IEnumerator WaitOff() {
        yield return new WaitForSeconds( 0.1f );
        Robot.enabled = false;
        TargetIDs.progress = 0f;
        ThisBox.enabled = true;
        Follow = true;
        this.gameObject.SetActive( false );
    }
}
