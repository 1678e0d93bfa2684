/*
 * Each physics step, moves this object after a player found by the "Player" tag. FixedUpdate
 * obtains the target through FindAndTargetPlayer and SetTarget. It builds a look-ahead point from
 * the target's sideways motion and eases toward it with SmoothDamp, using an offset chosen by the
 * flags on the target's MyCharacterController and on this component. It also starts and stops an
 * idle clip on the main camera's Animation. Each branch that runs records the target position, so
 * the next step can measure movement.
 */
using UnityEngine;

public class ProjectileFollow1 : MonoBehaviour
{

	/// <summary>
	/// Followed transform. When it is null or inactive, FixedUpdate searches again by tag.
	/// </summary>
	private Transform projectile;
	public  Transform CheckPoint;

	/// <summary>
	/// Z gap between this object and the target, captured in SetTarget and added back each step so
	/// the depth distance stays as it was when targeting.
	/// </summary>
	private float offsetZ;
	/// <summary>
	/// Target position from the last step in which a follow branch ran. Steps with no branch leave
	/// it alone, so the measured x movement then spans several steps.
	/// </summary>
	private Vector3 lastTargetPosition;
	/// <summary>
	/// SmoothDamp's velocity. Every branch shares it, so switching offsets carries the easing over.
	/// </summary>
	private Vector3 currentVelocity;
	private Vector3 lookAheadPos;

	/// <summary>
	/// Smooth time passed to SmoothDamp. FixedUpdate pulls it toward 0.4 in 2D mode and toward 0.5
	/// in 3D mode.
	/// </summary>
	public  float damping       = 1f;
	public  float lookAheadFactor   = 3f;
	public  float lookAheadReturnSpeed  = 0.5f;
	public  float lookAheadMoveThreshold    = 0.1f;
	/// <summary>
	/// Lowest y the clamped branches let the camera reach.
	/// </summary>
	public  float yPosRestriction = -1f;
	public float XDistance = 35;
	public float YDistance = 15;
	public bool Demo;
	public bool motionBlur;
	private MyCharacterController CC;
	public bool StairsView;
	public bool BalanceTime;
	public bool ActionPrespect;
	private float ActionDis;
	public bool CamIdle = true;
	public bool EDBDown = true;
	private Animation MCamCoAnim;
	public Transform EDBHolder1;
	public Transform EDBHolder2;
	public Transform EDBHolder3;
	public Transform LeftGun;
	public Transform RightGun;
	private bool OneBullet;
	private bool TwoBullet;

	public bool EDBUp;
	public bool SlidingDownView;

	public string CamIdleAnim = string.Empty;
	public string CurrentRunner = string.Empty;

	// Use this for initialization
	void Start()
	{
		motionBlur = true;
		MCamCoAnim = Camera.main.GetComponent<Animation>();
	}

	/// <summary>
	/// Cycles two flags through three states on each call: neither set, then OneBullet only, then
	/// both, then neither again.
	/// </summary>
	void ShootEDB()
	{
		if (!OneBullet && !TwoBullet)
			OneBullet = true;
		else if (OneBullet && !TwoBullet)
		{
			OneBullet = true;
			TwoBullet = true;
		}
		else if (OneBullet && TwoBullet)
		{
			OneBullet = false;
			TwoBullet = false;
		}
	}

