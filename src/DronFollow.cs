/*
 * Moves a drone that trails the character in CCModel and, when Playble, shoots at the nearest
 * Enemy-tagged object. Start schedules Shoot every 1.5 s after a 2 s wait. Shoot places the Bullet
 * beside the drone and starts it; Update then pulls the bullet toward the nearest enemy each
 * frame, or shuts it down when there is none. Update also derives a horizontal lookahead from the
 * character's movement and smooth-damps the drone toward an offset from the character. The drone
 * always follows when not Playble; when Playble, it follows only while the controller reports 2D
 * or 3D mode, each mode with its own offset and yaw.
 */
using UnityEngine;

public class DronFollow : MonoBehaviour {
    public Transform CCModel;
    MyCharacterController CC;
	float offsetZ;				//Private variable to store the offset distance between the player and camera
	Vector3 currentVelocity;		//Private global only to store a reference to the camera velocity
	Vector3 lookAheadPos;		//Private global only to store a reference to the lookahead pos
	Vector3 lastTargetPosition;

	public float damping = 1f;				//Smoothing value
	public float lookAheadFactor = 3f;		//Multiplier for look ahead pos
	public float lookAheadReturnSpeed = .5f;//Speed for the dampening after the player stops
	public float lookAheadMoveThreshold = .1f;//Distance the player must travel before camera is adjusted
	public float yPosRestriction = -1000;
    public float XDis = 10f;
    public float YDis = 5f;
    public bool Playble = true;

    public GameObject Bullet;
    private GameObject closestTarget;
    private float closestDistance = 300f;
    private Transform ShootDis;
    private ParticleSystem BulletPS;
    private SphereCollider BulletCir;
    public bool BulletGo;

    /// <summary>
    /// Searches every object with the given tag on each call and returns the one nearest the drone
    /// under 200 units, or null when none is that close. The distance is reset to 200 first, so the
    /// field's starting value of 300 never applies.
    /// </summary>
    public GameObject GetClosestTarget(string Enemy)
    {
        closestTarget = null;
        closestDistance = 200f;

        GameObject[] targets = GameObject.FindGameObjectsWithTag(Enemy);

        foreach (GameObject t in targets)
        {
            float curDis = Vector3.Distance(transform.position, t.transform.position);

            if(curDis < closestDistance)
            {
                closestTarget = t;
                closestDistance = curDis;
            }
        }

        return closestTarget;

    }

    

	void Start () {

        if (Playble)
        {
            InvokeRepeating("Shoot", 2f, 1.5f);
        }
	}

    /// <summary>
    /// Nothing here sets BulletGo back to false, so after the first shot the bullet keeps chasing
    /// whenever an enemy is in range.
    /// </summary>
    private void Shoot()
    {
        if(GetClosestTarget("Enemy") != null && Shootable)
        {
            // The bullet starts 2 units to the right of the drone and 0.5 below it.
            Bullet.transform.position = new Vector3(transform.position.x + 2f, transform.position.y - 0.5f, transform.position.z);
            BulletPS.Play();
            FirePs.Play();
            BulletCir.enabled = true;
            BulletGo = true;

            
        }
    }

    public ParticleSystem FirePs;
    public bool Shootable;

	/// <summary>
	/// The bullet's parts are fetched only when Playble, matching the only paths that use them.
	/// </summary>
	void Awake() {

        if (Playble)
        {
            BulletCir = Bullet.GetComponent<SphereCollider>();
            BulletPS = Bullet.GetComponent<ParticleSystem>();
        }

        CC = CCModel.GetComponent<MyCharacterController>();

	}

