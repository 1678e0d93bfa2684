/*
 * A trigger volume near the player reports contact with the Ground, Wall and Boxes layers to the
 * character controller as grounded or blocked states, according to which role flags are set on
 * this object. Score volumes instead award slide, jump and combo scores through the pause menu
 * when an obstacle leaves them. Enter handling runs only while the pause menu's PlayTime is true,
 * but exit handling does not check it. Start needs an object tagged "Player" and an object named
 * "PauseMenu".
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlayerCollisions : MonoBehaviour
{
    
    /// <summary>
    /// Found in Start on the Player-tagged object; every state change this script makes is written
    /// to its fields.
    /// </summary>
    private MyCharacterController CC;

    /// <summary>
    /// Role flags set per object; one object may enable several, and each enabled role is tested
    /// independently on every enter and exit.
    /// </summary>
    public bool GroundOBJ;
    public bool BlockedUp;
    public bool BlockedDown;
    public bool BlockedMiddle;
    public bool BlockedBoxes;
    public bool GoLeftAvailabe;
    public bool GoRightAvailabe;
    public bool ScoreOBJ;
    private Animator anim;
    private BoxCollider Box;
    private PauseMenu PM;

    /// <summary>
    /// True while a score given in the last 2 real seconds is still open, so later exits count as
    /// combos instead of fresh scores.
    /// </summary>
    private bool ComboScoreIn;
    public bool Sliding;
    public bool Jumping;
    public bool CheckPointSetter;

    /// <summary>
    /// Set to 1 on a fresh score and raised by 1 on each combo; a slide score followed by two quick
    /// clears gives 1, 2, 3.
    /// </summary>
    public int ComboCounter = 2;

    /// <summary>
    /// Name of the last ground object entered; leaving a differently named ground piece does not
    /// clear grounded, so entering A, then B, then leaving A keeps the player grounded.
    /// </summary>
    private string currentCol = string.Empty;


    /// <summary>
    /// Own collider, disabled once a lane-change trigger fires so it only fires once.
    /// </summary>
    void Awake(){
        Box = GetComponent<BoxCollider>();
    }


    void Start()
    {
        CC = GameObject.FindGameObjectWithTag("Player").GetComponent<MyCharacterController>();
        anim = GameObject.FindGameObjectWithTag("Player").GetComponent<Animator>();
        
        PM = GameObject.Find("PauseMenu").GetComponent<PauseMenu>();
    }


    void OnTriggerEnter(Collider col)
    {
        if(PM.PlayTime == true){
            if(col.gameObject.layer == LayerMask.NameToLayer("Ground") && GroundOBJ)
            {
                CC.grounded = true;
                anim.SetBool("Ground", true);
                currentCol = col.gameObject.name;
                
                
                CC.grounded = true;
                anim.SetBool("Ground", true);

                
            }
        }
        
        if(PM.PlayTime == true)
        {
            if(col.gameObject.layer == LayerMask.NameToLayer("Ground") && BlockedUp && CC.PlatformTime == true)
            {
                CC.BlockedUp = true;
            }

            if(col.gameObject.layer == LayerMask.NameToLayer("Ground") && BlockedMiddle && CC.PlatformTime == true)
            {

                // Player right of TDFixedPos while a GoLeft state or transition plays is marked as
                // moving left; at exactly equal x neither flag is set.
                if(CC.transform.position.x > CC.TDFixedPos.x)
                {
                    if(anim.GetCurrentAnimatorStateInfo(0).IsName("GoLeft") 
                     || anim.GetAnimatorTransitionInfo(0).IsName("GoLeft -> Run") 
                     || anim.GetAnimatorTransitionInfo(0).IsName("Run -> GoLeft"))
                    {
                        CC.OntheMoveLeft = true;
                    }
                }
                if(CC.transform.position.x < CC.TDFixedPos.x)
                {
                    if(anim.GetCurrentAnimatorStateInfo(0).IsName("GoRight") 
                    || anim.GetAnimatorTransitionInfo(0).IsName("GoRight -> Run") 
                    || anim.GetAnimatorTransitionInfo(0).IsName("Run -> GoRight"))
                    {
                        CC.OntheMoveRight = true;
                    }
                    
                }

                CC.BlockedMiddle = true;
            }


            // Same side-move checks as the middle block, but against the Wall layer.
            if(col.gameObject.layer == LayerMask.NameToLayer("Wall") && BlockedDown && CC.PlatformTime == true)
            {
                if(CC.transform.position.x > CC.TDFixedPos.x)
                {
                    if(anim.GetCurrentAnimatorStateInfo(0).IsName("GoLeft") 
                     || anim.GetAnimatorTransitionInfo(0).IsName("GoLeft -> Run") 
                     || anim.GetAnimatorTransitionInfo(0).IsName("Run -> GoLeft"))
                    {
                        CC.OntheMoveLeft = true;
                    }
                    
                }
                if(CC.transform.position.x < CC.TDFixedPos.x)
                {
                    if(anim.GetCurrentAnimatorStateInfo(0).IsName("GoRight") 
                    || anim.GetAnimatorTransitionInfo(0).IsName("GoRight -> Run") 
                    || anim.GetAnimatorTransitionInfo(0).IsName("Run -> GoRight"))
                    {
                        CC.OntheMoveRight = true;
                    }
                    
                }


                
                CC.BlockedDown = true;
                
            }

            // Boxes only block while the pause menu's DoAttackRun is true.
            if(col.gameObject.layer == LayerMask.NameToLayer("Boxes") && BlockedBoxes && CC.PlatformTime == true && PM.DoAttackRun == true)
            {
                if(CC.transform.position.x > CC.TDFixedPos.x)
                {
                    if(anim.GetCurrentAnimatorStateInfo(0).IsName("GoLeft") 
                     || anim.GetAnimatorTransitionInfo(0).IsName("GoLeft -> Run") 
                     || anim.GetAnimatorTransitionInfo(0).IsName("Run -> GoLeft"))
                    {
                        CC.OntheMoveLeft = true;
                    }
                    
                }
                if(CC.transform.position.x < CC.TDFixedPos.x)
                {
                    if(anim.GetCurrentAnimatorStateInfo(0).IsName("GoRight") 
                    || anim.GetAnimatorTransitionInfo(0).IsName("GoRight -> Run") 
                    || anim.GetAnimatorTransitionInfo(0).IsName("Run -> GoRight"))
                    {
                        CC.OntheMoveRight = true;
                    }
                    
                }



                CC.BlockedBoxes = true;
            }

            // Score volumes never open lanes; if both lane flags are set, both directions open.
            if(col.gameObject.tag == "Player" && GoLeftAvailabe && !ScoreOBJ)
            {
                CC.GoLeftAvailable = true;
                Box.enabled = false;
            }
            if(col.gameObject.tag == "Player" && GoRightAvailabe && !ScoreOBJ)
            {
                CC.GoRightAvailable = true;
                Box.enabled = false;
            }
        }
    }

    /// <summary>
    /// Not gated by PlayTime, so blocked and grounded states can clear while paused.
    /// </summary>
    void OnTriggerExit(Collider col)
    {
        
        if(col.gameObject.layer == LayerMask.NameToLayer("Ground") && GroundOBJ && col.gameObject.name == currentCol)
        {
            CC.grounded = false;
            anim.SetBool("Ground", false);
            
        }

        if(col.gameObject.layer == LayerMask.NameToLayer("Ground") && BlockedUp && CC.PlatformTime == true)
        {
            CC.BlockedUp = false;
        }

        if(col.gameObject.layer == LayerMask.NameToLayer("Ground") && BlockedMiddle && CC.PlatformTime == true)
        {
            CC.BlockedMiddle = false;
        }

        if(col.gameObject.layer == LayerMask.NameToLayer("Wall") && BlockedDown && CC.PlatformTime == true)
        {
            CC.BlockedDown = false;
        }

        
        // SplitMetalBall is matched by name rather than by layer.
        if(col.gameObject.layer == LayerMask.NameToLayer("Ground") || col.gameObject.layer == LayerMask.NameToLayer("Boxes") || col.gameObject.layer == LayerMask.NameToLayer("Wall") || col.gameObject.name == "SplitMetalBall")
        {
            if(ScoreOBJ && CC.PlatformTime == true )
            {
                // Combo branch: no combo is counted while the Run state plays. Airborne sets
                // Jumping; grounded sets Sliding only in CC.SlideAnim's state. Restarting
                // WaitCombo extends the window.
                if(ComboScoreIn == true)
                {
                    if(!anim.GetCurrentAnimatorStateInfo(0).IsName("Run"))
                    {
                        if(!CC.grounded)
                        {
                            Jumping = true;
                            Sliding = false;
                        }
                        if(CC.grounded)
                        {
                            if(anim.GetCurrentAnimatorStateInfo(0).IsName(CC.SlideAnim))
                            {
                                Jumping = false;
                                Sliding = true;
                            }
                        }
                        ComboCounter +=1;
                        PM.ComboScoreDo = true;
                        // Stopping by name ends any pending WaitCombo on this behaviour, so only
                        // the newest 2-second window clears ComboScoreIn.
                        StopCoroutine("WaitCombo");
                        StartCoroutine("WaitCombo");
                    }
                    
                }
                
                // Reached only when no window is open; since this branch sets ComboScoreIn, the
                // airborne branch below cannot also fire.
                if(CC.grounded && ComboScoreIn == false)
                {
                    PM.SlideScoreDo = true;
                    ComboScoreIn = true;
                    StopCoroutine("WaitCombo");
                    StartCoroutine("WaitCombo");
                    ComboCounter = 1;
                }
                if(!CC.grounded && ComboScoreIn == false)
                {
                    PM.JumpScoreDo = true;
                    ComboScoreIn = true;
                    StopCoroutine("WaitCombo");
                    StartCoroutine("WaitCombo");
                    ComboCounter = 1;
                }
            }
        }
    }
        
    /// <summary>
    /// Realtime wait, so the combo window still runs out when Time.timeScale is changed.
    /// </summary>
    IEnumerator WaitCombo()
    {
        yield return new WaitForSecondsRealtime(2.0f);
        ComboScoreIn = false;
    }
}