	void FixedUpdate()
	{
		if (projectile == null || !projectile.gameObject.activeSelf)
			FindAndTargetPlayer();

		if (CC != null)
		{
			// The idle clip starts only while PlatformTime holds and nothing else is playing.
			// Leaving PlatformTime stops the Animation only if that clip is the one playing.
			if (!MCamCoAnim.isPlaying && CC.PlatformTime)
				MCamCoAnim.Play(CamIdleAnim);
			if (!CC.PlatformTime && MCamCoAnim.IsPlaying(CamIdleAnim))
				MCamCoAnim.Stop();
			float xMoveDelta = (projectile.position - lastTargetPosition).x;

			// Example with the defaults (threshold 0.1, factor 3): a move of +0.2 in x sets the
			// look-ahead to (3,0,0) at once. A move of 0.05 instead shrinks it toward zero by 0.5
			// per second.
			bool updateLookAheadTarget = Mathf.Abs(xMoveDelta) > lookAheadMoveThreshold;

			if (updateLookAheadTarget)
				lookAheadPos = lookAheadFactor * Vector3.right * Mathf.Sign(xMoveDelta);
			else
				lookAheadPos = Vector3.MoveTowards(lookAheadPos, Vector3.zero, Time.deltaTime * lookAheadReturnSpeed);

			// A Lerp with a small factor makes damping creep toward 0.4 (or 0.5 below) over many
			// steps instead of jumping.
			if (CC.TwoDementionTime && damping > 0.4f)
				damping = Mathf.Lerp(damping, .4f, Time.deltaTime * .8f);

			if (CC.ThreeDementionTime && damping < 0.5f)
				damping = Mathf.Lerp(damping, .5f, Time.deltaTime * .5f);

			Vector3 aheadTargetPos = projectile.position
									 + lookAheadPos
									 + Vector3.forward * offsetZ;

			// 2D platform view, with a default offset of (35 + ActionDis, 15, 0) from the
			// look-ahead point. Stairs, balance and sliding views are excluded here and have their
			// own branches below.
			if (CC.PlatformTime && CC.TwoDementionTime
				&& !StairsView && !BalanceTime && !SlidingDownView)
			{
				Vector3 newPos = Vector3.SmoothDamp(transform.position,
											  aheadTargetPos + new Vector3(XDistance + ActionDis, YDistance, 0f),
											  ref currentVelocity,
											  damping);

				newPos = new Vector3(newPos.x,
							 Mathf.Clamp(newPos.y, yPosRestriction, float.PositiveInfinity),
							 newPos.z);

				transform.position = newPos;


				lastTargetPosition = projectile.position;
			}

			// The 2D off-platform view uses a third of XDistance, about 11.7 with the default 35.
			// It is skipped while BBoxSpeedDoer is set.
			if (!CC.PlatformTime && CC.TwoDementionTime && !StairsView
				&& !BalanceTime && !CC.BBoxSpeedDoer && !SlidingDownView)
			{
				Vector3 newPos = Vector3.SmoothDamp(transform.position,
											  aheadTargetPos + new Vector3(XDistance / 3 + ActionDis, YDistance, 0f),
											  ref currentVelocity,
											  damping);

				newPos = new Vector3(newPos.x,
							 Mathf.Clamp(newPos.y, yPosRestriction, float.PositiveInfinity),
							 newPos.z);

				transform.position = newPos;



				lastTargetPosition = projectile.position;
			}

			if (CC.PlatformTime && CC.ThreeDementionTime)
			{
				// The second Lerp argument reduces to projectile.position.x. So x moves toward the
				// target's x, and y toward its y plus 5.67, both at a rate of 5 × deltaTime.
				float PassX = Mathf.Lerp(transform.position.x, this.transform.position.x + projectile.position.x - this.transform.position.x, Time.deltaTime * 5);
				float PassY = Mathf.Lerp(transform.position.y, projectile.position.y + 5.67f, Time.deltaTime * 5);
				if (!StairsView && !BalanceTime)
				{
					Vector3 newPos = Vector3.SmoothDamp(transform.position,
												  aheadTargetPos + new Vector3(0, YDistance + 1.5f, 16),
												  ref currentVelocity,
												  damping);
					newPos = new Vector3(newPos.x,
								 Mathf.Clamp(newPos.y, yPosRestriction, float.PositiveInfinity),
								 newPos.z);
					// Only newPos.z is kept; x and y come from PassX and PassY, so the y clamp
					// does not affect the result in this branch.
					transform.position = new Vector3(PassX, PassY, newPos.z);


					lastTargetPosition = projectile.position;
				}

				// Stairs and balance in 3D put the look-ahead offset at 13 in z instead of 16.
				if (StairsView || BalanceTime)
				{
					Vector3 newPos = Vector3.SmoothDamp(transform.position,
											  aheadTargetPos + new Vector3(0, YDistance + 1.5f, 13),
											  ref currentVelocity,
											  damping);
					newPos = new Vector3(newPos.x,
								 Mathf.Clamp(newPos.y, yPosRestriction, float.PositiveInfinity),
								 newPos.z);
					transform.position = new Vector3(PassX, PassY, newPos.z);




					lastTargetPosition = projectile.position;
				}


				// Eases the x rotation toward 6.1 degrees in 3D platform mode. Outside 3D mode,
				// the else branch eases all angles back to zero.
				float PassXX = Mathf.Lerp(transform.eulerAngles.x, 6.1f, Time.deltaTime * 1.2f);
				transform.eulerAngles = new Vector3(PassXX, transform.eulerAngles.y, transform.eulerAngles.z);
			}
			else if (!CC.ThreeDementionTime)

				transform.eulerAngles = Vector3.Lerp(transform.eulerAngles, new Vector3(0, 0, 0), Time.deltaTime * .9f);



			// 3D off-platform view: no sideways offset and a z offset of 8.
			if (!CC.PlatformTime && CC.ThreeDementionTime && !StairsView && !BalanceTime)
			{
				Vector3 newPos = Vector3.SmoothDamp(transform.position,
											  aheadTargetPos + new Vector3(0, YDistance, 8),
											  ref currentVelocity,
											  damping);
				newPos = new Vector3(newPos.x,
							 Mathf.Clamp(newPos.y, yPosRestriction, float.PositiveInfinity),
							 newPos.z);
				transform.position = newPos;


				lastTargetPosition = projectile.position;
			}


			// The stairs, sliding and balance 2D branches all use a z offset of 3. Their checks do
			// not exclude one another, so more than one can move the camera in the same step.
			if (CC.PlatformTime && StairsView && !CC.ThreeDementionTime)
			{
				Vector3 newPos = Vector3.SmoothDamp(transform.position,
											  aheadTargetPos + new Vector3(ActionDis, YDistance + 2, 3),
											  ref currentVelocity,
											  damping);
				newPos = new Vector3(newPos.x,
							 Mathf.Clamp(newPos.y, yPosRestriction, float.PositiveInfinity),
							 newPos.z);
				transform.position = newPos;


				lastTargetPosition = projectile.position;
			}

			if (CC.PlatformTime && SlidingDownView && !CC.ThreeDementionTime)
			{
				Vector3 newPos = Vector3.SmoothDamp(transform.position,
											  aheadTargetPos + new Vector3(XDistance + ActionDis, YDistance - 2, 3),
											  ref currentVelocity,
											  damping);
				newPos = new Vector3(newPos.x,
							 Mathf.Clamp(newPos.y, yPosRestriction, float.PositiveInfinity),
							 newPos.z);
				transform.position = newPos;


				lastTargetPosition = projectile.position;
			}

			if (CC.PlatformTime && BalanceTime && !CC.ThreeDementionTime)
			{
				Vector3 newPos = Vector3.SmoothDamp(transform.position,
											  aheadTargetPos + new Vector3(0, YDistance, 3),
											  ref currentVelocity,
											  damping);
				newPos = new Vector3(newPos.x,
							 Mathf.Clamp(newPos.y, yPosRestriction, float.PositiveInfinity),
							 newPos.z);
				transform.position = newPos;
				lastTargetPosition = projectile.position;
			}
		}
	}

	/// <summary>
	/// When no object carries the tag, nothing changes and FixedUpdate searches again next step.
	/// </summary>
	public void FindAndTargetPlayer()
	{
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		if (player)
		{
			SetTarget(player.transform);
		}
	}

	/// <summary>
	/// Besides storing the target, reads its MyCharacterController into CC, which FixedUpdate needs
	/// before it moves anything. Resetting offsetZ and lastTargetPosition means the first step
	/// measures no jump.
	/// </summary>
	public virtual void SetTarget(Transform newTransform)
	{
		projectile = newTransform;
		CC = projectile.gameObject.GetComponent<MyCharacterController>();
		offsetZ = (transform.position - projectile.position).z;
		lastTargetPosition = projectile.position;
		CurrentRunner = CC.name;
	}

	public Transform Target { get { return projectile; } }
}
