/*
 * Drives a runner character each physics step by building a forward velocity from a chain of
 * multipliers and moving the transform directly, while obstacle flags (BlockedUp, BlockedMiddle,
 * BlockedDown, BlockedBoxes, BalanceOut) stop the run by clearing PlatformTime and timed
 * coroutines later restore it. Update reads the first touch as a swipe to attack, jump, slide or
 * change lane. During balance sections it raycasts every touch against two box colliders to push a
 * balance handle. OnTriggerEnter and OnTriggerExit set the mode flags (stairs, balance, sliding,
 * lanes, reverb) that both loops read, and a repeating TDController call steps the sideways
 * position. TwoDementionTime and ThreeDementionTime are checked separately, and they decide which
 * axis is treated as forward or sideways.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.Audio;

public class MyCharacterController : MonoBehaviour
{
	CapsuleCollider col;
	Rigidbody rb;
	Vector3 velocity;
	[HideInInspector]
	public Animator anim;
	/// <summary>
	/// Forward input. FixedUpdate sets it to 1 while PlatformTime is true and to 0 otherwise, and
	/// it feeds the Animator "Speed" float and selects the velocity scaling branch.
	/// </summary>
	public float v;
	/// <summary>
	/// Captured from forwardSpeed in Start and used only as the baseline in the SlideJumpSpeed
	/// easing condition.
	/// </summary>
	float forwardSpeedStart;
	public float animSpeed = 1.5f;
	public float lookSmoother = 3f;
	public float useCurvesHeight = 0.5f;

	public float forwardSpeed = 7f;
	public float backwardSpeed = 2f;
	public float rotateSpeed = 2f;
	public float jumpPower = 3f;

	/// <summary>
	/// Seconds WaitPlatform waits before restoring PlatformTime. Obstacle handlers overwrite it
	/// with 2 or BalanceOutPTDelay before starting that coroutine.
	/// </summary>
	public float PlatformTimeDelay = 2.7f;
	public float BlockedUpPTDelay = 2.7f;
	public float BlockedMiddlePTDelay = 2.7f;
	public float BlockedDownPTDelay = 2.7f;
	public float BalanceOutPTDelay = 2.7f;

	/// <summary>
	/// Recomputed by a downward raycast in each FixedUpdate, so Update and the trigger callbacks
	/// see the value from the last physics step.
	/// </summary>
	public bool grounded = false;

	public bool BlockedUp;
	public bool BlockedDown;
	public bool BlockedMiddle;
	public bool BlockedBoxes;

	/// <summary>
	/// Speed multiplier eased toward a per-situation target: 1.05 in 2D, 1.65 in 3D, 0.9 going up,
	/// 0.6 on stairs, 0.3 balancing, and 0 while Done or BBoxSpeedDoer.
	/// </summary>
	public float forwardSpeedTDT = 1f;
	/// <summary>
	/// Master running flag. While it is false, v and PPSpeed are 0, swipes are ignored and an
	/// airborne character is pulled downward.
	/// </summary>
	public bool PlatformTime = true;

	public bool GoBack = false;
	Animation MCamAnim;

	public bool ThreeDementionTime = false;
	public bool TwoDementionTime = true;

	public bool FixeThePos;
	/// <summary>
	/// Z target that 2D mode eases toward. It starts at the spawn position and is replaced in 3D
	/// mode when a "Triggers" object is entered.
	/// </summary>
	public Vector3 FixedPos;
	private float startTime = 0.0f;
	private float endTime = 0.0f;
	private Vector3 startPos;
	private Vector3 endPos;
	private float swipeDistance;
	private float swipeTime;

	public string StartAnim = string.Empty;
	public string RunAnim = "Run";
	public string BalanceAnim = "Balance";
	public string JumpAnim = string.Empty;
	public string FallingDownAnim = string.Empty;
	public string BlockedMiddleAnim = string.Empty;
	public string BlockedUpAnim = string.Empty;
	public string SlideAnim = "ChanSlide";
	public string StairsRunBool = "StairsRun";
	public string BlockBoxeAnim = string.Empty;

	string CollidedTrigger = string.Empty;
	public bool GoLeftAvailable = false;
	public bool GoRightAvailable = false;

	public bool StairsRun;
	public bool StairsRunDown;
	public bool GoingUp;
	public bool Playable = true;

	public bool BalanceTime = false;
	public bool BalanceOut = false;
	public Transform BalanceHandle;
	public Transform BalanceCenter;
	public Animator BalanceBar;
	Rigidbody BalanceHandleBody;
	public Animation Root;
	public Animation FaceRoot;

	public ProjectileFollow1 CamFollow;

	public bool DoAudioFadeIn = true;

	/// <summary>
	/// A swipe counts only if it finishes in under maxTime seconds and covers more than
	/// minSwipeDist screen pixels.
	/// </summary>
	public float maxTime = 0.5f;
	public float minSwipeDist = 50f;
	/// <summary>
	/// Raised when boxes are hit. While it is set, forwardSpeedTDT decays toward 0 and sideways
	/// steps use 0.035 instead of 0.03. WaitBBoxSpeedDoer clears it after 1.7 s.
	/// </summary>
	public bool BBoxSpeedDoer = false;
	public bool StartAnimatorActive;
	public float GroundedHeight = 0.5f;
	public float HeightOffset = 0.25f;
	public LayerMask GroundLayer;

	/// <summary>
	/// Interval, in seconds, of the InvokeRepeating schedule that calls TDController.
	/// </summary>
	public float TDRepeaingTime = 0.005f;
	public Transform EnergyBarFill;
	public AudioSource JumpAudio;
	public AudioSource RunAudio;
	public AudioSource SlideAudio;
	public AudioSource LandAudio;
	public AudioSource BlockedAudio;
	public AudioSource BlockedBoxesAudio;
	public AudioSource BalaceWalkAudio;
	public AudioSource StairsRunAudio;
	public float RequiredGem = 0.5f;

	public AudioSource AttackAudio;
	public AudioReverbFilter AudioReverbHolder;
	bool ReverbIn;
	bool ReverbOut;

	/// <summary>
	/// Multiplier snapped to 0 when PlatformTime goes false and eased back toward 1 once it is
	/// true, so running resumes gradually after a stall.
	/// </summary>
	private float PPSpeed = 1f;
	/// <summary>
	/// Stops a second attack block from firing during the same swipe. It is set back to true at the
	/// end of each right-swipe handling.
	/// </summary>
	private bool DoAttack = true;
	public float TriggerXD = 1f;
	public float AttackSpeed = 1f;
	public string AttackAnim = "ChanAttack1";

	/// <summary>
	/// Attack1 and Attack2 form a three-step ground combo. Successive right swipes play
	/// ChanAttack1, then ChanAttack3, then ChanAttack2, and the last step sets Attack1 again.
	/// </summary>
	private bool Attack1 = true;

	[HideInInspector]
	public Vector3 Left;
	[HideInInspector]
	public Vector3 Middle;
	[HideInInspector]
	public Vector3 Right;
	[HideInInspector]
	public Vector3 TDFixedPos;

	public bool InLeft;
	public bool InMiddle;
	public bool InRight;

	public bool FixedPosPlayTime = false;

	/// <summary>
	/// Read by TDController to step the X position toward TDFixedPos.x.
	/// </summary>
	public bool GoingLeft;
	public bool GoingRight;
	bool PlayLeftRight;

	/// <summary>
	/// When set, Start runs WaitPlatformStart, which sets PlatformTime true after
	/// DelayPlatformTimeTrue seconds.
	/// </summary>
	public bool GetPlatformTrue;
	public float DelayPlatformTimeTrue;

	/// <summary>
	/// Once true, forwardSpeedTDT decays to 0, sideways moves and obstacle reactions stop, and
	/// WaitPlatform and WaitPlatformTrue no longer restore PlatformTime.
	/// </summary>
	public bool Done;
	public bool CrossTimeLeft;
	public bool CrossTimeRight;
	/// <summary>
	/// Selects the sideways-blocked animations instead of the head-on ones. The timer coroutines
	/// clear both flags.
	/// </summary>
	public bool OntheMoveRight;
	public bool OntheMoveLeft;
	public bool DoGoBackMiddle;

	private float TargetPos;

	public bool PlayAnimation = false;
	public float DelayStartAnim;
	public float PGSpeed = 1f;
	public float SlideJumpSpeed = 1f;

	public ParticleSystem DustRun;
	public ParticleSystem TGDust;

	/// <summary>
	/// Edge detector, so the landing dust and the AirAttack reset happen once per landing.
	/// </summary>
	bool EntertGround;
	/// <summary>
	/// Set during a running sideways move so TGDust plays once when that move stops.
	/// </summary>
	bool LeftRightDust;

	public int DronCount;
	public int EnergyBoostCount;
	public bool BlockedDone;
	public PauseMenu PM;

	/// <summary>
	/// Cooldown gates. A pickup or hit clears them, and WaitGetEnergy or WaitGetHurt restores them
	/// after 0.75 s.
	/// </summary>
	bool GetEnergy = true;
	bool GetHurt = true;
	[HideInInspector]
	public Vector3 CheckPointPos;

	public bool CheckpointReached;

	bool CamMiddle;

	public bool SDBool;

	public string SlidingDownAnim = "SlidingDown";
	CapsuleCollider AOCapsule;
	CapsuleCollider AO1Capsule;

	public BoxCollider LeftBL;
	public BoxCollider RightBL;
	/// <summary>
	/// Keep a held finger from pushing the balance handle again every frame. They are cleared when
	/// a touch ends.
	/// </summary>
	private bool LeftBLTouched;
	private bool RightBLTouched;
	public Camera Cam;

	bool Attack2;
	/// <summary>
	/// Fall detection state. LastGroundY records the height at take-off, and WaitDoGroundUp
	/// compares it 0.6 s later to decide whether to set the Animator "Spine" bool.
	/// </summary>
	bool DoGroundUp;
	bool Spine;
	float LastGroundY;

	public PlayerCollisions TagScore;
	Animator SwipeTutorial;

	public bool Riku;

	void Start()
	{
		// Volume starts at 0 so the fade-in below ramps up from silence. FadeAudio does nothing if
		// the volume is already 1.
		if (DoAudioFadeIn)
		{
			AudioListener.volume = 0;
		}
		AOCapsule = GameObject.FindGameObjectWithTag("AndroidOne").GetComponent<CapsuleCollider>();
		AO1Capsule = GameObject.FindGameObjectWithTag("AndroidTwo").GetComponent<CapsuleCollider>();
		SwipeTutorial = GameObject.Find("SwipeTutorial").GetComponent<Animator>();

		// Both fixed positions start at the spawn point. FixedUpdate keeps Z within 0.05 of
		// TDFixedPos.z on every step.
		TDFixedPos = transform.position;
		FixedPos = transform.position;
		BalanceHandleBody = BalanceHandle.gameObject.GetComponent<Rigidbody>();
		MCamAnim = Camera.main.GetComponent<Animation>();
		forwardSpeedStart = forwardSpeed;
		anim = GetComponent<Animator>();
		col = GetComponent<CapsuleCollider>();
		// Physics contacts between the character capsule and the two tagged capsules are disabled,
		// so those objects never block or push the character.
		Physics.IgnoreCollision(col, AOCapsule);
		Physics.IgnoreCollision(col, AO1Capsule);
		rb = GetComponent<Rigidbody>();

		CheckPointPos = transform.position;

		if (PlayAnimation)
		{
			StartCoroutine("WaitStartAnim");
		}
		if (DoAudioFadeIn)
		{
			StartCoroutine(FadeAudio(2f, Fade.In));
		}
		if (GetPlatformTrue)
		{
			StartCoroutine("WaitPlatformStart");
		}
		if (StartAnimatorActive)
		{
			anim.enabled = true;
		}
		// TDController runs on its own timer from time 0, separate from Update and FixedUpdate.
		InvokeRepeating("TDController", 0f, TDRepeaingTime);
	}
	/// <summary>
	/// Resets run state for a restart. Position, BlockedUp, BlockedBoxes and BalanceOut are not
	/// touched here.
	/// </summary>
	public void StartOver()
	{
		Done = false;
		// Sets the energy bar's X scale to a fixed width and keeps Y and Z.
		EnergyBarFill.localScale = new Vector3(5.49457f, EnergyBarFill.localScale.y, EnergyBarFill.localScale.z);
		// The fade-out is played only when the bar is in its fade-in state, so a hidden bar is not
		// animated again.
		if (BalanceBar.GetCurrentAnimatorStateInfo(0).IsName("BalanceBarFadeIn"))
		{
			BalanceBar.Play("BalanceBarFadeOut");
		}
		StairsRun = false;
		RequiredGem = .5f;

		SDBool = false;
		BlockedDone = false;
		BlockedDown = false;
		BlockedMiddle = false;

		StairsRunDown = false;
		BalanceTime = false;
		DoGroundUp = false;
		GoingUp = false;

		CamFollow.StairsView = false;
		CamFollow.SlidingDownView = false;
		CamFollow.BalanceTime = false;
		BBoxSpeedDoer = false;
		PlatformTime = true;

		GetEnergy = true;
		GetHurt = true;

		PGSpeed = 1f;
	}
	/// <summary>
	/// Runs on the InvokeRepeating schedule, so its step sizes (0.07, 0.03, 0.035 and 0.028 units)
	/// apply per call and are not scaled by time. The movement speed therefore depends on
	/// TDRepeaingTime.
	/// </summary>
	void TDController()
	{
		if ((ThreeDementionTime) && (FixedPosPlayTime && !Done))
		{
			// A local copy of X is used so each branch moves on from the updated value. For
			// example, with pos 2.0, target 0, GoingLeft and PlatformTime, one call moves to 1.93.
			float pos = transform.position.x;
			float FP = (TDFixedPos.x);

			if (!GoingRight && !GoingLeft)
			{
				// With no sideways move requested, X eases toward TDFixedPos.x at a rate of
				// deltaTime times 2.
				transform.position = Vector3.Lerp(transform.position, new Vector3(TDFixedPos.x, transform.position.y, transform.position.z), Time.deltaTime * 2f);

			}
			if ((pos > FP) && GoingLeft && PlatformTime)
			{
				if (!grounded)
				{
					// Leaving the ground cancels the sideways animation for this move.
					PlayLeftRight = false;
				}
				if (grounded && PlayLeftRight)
				{
					anim.CrossFade("GoLeft", 0.25f);
					PlayLeftRight = false;
				}
				if (!LeftRightDust)
				{
					LeftRightDust = true;
				}
				pos -= .07f;
				transform.position = new Vector3(pos, transform.position.y, transform.position.z);

			}
			else if (!GoingRight)
			{
				// Reached when the left move is finished or not requested and no right move is
				// active, so the landing dust plays once as the move ends.
				if (LeftRightDust)
				{
					TGDust.Play();
					LeftRightDust = false;
				}
			}
			if ((pos < FP) && GoingRight && PlatformTime)
			{
				if (!grounded)
				{
					PlayLeftRight = false;
				}
				if (grounded && PlayLeftRight)
				{
					anim.CrossFade("GoRight", 0.25f);
					PlayLeftRight = false;
				}
				if (!LeftRightDust)
				{
					LeftRightDust = true;
				}
				pos += .07f;
				transform.position = new Vector3(pos, transform.position.y, transform.position.z);
			}
			else if (!GoingLeft)
			{
				if (LeftRightDust)
				{
					TGDust.Play();
					LeftRightDust = false;
				}
			}
			// While PlatformTime is false the sideways steps shrink to 0.03, or to 0.035 while
			// BBoxSpeedDoer is set.
			if ((pos > FP) && GoingLeft && !PlatformTime && !BBoxSpeedDoer)
			{
				pos -= .03f;
				transform.position = new Vector3(pos, transform.position.y, transform.position.z);
			}
			if ((pos < FP) && GoingRight && !PlatformTime && !BBoxSpeedDoer)
			{
				pos += .03f;
				transform.position = new Vector3(pos, transform.position.y, transform.position.z);
			}

			if ((pos > FP) && GoingLeft && !PlatformTime && BBoxSpeedDoer)
			{
				pos -= .035f;
				transform.position = new Vector3(pos, transform.position.y, transform.position.z);
			}
			if ((pos < FP) && GoingRight && !PlatformTime && BBoxSpeedDoer)
			{
				pos += .035f;
				transform.position = new Vector3(pos, transform.position.y, transform.position.z);
			}
		}

		// Steps Z (3D) or X (2D) down by 0.028 per call until it is no longer above TargetPos,
		// then clears the request.
		if ((ThreeDementionTime) && (DoGoBackMiddle && !Done))
		{
			float pos = transform.position.z;
			if (TargetPos < pos)
			{
				pos -= 0.028f;
				transform.position = new Vector3(transform.position.x, transform.position.y, pos);

			}
			else if (ThreeDementionTime)
			{
				DoGoBackMiddle = false;
			}
		}
		if ((TwoDementionTime) && (DoGoBackMiddle && !Done))
		{
			float pos = transform.position.x;
			if (TargetPos < pos)
			{
				pos -= 0.028f;
				transform.position = new Vector3(pos, transform.position.y, transform.position.z);

			}
			else if (TwoDementionTime)
			{
				DoGoBackMiddle = false;
			}
		}
	}
	public enum Fade { In, Out };
	/// <summary>
	/// i advances by deltaTime/timer per iteration, so the volume moves from start to end over
	/// about timer seconds. With timer 2 and deltaTime 0.02, i grows by 0.01 per iteration, and
	/// Lerp clamps i so the last value is exactly end.
	/// </summary>
	public IEnumerator FadeAudio(float timer, Fade fadeType)
	{
		if (AudioListener.volume < 1f)
		{
			float start = fadeType == Fade.In ? 0f : 1.0f;
			float end = fadeType == Fade.In ? 1.0f : 0.0f;
			float i = 0.0f;
			float step = 1.0f / timer;

			while (i <= 1f)
			{
				i += step * Time.deltaTime;
				AudioListener.volume = Mathf.Lerp(start, end, i);
				yield return new WaitForSeconds(step * Time.deltaTime);
			}
		}
	}
	void Update()
	{
		// 2D swipes use only the first touch. The start is captured on Began and evaluated on
		// Ended; for example, 0.3 s and 120 px pass the default 0.5 s and 50 px limits.
		if ((TwoDementionTime) && (Input.touchCount > 0))
		{
			Touch touch = Input.GetTouch(0);

			if (touch.phase == TouchPhase.Began)
			{
				startTime = Time.time;
				startPos = touch.position;
			}
			else if (touch.phase == TouchPhase.Ended)
			{
				endTime = Time.time;
				endPos = touch.position;

				swipeDistance = (endPos - startPos).magnitude;
				swipeTime = endTime - startTime;

				if (swipeTime < maxTime && swipeDistance > minSwipeDist)
				{
					Vector2 swipe = endPos - startPos;

					// A swipe is horizontal when |x| > |y|. In 2D only rightward swipes act, and a
					// swipe with |x| == |y| matches neither branch.
					if (Mathf.Abs(swipe.x) > Mathf.Abs(swipe.y) && Playable && PlatformTime && !StairsRun && !BalanceTime && !BBoxSpeedDoer && !Done)
					{
						if (swipe.x > 0)
						{
							// Dismisses the tutorial prompt, records completion on
							// GameControl.control and unpauses. timeScale is set to 1 before
							// WaitSwipeAC starts because WaitForSeconds counts scaled time and
							// would not finish at a scale of 0.
							if (PM.RightTutorial)
							{
								StopCoroutine("WaitSwipeAC");
								SwipeTutorial.Play("SwipeRightOut");
								PM.RightTutorial = false;
								GameControl.control.RightTutorial = "Yes";
								AudioListener.volume = 1;
								PM.IsPaused = false;
								PM.PlayTime = true;
								Time.timeScale = 1;
								StartCoroutine("WaitSwipeAC");
							}
							// This tutorial unpauses through AudioListener.pause instead of
							// resetting the volume.
							if (PM.RightTutorial1)
							{
								StopCoroutine("WaitSwipeAC");
								SwipeTutorial.Play("SwipeRightOut");
								PM.RightTutorial1 = false;
								GameControl.control.RightTutorial1 = "Yes";
								AudioListener.pause = false;
								PM.IsPaused = false;
								PM.PlayTime = true;
								Time.timeScale = 1;
								StartCoroutine("WaitSwipeAC");
							}
							// Attack1 plays ChanAttack1 and arms Attack2. Because DoAttack is then
							// false, the later blocks skip this swipe, so each swipe advances the
							// combo by exactly one step.
							if (Attack1)
							{
								if (!anim.GetCurrentAnimatorStateInfo(0).IsName("ChanAttack1") && DoAttack && grounded)
								{
									AttackSpeed = 2f;
									SlideJumpSpeed = 1f;
									anim.Play("ChanAttack1");
									AttackAudio.Play();
									DoAttack = false;
									Attack1 = false;
									Attack2 = true;
								}
							}
							if (Attack2)
							{
								if (!anim.GetCurrentAnimatorStateInfo(0).IsName("ChanAttack3") && DoAttack && grounded)
								{
									AttackSpeed = 2f;
									SlideJumpSpeed = 1f;
									anim.Play("ChanAttack3");
									JumpAudio.Play();
									StartCoroutine("WaitAttackAudio");
									DoAttack = false;
									Attack2 = false;
								}
							}
							if (!Attack1 && !Attack2)
							{
								if (!anim.GetCurrentAnimatorStateInfo(0).IsName("ChanAttack2") && DoAttack && grounded)
								{
									AttackSpeed = 2f;
									SlideJumpSpeed = 1f;
									anim.Play("ChanAttack2");
									JumpAudio.Play();
									DoAttack = false;
									Attack1 = true;
								}
							}
							// An airborne swipe sets the Animator AirAttack bool instead, and
							// FixedUpdate clears it on landing.
							if (!anim.GetCurrentAnimatorStateInfo(0).IsName("ChanAttackAir") && DoAttack && !grounded)
							{
								AttackSpeed = 2f;
								SlideJumpSpeed = 1f;
								anim.SetBool("AirAttack", true);
								JumpAudio.Play();
								DoAttack = false;
							}
							DoAttack = true;
						}
					}
					if (Mathf.Abs(swipe.x) < Mathf.Abs(swipe.y) && Playable && PlatformTime && !StairsRun && !BalanceTime && !BBoxSpeedDoer && !Done)
					{
						if (swipe.y > 0)
						{
							if (PM.UpTutorial)
							{
								StopCoroutine("WaitSwipeAC");
								SwipeTutorial.Play("SwipeUpOut");
								PM.UpTutorial = false;
								GameControl.control.UpTutorial = "Yes";
								AudioListener.volume = 1;
								PM.IsPaused = false;
								PM.PlayTime = true;
								Time.timeScale = 1;
								StartCoroutine("WaitSwipeAC");
							}
							// Jump checks grounded itself; this outer check also keeps the speed
							// resets and jump sound from running in the air.
							if (grounded)
							{
								Jump();
								AttackSpeed = 1f;
								SlideJumpSpeed = 1f;
								JumpAudio.Play();
							}
						}
						if (swipe.y < 0)
						{
							if (PM.DownTutorial)
							{
								StopCoroutine("WaitSwipeAC");
								SwipeTutorial.Play("SwipeDownOut");
								PM.DownTutorial = false;
								GameControl.control.DownTutorial = "Yes";
								AudioListener.volume = 1;
								PM.IsPaused = false;
								PM.PlayTime = true;
								Time.timeScale = 1;
								StartCoroutine("WaitSwipeAC");
							}

							// The slide is not restarted if the Animator is already in the slide
							// state.
							if (!anim.GetCurrentAnimatorStateInfo(0).IsName(SlideAnim))
							{
								anim.CrossFade(SlideAnim, 0.2f);
								AttackSpeed = 1f;
								SlideJumpSpeed = 1f;
								SlideAudio.Play();
							}
						}
					}
				}
			}
		}

		// 3D swipes share the same start and end fields. A lane change needs the matching
		// Go*Available flag, and the flag is consumed so only one change happens per lane-trigger
		// entry.
		if ((ThreeDementionTime) && (Input.touchCount > 0))
		{
			Touch touch = Input.GetTouch(0);

			if (touch.phase == TouchPhase.Began)
			{
				startTime = Time.time;
				startPos = touch.position;
			}
			else if (touch.phase == TouchPhase.Ended)
			{
				endTime = Time.time;
				endPos = touch.position;

				swipeDistance = (endPos - startPos).magnitude;
				swipeTime = endTime - startTime;

				if (swipeTime < maxTime && swipeDistance > minSwipeDist)
				{
					Vector2 swipe = endPos - startPos;

					if (Mathf.Abs(swipe.x) > Mathf.Abs(swipe.y) && Playable && PlatformTime && !StairsRun && !BalanceTime && !BBoxSpeedDoer && !Done)
					{
						if (swipe.x > 0 && GoRightAvailable)
						{
							anim.Play("GoRight");
							GoRightAvailable = false;
						}
						if (swipe.x < 0 && GoLeftAvailable)
						{
							anim.Play("GoLeft");
							GoLeftAvailable = false;
						}
					}
					// Unlike 2D, this vertical branch requires the character to be grounded for
					// both jump and slide.
					if (Mathf.Abs(swipe.x) < Mathf.Abs(swipe.y) && Playable && PlatformTime && !StairsRun && !BalanceTime && !BBoxSpeedDoer && grounded && !Done)
					{
						if (swipe.y > 0)
						{
							Jump();
							JumpAudio.Play();

						}
						if (swipe.y < 0)
						{
							if (!anim.GetCurrentAnimatorStateInfo(0).IsName(SlideAnim))
							{
								anim.CrossFade(SlideAnim, 0.2f);
								SlideAudio.Play();

							}
						}
					}
				}
			}
		}
		if (Input.touchCount > 0)
		{
			// Balance taps are read only while unpaused and playing, or while the balance tutorial
			// is showing.
			if ((!PM.IsPaused && PM.PlayTime) || PM.BalanceTutorial)
			{
				if ((BalanceTime) && PlatformTime)
				{
					for (int i = 0; i < Input.touchCount; i++)
					{
						Ray raycast = Cam.ScreenPointToRay(Input.GetTouch(i).position);
						RaycastHit raycastHit;
						if (Physics.Raycast(raycast, out raycastHit))
						{
							if (raycastHit.collider == LeftBL)
							{
								if (!LeftBLTouched)
								{
									if (PM.BalanceTutorial)
									{
										StopCoroutine("WaitSwipeAC");
										SwipeTutorial.Play("BalanceTOut");
										PM.BalanceTutorial = false;
										GameControl.control.BalanceTutorial = "Yes";
										AudioListener.volume = 1;
										PM.IsPaused = false;
										PM.PlayTime = true;
										Time.timeScale = 1;
										StartCoroutine("WaitSwipeAC");
										GameControl.control.Save();
									}
									// Velocity is zeroed before a VelocityChange of 0.1, so each
									// tap leaves the handle moving at exactly 0.1 units/s sideways
									// whatever its earlier motion. Vector2.left widens to (-1, 0,
									// 0).
									BalanceHandleBody.velocity = Vector3.zero;
									BalanceHandleBody.AddForce(Vector2.left * 0.1f, ForceMode.VelocityChange);
									LeftBLTouched = true;
								}
							}
							if (raycastHit.collider == RightBL)
							{
								if (!RightBLTouched)
								{
									if (PM.BalanceTutorial)
									{
										StopCoroutine("WaitSwipeAC");
										SwipeTutorial.Play("BalanceTOut");
										PM.BalanceTutorial = false;
										GameControl.control.BalanceTutorial = "Yes";
										AudioListener.volume = 1;
										PM.IsPaused = false;
										PM.PlayTime = true;
										Time.timeScale = 1;
										StartCoroutine("WaitSwipeAC");
										GameControl.control.Save();
									}
									BalanceHandleBody.velocity = Vector3.zero;
									BalanceHandleBody.AddForce(Vector2.right * 0.1f, ForceMode.VelocityChange);
									RightBLTouched = true;
								}

							}
						}
						else
						{
							// A touch that ends over nothing clears both pressed flags.
							if (Input.GetTouch(i).phase.Equals(TouchPhase.Ended))
							{
								TouchEnded();
							}
						}
						if (Physics.Raycast(raycast, out raycastHit))
						{
							// A touch that ends over a button clears only that button's pressed
							// flag.
							if (Input.GetTouch(i).phase == TouchPhase.Ended)
							{
								if (LeftBLTouched)
								{
									if (raycastHit.collider == LeftBL)
									{
										LeftBLTouched = false;
									}
								}
								if (RightBLTouched)
								{
									if (raycastHit.collider == RightBL)
									{
										RightBLTouched = false;
									}
								}
							}
						}
					}
				}
			}
		}
	}

	void FixedUpdate()
	{
		if (!grounded)
		{
			// While falling, vertical velocity eases toward half its value. For example, with vy
			// -10 and deltaTime 0.02, the lerp factor is 0.08 and vy becomes -9.6.
			if (rb.velocity.y < 0f)
			{
				rb.velocity = Vector3.Lerp(rb.velocity, new Vector3(rb.velocity.x, (rb.velocity.y * 0.5f), rb.velocity.z), Time.deltaTime * 4f);
			}
		}
		if (Done)
		{
			forwardSpeedTDT = Mathf.Lerp(forwardSpeedTDT, 0f, Time.deltaTime * 3);
		}
		// After a head-on block, an airborne character is pulled down 5 units scaled by deltaTime
		// times 2.
		if (BlockedDone && !grounded)
		{
			transform.position = Vector3.Lerp(transform.position, transform.position - new Vector3(0f, 5f, 0f), Time.deltaTime * 2);
		}

		// In both modes, Z is snapped back to TDFixedPos.z whenever it drifts more than 0.05 away.
		if (transform.position.z < TDFixedPos.z - 0.05f || transform.position.z > TDFixedPos.z + 0.05f)
		{
			transform.position = new Vector3(transform.position.x, transform.position.y, TDFixedPos.z);
		}
		if (Input.GetButtonDown("Jump"))
		{
			if (!anim.GetCurrentAnimatorStateInfo(0).IsName("ChanAttack1"))
			{
				AttackSpeed = 2f;
				SlideJumpSpeed = 1f;
				anim.Play("ChanAttack1");
				AttackAudio.Play();
			}
		}
		// Eases CamFollow.XDistance toward TriggerXD inside a CamMiddle zone and toward 8 outside
		// it. The 0.01 margins stop the lerp once it is close.
		if (CamMiddle && CamFollow.XDistance > TriggerXD + 0.01f)
		{
			CamFollow.XDistance = Mathf.Lerp(CamFollow.XDistance, TriggerXD, Time.deltaTime * 0.2f);
		}
		if (!CamMiddle && CamFollow.XDistance < 7.99f)
		{
			CamFollow.XDistance = Mathf.Lerp(CamFollow.XDistance, 8f, Time.deltaTime * 0.5f);
		}
		// Run audio follows the Animator's four run states and starts or stops only on a change.
		if (anim.GetCurrentAnimatorStateInfo(0).IsName(RunAnim) || anim.GetCurrentAnimatorStateInfo(0).IsName("RunLookLeftPlayTime") || anim.GetCurrentAnimatorStateInfo(0).IsName("RunLookRight") || anim.GetCurrentAnimatorStateInfo(0).IsName("RunLookLeft"))
		{
			if (!RunAudio.isPlaying)
			{
				RunAudio.Play();
			}
		}
		else
		{
			if (RunAudio.isPlaying)
			{
				RunAudio.Stop();
			}
		}
		if (anim.GetCurrentAnimatorStateInfo(0).IsName(BalanceAnim))
		{
			if (!BalaceWalkAudio.isPlaying)
			{
				BalaceWalkAudio.Play();
			}
		}
		else
		{
			if (BalaceWalkAudio.isPlaying)
			{
				BalaceWalkAudio.Stop();
			}
		}
		if (rb.drag > 0.1f)
		{
			rb.drag = Mathf.Lerp(rb.drag, 0, Time.deltaTime * 6f);
		}
		// LandAudio's enabled state also serves as a landed marker: it is enabled on the first
		// grounded step during play and disabled once the character is airborne.
		if (grounded && !LandAudio.enabled && PM.PlayTime)
		{
			LandAudio.enabled = true;
			rb.drag = 100000f;
		}
		if (!grounded && LandAudio.enabled)
		{
			LandAudio.enabled = false;
		}
		// Reverb decay eases toward 2.5 until it passes 2 inside an AudioFilter zone, and toward
		// 0.1 until it drops below 0.2 after leaving it.
		if (ReverbIn)
		{
			if (AudioReverbHolder.decayTime < 2f)
				AudioReverbHolder.decayTime = Mathf.Lerp(AudioReverbHolder.decayTime, 2.5f, Time.deltaTime * 0.8f);
		}
		if (ReverbOut)
		{
			if (AudioReverbHolder.decayTime > 0.2f)
				AudioReverbHolder.decayTime = Mathf.Lerp(AudioReverbHolder.decayTime, 0.1f, Time.deltaTime * 0.8f);
		}

		// The ray starts HeightOffset above the pivot and is GroundedHeight + HeightOffset long,
		// so it reaches GroundedHeight below the pivot; with the defaults it starts 0.25 above and
		// reaches 0.5 below.
		if (Physics.Raycast(
				new Vector3(transform.position.x, transform.position.y + HeightOffset, transform.position.z),
				Vector3.down,
				GroundedHeight + HeightOffset,
				GroundLayer
			)
		)
		{
			grounded = true;
		}
		else
		{
			grounded = false;
		}
		if (grounded && !EntertGround)
		{
			TGDust.Play();
			anim.SetBool("AirAttack", false);
			EntertGround = true;
		}
		if (!grounded && EntertGround)
		{
			EntertGround = false;
		}
		anim.SetBool("Ground", grounded);

		// On leaving the ground, the take-off height is recorded and the 0.6 s fall check starts.
		if (!grounded && !DoGroundUp)
		{
			StartCoroutine("WaitDoGroundUp");
			LastGroundY = transform.position.y;
			DoGroundUp = true;
		}
		if (!grounded)
		{
			// Stairs and slides cancel the fall check so those descents never set the Spine bool.
			if (StairsRun || SDBool || StairsRunDown)
			{
				if (DoGroundUp)
				{
					StopCoroutine("WaitDoGroundUp");
					StopCoroutine("WaitSpineFalse");
					Spine = false;
					anim.SetBool("Spine", false);
					DoGroundUp = false;
				}
			}
		}
		// Landing before the check fires stops it. If Spine is already set, it is cleared 0.5 s
		// later by WaitSpineFalse.
		if (grounded && DoGroundUp)
		{
			if (!Spine)
			{
				StopCoroutine("WaitDoGroundUp");
			}
			DoGroundUp = false;
			if (Spine)
			{
				StartCoroutine("WaitSpineFalse");
			}
		}
		anim.SetFloat("Speed", v);
		anim.speed = animSpeed;
		// Built in local space as (0, vy, v) and converted to world space only after the obstacle
		// checks.
		velocity = new Vector3(0, rb.velocity.y, v);

		// && binds tighter than ||, so drag is 20 when grounded and moving down, or when moving up
		// on stairs; otherwise it is 0.
		if ((grounded && (rb.velocity.y < 0 || rb.velocity.y > 0 && StairsRun)))
		{
			rb.drag = 20;
		}
		else
		{
			rb.drag = 0;
		}

		// Runs only while PlatformTime is true and then clears it, so it fires once. WaitPlatform
		// clears the flags and resumes after 2 s, and each hit costs 0.4 of the energy bar's X
		// scale.
		if (BlockedUp && PlatformTime && !StairsRun)
		{
			PGSpeed = 1f;
			MCamAnim.Play("CamShakeHurt");
			BlockedAudio.Play();
			PlatformTimeDelay = 2f;
			EnergyBarFill.localScale = new Vector3(EnergyBarFill.localScale.x - 0.4f, EnergyBarFill.localScale.y, EnergyBarFill.localScale.z);
			anim.CrossFade(BlockedUpAnim, 0.2f);
			StartCoroutine("WaitPlatform");
			PlatformTimeDelay = 2f;
			PlatformTime = false;
		}

		// A head-on middle block empties the energy bar and sets BlockedDone. No coroutine here
		// turns PlatformTime back on.
		if (!BlockedUp && BlockedMiddle && PlatformTime && !StairsRun && !OntheMoveLeft && !OntheMoveRight && !Done)
		{
			PGSpeed = 1f;
			BlockedDone = true;
			anim.SetBool("BlockedDone", true);

			MCamAnim.Play("CamShakeHurt");
			BlockedAudio.Play();
			EnergyBarFill.localScale = new Vector3(EnergyBarFill.localScale.x - EnergyBarFill.localScale.x, EnergyBarFill.localScale.y, EnergyBarFill.localScale.z);
			anim.CrossFade(BlockedMiddleAnim, 0.2f);
			PlatformTime = false;
		}

		// The head-on branch above clears PlatformTime, so in a given step only one of it or this
		// sideways branch runs.
		if (!BlockedUp && BlockedMiddle && PlatformTime && !StairsRun)
		{
			if (OntheMoveLeft || OntheMoveRight)
			{
				if (!Done)
				{
					PGSpeed = 1f;
					MCamAnim.Play("CamShakeHurt");
					BlockedAudio.Play();
					if (OntheMoveLeft)
					{
						anim.CrossFade("BlockedGoLeft", 0.2f);
					}
					if (OntheMoveRight)
					{
						anim.CrossFade("BlockedGoRight", 0.2f);
					}
					PlatformTimeDelay = 2f;
					StartCoroutine("WaitPlatform");
					PlatformTime = false;
				}
			}
		}

		// Same as the head-on middle block, but used only when the upper and middle flags are
		// clear.
		if (!BlockedUp && !BlockedMiddle && BlockedDown && PlatformTime && !StairsRun && !OntheMoveLeft && !OntheMoveRight && !Done)
		{
			PGSpeed = 1f;
			BlockedDone = true;
			anim.SetBool("BlockedDone", true);
			MCamAnim.Play("CamShakeHurt");
			BlockedAudio.Play();
			EnergyBarFill.localScale = new Vector3(EnergyBarFill.localScale.x - EnergyBarFill.localScale.x, EnergyBarFill.localScale.y, EnergyBarFill.localScale.z);

			anim.CrossFade(BlockedMiddleAnim, 0.2f);
			PlatformTime = false;
		}

		// The sideways low block also costs 0.4 energy, unlike the sideways middle block.
		if (!BlockedUp && !BlockedMiddle && BlockedDown && PlatformTime && !StairsRun)
		{
			if (OntheMoveLeft || OntheMoveRight)
			{
				if (!Done)
				{
					PGSpeed = 1f;
					MCamAnim.Play("CamShakeHurt");
					BlockedAudio.Play();
					PlatformTimeDelay = 2f;
					EnergyBarFill.localScale = new Vector3(EnergyBarFill.localScale.x - 0.4f, EnergyBarFill.localScale.y, EnergyBarFill.localScale.z);
					if (OntheMoveLeft)
					{
						anim.CrossFade("BlockedGoLeft", 0.2f);
					}
					if (OntheMoveRight)
					{
						anim.CrossFade("BlockedGoRight", 0.2f);
					}
					StartCoroutine("WaitPlatform");
					PlatformTimeDelay = 2f;
					PlatformTime = false;
				}
			}
		}
		// The flag is consumed at once. Running continues for 0.7 s, stops until 1.73 s, and
		// BBoxSpeedDoer clears at 1.7 s. Enemy and Electric hits raise this flag after taking 0.7,
		// so each hit costs 1.1 in total.
		if (BlockedBoxes && PlatformTime && !StairsRun && !OntheMoveLeft && !OntheMoveRight && !Done)
		{
			PGSpeed = 1f;
			BBoxSpeedDoer = true;
			BlockedBoxesAudio.Play();
			StartCoroutine("WaitPlatformFalse");
			StartCoroutine("WaitPlatformTrue");

			MCamAnim.Play("CamShakeHurt");
			StartCoroutine("WaitBBoxSpeedDoer");
			anim.CrossFade(BlockBoxeAnim, 0.2f);
			EnergyBarFill.localScale = new Vector3(EnergyBarFill.localScale.x - 0.4f, EnergyBarFill.localScale.y, EnergyBarFill.localScale.z);
			BlockedBoxes = false;

		}
		// The head-on branch clears BlockedBoxes, so this sideways branch cannot also run in the
		// same step.
		if (BlockedBoxes && PlatformTime && !StairsRun)
		{
			if (OntheMoveLeft || OntheMoveRight)
			{
				if (!Done)
				{
					PGSpeed = 1f;
					BBoxSpeedDoer = true;
					TGDust.Play();
					BlockedBoxesAudio.Play();
					StartCoroutine("WaitPlatformFalse");
					StartCoroutine("WaitPlatformTrue");

					MCamAnim.Play("CamShakeHurt");
					StartCoroutine("WaitBBoxSpeedDoer");
					if (OntheMoveLeft)
					{
						anim.CrossFade("GoLeftBlock", 0.5f);
					}
					if (OntheMoveRight)
					{
						anim.CrossFade("GoRightBlock", 0.5f);
					}
					EnergyBarFill.localScale = new Vector3(EnergyBarFill.localScale.x - 0.4f, EnergyBarFill.localScale.y, EnergyBarFill.localScale.z);
					BlockedBoxes = false;
				}
			}
		}
		// Costs 0.35 energy and stops running for BalanceOutPTDelay seconds, 2.7 by default.
		if (BalanceOut && PlatformTime && !StairsRun && !Done)
		{
			PGSpeed = 1f;
			EnergyBarFill.localScale = new Vector3(EnergyBarFill.localScale.x - .35f, EnergyBarFill.localScale.y, EnergyBarFill.localScale.z);
			PlatformTimeDelay = BalanceOutPTDelay;
			anim.SetBool("BalanceOut", true);
			StartCoroutine("WaitPlatform");
			PlatformTime = false;
		}

		velocity = transform.TransformDirection(velocity);

		if (TwoDementionTime)
		{
			if (!StairsRun && !BalanceTime && !BBoxSpeedDoer)
			{
				// In 2D the multiplier is eased toward 1.05 unless it is already between 1.04 and
				// 1.06.
				if ((forwardSpeedTDT > 1.06f) || (forwardSpeedTDT < 1.04f))
				{
					if (!Done)
					{
						forwardSpeedTDT = Mathf.Lerp(forwardSpeedTDT, 1.05f, Time.deltaTime * 8f);
					}
				}
			}
		}
		if ((ThreeDementionTime) && (!StairsRun) && (!BalanceTime) && (!BBoxSpeedDoer))
		{
			if (Playable)
			{
				// In 3D the multiplier is eased toward 1.65 while it is below 1.66.
				if (forwardSpeedTDT < 1.66f)
					forwardSpeedTDT = Mathf.Lerp(forwardSpeedTDT, 1.65f, Time.deltaTime * 5f);
			}
		}
		if (BBoxSpeedDoer)
		{
			forwardSpeedTDT = Mathf.Lerp(forwardSpeedTDT, 0f, Time.deltaTime * 1.3f);
		}

		if (PlatformTime)
		{
			if (PPSpeed < .999f)
			{
				PPSpeed = Mathf.Lerp(PPSpeed, 1f, Time.deltaTime * 8);
			}
		}
		if (!PlatformTime)
		{
			if (PPSpeed != 0f)
			{
				PPSpeed = 0f;
			}
		}
		// Rotation is lerped as raw Euler numbers toward yaw 90 in 2D or yaw 0 in 3D, only while
		// running.
		if (TwoDementionTime)
		{
			if (PlatformTime)
			{
				transform.eulerAngles = Vector3.Lerp(transform.eulerAngles, new Vector3(0, 90, 0), Time.deltaTime * 2);
			}
		}
		if (ThreeDementionTime)
		{
			if (PlatformTime)
			{
				transform.eulerAngles = Vector3.Lerp(transform.eulerAngles, new Vector3(0, 0, 0), Time.deltaTime * 3);
			}
		}
		if (PlatformTime)
		{
			v = 1f;
		}
		else if (!PlatformTime)
		{
			v = 0f;
			if (!grounded)
			{
				transform.position = Vector3.Lerp(transform.position, transform.position + new Vector3(0f, -5f, 0f), Time.deltaTime * 1.2f);
			}
		}
		if (grounded && !DustRun.isPlaying && v > 0f)
		{
			DustRun.Play();
		}
		else if (!grounded || v <= 0f || BalanceTime)
		{
			if (DustRun.isPlaying)
			{
				DustRun.Stop();
			}
		}
		// Slowly raises the speed multiplier toward 1.22. At 0.02 s per step the lerp factor is
		// 0.00016, and every obstacle hit resets it to 1.
		if (PlatformTime)
		{
			PGSpeed = Mathf.Lerp(PGSpeed, 1.22f, Time.deltaTime * 0.008f);
		}
		// AttackSpeed is set to 2 by an attack and decays back toward 1.
		if (AttackSpeed > 1.005)
		{
			AttackSpeed = Mathf.Lerp(AttackSpeed, 1f, Time.deltaTime * 2f);
		}

		// Scales only the x and y components. With yaw 90, local forward maps to world X, so the
		// default run speed is 7 × 1.05 = 7.35 units/s when the other multipliers are 1. The
		// vertical component is scaled too, but without PGSpeed.
		if (v > 0.1)
		{
			velocity.x *= forwardSpeed * forwardSpeedTDT * PPSpeed * AttackSpeed * PGSpeed * SlideJumpSpeed;
			velocity.y *= forwardSpeed * forwardSpeedTDT * PPSpeed * SlideJumpSpeed * AttackSpeed;
		}
		else if (v < -0.1)
		{
			velocity *= backwardSpeed;
		}
		// SmoothDamp rewrites velocity through its ref argument, so the later position step also
		// uses the damped value.
		if (GoBack)
		{
			if (TwoDementionTime)
			{
				transform.position = Vector3.SmoothDamp(transform.position, transform.position + new Vector3(-18, 0, 0), ref velocity, 0.33f);
			}
			if (ThreeDementionTime)
			{
				transform.position = Vector3.SmoothDamp(transform.position, transform.position + new Vector3(0, 0, -18), ref velocity, 0.33f);
			}
		}
		if (TwoDementionTime)
		{
			// In 2D, while running, Z eases toward FixedPos.z.
			if (transform.position.z < FixedPos.z || transform.position.z > FixedPos.z)
			{
				if (PlatformTime)
				{
					transform.position = Vector3.Lerp(transform.position, new Vector3(transform.position.x, transform.position.y, FixedPos.z), Time.deltaTime * 4f);
				}
			}
		}


		// Slide, jump and fall states raise SlideJumpSpeed toward 1.4. Grounded, other states ease
		// it back toward 1.
		if (anim.GetCurrentAnimatorStateInfo(0).IsName(SlidingDownAnim) || anim.GetCurrentAnimatorStateInfo(0).IsName(JumpAnim) || anim.GetCurrentAnimatorStateInfo(0).IsName(FallingDownAnim) || anim.GetCurrentAnimatorStateInfo(0).IsName(SlideAnim))
		{
			if (Playable)
			{
				SlideJumpSpeed = Mathf.Lerp(SlideJumpSpeed, 1.4f, Time.deltaTime * 12f);
			}
		}
		if (!anim.GetCurrentAnimatorStateInfo(0).IsName(SlidingDownAnim) && !anim.GetCurrentAnimatorStateInfo(0).IsName(JumpAnim) && !anim.GetCurrentAnimatorStateInfo(0).IsName(FallingDownAnim) && !anim.GetCurrentAnimatorStateInfo(0).IsName(SlideAnim) && grounded || !Playable && (forwardSpeed > forwardSpeedStart + 0.01f))
		{
			SlideJumpSpeed = Mathf.Lerp(SlideJumpSpeed, 1f, Time.deltaTime * 8f);
		}
		// The transform is moved directly each step instead of through the Rigidbody's velocity.
		transform.localPosition += velocity * Time.deltaTime;

		// On a slide, a grounded character that is not rising is pressed 4 units down, scaled by
		// deltaTime times 2, to stay on the slope.
		if (SDBool && grounded && !Done && !BlockedDone)
		{
			if (rb.velocity.y <= 0)
			{
				transform.position = Vector3.Lerp(transform.position, transform.position + new Vector3(0, -4, 0), Time.deltaTime * 2);
			}
		}

		// Running up stairs lifts the character when it starts sinking and slows the multiplier
		// toward 0.6.
		if (StairsRun && PlatformTime)
		{
			if (grounded)
			{
				if (!StairsRunAudio.isPlaying)
				{
					StairsRunAudio.Play();
				}
				if (rb.velocity.y < 0)
				{
					transform.position = Vector3.Lerp(transform.position, transform.position + new Vector3(0, 2, 0), Time.deltaTime * 2);
				}
			}
			forwardSpeedTDT = Mathf.Lerp(forwardSpeedTDT, 0.6f, Time.deltaTime * 8f);
		}
		// Running down stairs presses the character downward on every step and slows the
		// multiplier toward 0.6.
		if (StairsRunDown && PlatformTime)
		{
			if (grounded)
			{
				if (!StairsRunAudio.isPlaying)
				{
					StairsRunAudio.Play();
				}
			}
			transform.position = Vector3.Lerp(transform.position, transform.position + new Vector3(0, -2.7f, 0), Time.deltaTime * 2);
			forwardSpeedTDT = Mathf.Lerp(forwardSpeedTDT, 0.6f, Time.deltaTime * 8f);
		}
		// Stairs audio stops once neither stairs flag is set.
		if (StairsRunAudio.isPlaying && !StairsRun && !StairsRunDown)
		{
			StairsRunAudio.Stop();
		}

		if (GoingUp && PlatformTime)
		{
			if (grounded)
			{
				if (rb.velocity.y < 0)
				{
					transform.position = Vector3.Lerp(transform.position, transform.position + new Vector3(0, 2, 0), Time.deltaTime * 2);
				}
				forwardSpeedTDT = Mathf.Lerp(forwardSpeedTDT, 0.9f, Time.deltaTime * 8f);
			}
		}
		if (ThreeDementionTime)
		{
			if ((!StairsRun) && (!BalanceBar))
			{
				if (!grounded)
					velocity.y = velocity.y * 0.3f;
			}
		}
		// While balancing, the handle drifts further from the center on whichever side it sits,
		// which is the drift the taps push against. BalanceOut eases it back to the center
		// instead.
		if (BalanceTime && grounded)
		{
			forwardSpeedTDT = Mathf.Lerp(forwardSpeedTDT, 0.3f, Time.deltaTime * 8f);
			if (!BalanceOut)
			{
				float BH = BalanceHandle.position.x;
				float BC = BalanceCenter.position.x;
				if (BH > BC)
				{
					BalanceHandle.localPosition = Vector3.Lerp(BalanceHandle.localPosition, BalanceHandle.localPosition + new Vector3(1f, 0f, 0f), Time.deltaTime * 1f);
				}
				if (BH < BC)
				{
					BalanceHandle.localPosition = Vector3.Lerp(BalanceHandle.localPosition, BalanceHandle.localPosition + new Vector3(-1f, 0f, 0f), Time.deltaTime * 1f);
				}
			}
			if (BalanceOut)
			{
				BalanceHandle.localPosition = Vector3.Lerp(BalanceHandle.localPosition, BalanceCenter.localPosition, Time.deltaTime * 1.2f);
			}
		}
	}
	void TouchEnded()
	{
		if (LeftBLTouched)
		{
			LeftBLTouched = false;
		}
		if (RightBLTouched)
		{
			RightBLTouched = false;
		}
	}
	IEnumerator WaitBBoxSpeedDoer()
	{
		yield return new WaitForSeconds(1.7f);
		BBoxSpeedDoer = false;
		OntheMoveRight = false;
		OntheMoveLeft = false;
	}
	/// <summary>
	/// Paired with WaitPlatformFalse and WaitBBoxSpeedDoer, so a box hit gives 0.7 s of running, a
	/// stop until 1.73 s, and a resume unless Done is set.
	/// </summary>
	IEnumerator WaitPlatformTrue()
	{
		yield return new WaitForSeconds(1.73f);
		if (!Done)
		{
			PlatformTime = true;
			OntheMoveRight = false;
			OntheMoveLeft = false;
		}
	}
	IEnumerator WaitPlatformFalse()
	{
		yield return new WaitForSeconds(0.7f);
		PlatformTime = false;
		OntheMoveRight = false;
		OntheMoveLeft = false;
	}
	/// <summary>
	/// The delay is read when the coroutine starts, so callers set PlatformTimeDelay first. The
	/// block and balance flags are cleared together only when Done is false.
	/// </summary>
	IEnumerator WaitPlatform()
	{
		yield return new WaitForSeconds(PlatformTimeDelay);
		if (!Done)
		{
			anim.SetBool("BalanceOut", false);
			BalanceOut = false;
			BlockedUp = false;
			BlockedMiddle = false;
			BlockedDown = false;
			PlatformTime = true;
			OntheMoveRight = false;
			OntheMoveLeft = false;
		}
	}
	/// <summary>
	/// Replaces the whole Rigidbody velocity and clears drag. 3D uses 85% of jumpPower, for example
	/// 3 × 0.85 = 2.55.
	/// </summary>
	public void Jump()
	{
		if (grounded)
		{
			if (TwoDementionTime)
			{
				rb.drag = 0f;
				rb.velocity = new Vector3(0f, jumpPower, 0f);
				anim.CrossFade(JumpAnim, .1f);
			}
			if (ThreeDementionTime)
			{
				rb.drag = 0f;
				rb.velocity = new Vector3(0f, jumpPower * 0.85f, 0f);
				anim.CrossFade(JumpAnim, .1f);
			}
		}
	}
	void OnTriggerEnter(Collider col)
	{
		// Trigger contacts are ignored unless PM.PlayTime is set.
		if (PM.PlayTime)
		{
			// Lane triggers are matched by object name. The edge lanes block moves further
			// outward, and the middle lane allows both directions.
			if (col.gameObject.name == "Left")
			{
				GoLeftAvailable = false;
				GoRightAvailable = true;
				InLeft = true;
			}
			if (col.gameObject.name == "Middle")
			{
				GoLeftAvailable = true;
				GoRightAvailable = true;
				InMiddle = true;
			}
			if (col.gameObject.name == "Right")
			{
				GoLeftAvailable = true;
				GoRightAvailable = false;
				InRight = true;
			}
			if (col.gameObject.tag == "LookLeft")
			{
				anim.SetBool("LookLeft", true);
			}

			if (col.gameObject.tag == "AudioFilter")
			{
				ReverbOut = false;
				ReverbIn = true;
			}
			// In 2D the trigger's FixedPos X becomes the sideways target; in 3D its Z becomes the
			// Z target.
			if (col.gameObject.tag == "Triggers")
			{
				CollidedTrigger = col.gameObject.name;
				float x = GameObject.Find(CollidedTrigger).GetComponent<TirggerSwitch>().FixedPos.x;
				float z = GameObject.Find(CollidedTrigger).GetComponent<TirggerSwitch>().FixedPos.z;
				if (TwoDementionTime)
				{
					TDFixedPos = new Vector3(x, transform.position.y, transform.position.z);
				}
				if (ThreeDementionTime)
				{
					FixedPos = new Vector3(transform.position.x, transform.position.y, z);
				}
			}
			if (col.gameObject.tag == "Stairs")
			{
				anim.SetBool(StairsRunBool, true);
				StairsRun = true;
				CamFollow.StairsView = true;
			}
			if (col.gameObject.tag == "StairsDown")
			{
				anim.SetBool(StairsRunBool, true);
				StairsRunDown = true;
			}
			if (col.gameObject.tag == "CamMiddle")
			{
				CamMiddle = true;
			}
			if (col.gameObject.tag == "GoingUp")
			{
				GoingUp = true;
			}
			if (col.gameObject.tag == "ShadowCaster")
			{
				Root.Play("ShadowIn");
				FaceRoot.Play("FaceShadowIn");
			}
			if (col.gameObject.tag == "Balance")
			{
				// The handle starts 0.001 right of the center so the balance drift has a direction
				// from the first step; exactly at the center, neither drift branch moves it.
				BalanceHandle.position = BalanceCenter.position + new Vector3(0.001f, 0f, 0f);
				BalanceHandleBody.velocity = Vector3.zero;
				BalanceTime = true;
				anim.SetBool("Balance", true);
				CamFollow.BalanceTime = true;
				BalanceBar.enabled = true;
				BalanceBar.Play("BalanceBarFadeIn");
			}

			if (col.gameObject.tag == "SlidingDown")
			{
				anim.SetBool("SlidingDown", true);
				SDBool = true;
				CamFollow.SlidingDownView = true;
			}
			// Energy adds 0.95, or 0.82 when Riku is set. It is blocked for 0.75 s after a pickup
			// and while BBoxSpeedDoer is set.
			if (col.gameObject.tag == "Energy")
			{
				if (GetEnergy && !BBoxSpeedDoer)
				{
					GetEnergy = false;
					StartCoroutine("WaitGetEnergy");
					if (!Riku)
					{
						EnergyBarFill.localScale = new Vector3(EnergyBarFill.localScale.x + 0.95f, EnergyBarFill.localScale.y, EnergyBarFill.localScale.z);
					}
					if (Riku)
					{
						EnergyBarFill.localScale = new Vector3(EnergyBarFill.localScale.x + 0.82f, EnergyBarFill.localScale.y, EnergyBarFill.localScale.z);
					}
				}
			}
			// Enemy and Electric share a 0.75 s hurt cooldown and hand the stall and speed loss to
			// the BlockedBoxes handling in FixedUpdate.
			if (col.gameObject.tag == "Enemy")
			{
				if (GetHurt)
				{
					GetHurt = false;
					StartCoroutine("WaitGetHurt");
					BlockedBoxes = true;
					EnergyBarFill.localScale = new Vector3(EnergyBarFill.localScale.x - 0.7f, EnergyBarFill.localScale.y, EnergyBarFill.localScale.z);
				}
			}
			if (col.gameObject.tag == "Electric")
			{
				if (GetHurt)
				{
					GetHurt = false;
					StartCoroutine("WaitGetHurt");
					BlockedBoxes = true;
					EnergyBarFill.localScale = new Vector3(EnergyBarFill.localScale.x - 0.7f, EnergyBarFill.localScale.y, EnergyBarFill.localScale.z);
				}
			}
		}
	}
	/// <summary>
	/// Mirrors OnTriggerEnter. Leaving a lane clears only its In* flag and keeps the Go*Available
	/// flags.
	/// </summary>
	void OnTriggerExit(Collider col)
	{
		if (PM.PlayTime)
		{
			if (col.gameObject.name == "Left")
			{
				InLeft = false;
			}
			if (col.gameObject.name == "Middle")
			{
				InMiddle = false;
			}
			if (col.gameObject.name == "Right")
			{
				InRight = false;
			}
			if (col.gameObject.tag == "CamMiddle")
			{
				CamMiddle = false;
			}

			if (col.gameObject.tag == "AudioFilter")
			{
				ReverbIn = false;
				ReverbOut = true;
			}
			if (col.gameObject.tag == "LookLeft")
			{
				anim.SetBool("LookLeft", false);
			}
			if (col.gameObject.tag == "Stairs")
			{
				anim.SetBool(StairsRunBool, false);
				StairsRun = false;
				CamFollow.StairsView = false;
			}
			if (col.gameObject.tag == "StairsDown")
			{
				anim.SetBool(StairsRunBool, false);
				StairsRunDown = false;
			}
			if (col.gameObject.tag == "GoingUp")
			{
				GoingUp = false;
			}
			if (col.gameObject.tag == "ShadowCaster")
			{
				Root.Play("ShadowOut");
				FaceRoot.Play("FaceShadowOut");
			}
			// Leaving balance fades the bar out but leaves its Animator enabled.
			if (col.gameObject.tag == "Balance")
			{
				BalanceTime = false;
				BalanceHandleBody.velocity = Vector3.zero;
				anim.SetBool("Balance", false);
				CamFollow.BalanceTime = false;
				BalanceBar.Play("BalanceBarFadeOut");
			}

			if (col.gameObject.tag == "SlidingDown")
			{
				anim.SetBool("SlidingDown", false);
				CamFollow.SlidingDownView = false;
				SDBool = false;
			}
		}
	}
	/// <summary>
	/// Disables the balance bar's Animator after 3 s.
	/// </summary>
	IEnumerator WaitBalanceBar()
	{
		yield return new WaitForSeconds(3);
		BalanceBar.enabled = false;
	}
	IEnumerator WaitPlatformStart()
	{
		yield return new WaitForSeconds(DelayPlatformTimeTrue);
		PlatformTime = true;
	}
	/// <summary>
	/// Starts the return move in TDController after 0.2 s.
	/// </summary>
	IEnumerator WaitGoBackBlockedMiddle()
	{
		yield return new WaitForSeconds(0.2f);
		DoGoBackMiddle = true;
	}
	/// <summary>
	/// Stops running 0.5 s after it is started.
	/// </summary>
	public IEnumerator PlatformTimeDone()
	{
		yield return new WaitForSeconds(0.5f);
		PlatformTime = false;
	}
	IEnumerator WaitStartAnim()
	{
		yield return new WaitForSeconds(DelayStartAnim);
		anim.Play(StartAnim);
	}
	/// <summary>
	/// Plays the attack sound 0.25 s after the jump sound that ChanAttack3 uses.
	/// </summary>
	IEnumerator WaitAttackAudio()
	{
		yield return new WaitForSeconds(0.25f);
		AttackAudio.Play();
	}
	IEnumerator WaitDoGroundUp()
	{
		// Spine is set after 0.6 s airborne whatever the drop, but the Animator bool needs a fall
		// of more than 0.5. For example, a take-off at y 3 and y 2 now gives 3 > 2.5, so it is
		// set.
		yield return new WaitForSeconds(0.6f);
		StopCoroutine("WaitSpineFalse");
		Spine = true;
		if (LastGroundY > this.transform.position.y + .5f && !StairsRun && !SDBool && !StairsRunDown)
		{
			anim.SetBool("Spine", true);

		}
	}
	/// <summary>
	/// Clears the fall pose 0.5 s after a landing that happened once Spine was already set.
	/// </summary>
	IEnumerator WaitSpineFalse()
	{
		yield return new WaitForSeconds(0.5f);
		anim.SetBool("Spine", false);
		Spine = false;
	}
	IEnumerator WaitGetEnergy()
	{
		yield return new WaitForSeconds(0.75f);
		GetEnergy = true;
	}
	IEnumerator WaitGetHurt()
	{
		yield return new WaitForSeconds(0.75f);
		GetHurt = true;
	}
	/// <summary>
	/// Disables the tutorial Animator 0.75 s after the prompt's out animation starts.
	/// </summary>
	IEnumerator WaitSwipeAC()
	{
		yield return new WaitForSeconds(0.75f);
		SwipeTutorial.enabled = false;
	}
}