	void Update() {

        if (Playble)
        {
            if (BulletGo && GetClosestTarget("Enemy") != null)
            {

                // Lerp with Time.deltaTime * 5 moves the bullet a share of the remaining distance
                // each frame, about 8% at 60 fps, toward a point 5 units to the right of the
                // target.
                Bullet.transform.position = Vector3.Lerp(Bullet.transform.position, GetClosestTarget("Enemy").transform.position + new Vector3(5f, 0, 0), Time.deltaTime * 5f);

            }

            else
            {
                if (BulletPS.isPlaying)
                {
                    BulletPS.Stop();
                }

                if (BulletCir.enabled)
                {
                    BulletCir.enabled = false;
                }
            }
        }

		//HANDLING CHARACTER LOOK AHEAD FACTOR
		float xMoveDelta = (CCModel.position - lastTargetPosition).x;
		lastTargetPosition = CCModel.position;
		
		// A move of more than 0.1 units in one frame sets lookahead to 3 units on that side; smaller
		// moves let it ease back to zero.
		bool updateLookAheadTarget = Mathf.Abs(xMoveDelta) > lookAheadMoveThreshold;
		
		if(updateLookAheadTarget){
			lookAheadPos = lookAheadFactor * Vector3.right * Mathf.Sign(xMoveDelta);
		}else{
			// With lookAheadReturnSpeed 0.5, a full 3-unit lookahead takes 6 s to ease back to
			// zero.
			lookAheadPos = Vector3.MoveTowards(lookAheadPos, Vector3.zero, Time.deltaTime * lookAheadReturnSpeed);
		}

		if(!Playble){
        Vector3 aheadTargetPos = CCModel.position + lookAheadPos + Vector3.forward * offsetZ + new Vector3(XDis, YDis, 0f);
		Vector3 newPos = Vector3.SmoothDamp(transform.position, aheadTargetPos, ref currentVelocity, damping);
		// Keeps the drone from going below yPosRestriction; there is no upward limit.
		newPos = new Vector3(newPos.x, Mathf.Clamp(newPos.y, yPosRestriction, Mathf.Infinity), newPos.z);
		
		transform.position = newPos;
		}
		
		if(CC.TwoDementionTime && Playble){
        Vector3 aheadTargetPos = CCModel.position + lookAheadPos + Vector3.forward * offsetZ + new Vector3(XDis, YDis, 0f);
		Vector3 newPos = Vector3.SmoothDamp(transform.position, aheadTargetPos, ref currentVelocity, damping);
		
		newPos = new Vector3(newPos.x, Mathf.Clamp(newPos.y, yPosRestriction, Mathf.Infinity), newPos.z);
		transform.position = newPos;
		// Lerp with t = Time.deltaTime * 2 turns the yaw a share of the gap toward 90 each frame,
		// about 3 degrees at 60 fps when starting from 0. Yaws of 90 or more are left alone.
		if(transform.eulerAngles.y < 90f){
			float yAccess = transform.eulerAngles.y;
			yAccess = Mathf.Lerp(transform.eulerAngles.y,90f, Time.deltaTime*2f);
			transform.eulerAngles = new Vector3(transform.eulerAngles.x, yAccess, transform.eulerAngles.z);
		}
		}
		
		
		if(CC.ThreeDementionTime && Playble){
			// The 3D mode ignores XDis and uses a fixed offset of -3 on x and -4 on z, with YDis
			// raised by 1.5.
			Vector3 aheadTargetPos = CCModel.position + lookAheadPos + Vector3.forward * offsetZ + new Vector3(-3f, YDis + 1.5f, -4f);
			Vector3 newPos = Vector3.SmoothDamp(transform.position, aheadTargetPos, ref currentVelocity, damping);
			
			newPos = new Vector3(newPos.x, Mathf.Clamp(newPos.y, yPosRestriction, Mathf.Infinity), newPos.z);
			transform.position = newPos;
			if(transform.eulerAngles.y > 0.1f){
				float yAccess = transform.eulerAngles.y;
				yAccess = Mathf.Lerp(transform.eulerAngles.y,0f, Time.deltaTime*2f);
				transform.eulerAngles = new Vector3(transform.eulerAngles.x, yAccess, transform.eulerAngles.z);
			}
		}
		
	}
}
