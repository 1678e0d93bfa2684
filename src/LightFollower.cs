/*
 * Moves a light after the car named by the AutoCam rig, but only in Drive or Ride mode; in any
 * other mode it silences its audio and deactivates itself. Each physics step it swaps targets when
 * the camera's car name changes and eases damping down. While Follow is set, it turns toward the
 * car and smooth-damps to an offset that leads the car's sideways motion. Player triggers toggle
 * AudioFade, which fades the audio and shows or hides RedBeam, and a hidden RedBeam is read as
 * being in a tunnel.
 */
using UnityEngine;
using System.Collections;
using UnityStandardAssets.Cameras;

public class LightFollower : MonoBehaviour 
{
	Transform Target;
	MyCharacterController CC;

	float offsetZ;
	Vector3 currentVelocity;
	Vector3 lookAheadPos;
	Vector3 lastTargetPosition;
	public Transform BasePos ;
	public float damping = 1;
	public float lookAheadFactor = 3;
	public float lookAheadReturnSpeed = 0.5f;
	public float lookAheadMoveThreshold = 0.1f;
	public float yPosRestriction = -1000;

	public GameObject Bullet ;
	Transform ShootDis;
	ParticleSystem BulletPS ;

	public ParticleSystem FirePs ;

	SphereCollider BulletCir;
	
	public bool BulletGo = false ;
	public bool Shootable = false;
	
	public bool Playble = true;
	public bool Follow;

	AutoCam CarCam;
	
	public string CarName = string.Empty;

	AudioSource AudioBox;
	bool AudioFade;

	bool InTunnel;
	public GameObject RedBeam;
	
	public float XDis = 10;
	public float YDis = 5;
	/// <summary>
	/// Floor for damping: from the default of 1, each step lerps by 1.2 × deltaTime toward 0.2 and
	/// stops within 0.001 of it.
	/// </summary>
	float StartDamping = 0.2f;
	
	
	float TunnelFactor ;
	AudioReverbHolder Reverb ;
	
//=============================================================================
	//Start Function
	void Start () 
	{
		// Both lookups need scene objects with these exact names, because FixedUpdate uses CarCam
		// and Reverb on every step.
		CarCam = GameObject.Find("CarCameraRig").GetComponent<AutoCam>();
		AudioBox  = GetComponent <AudioSource>();
		Reverb = GameObject.Find("AudioReverbHolder").GetComponent<AudioReverbHolder>();
	}
//=============================================================================
	void  FixedUpdate (){
		
		if (GameControl.control.ModeSelected == "Drive" || GameControl.control.ModeSelected == "Ride") 
		{
			if (CarName != CarCam.FinalCarName) 
			{
				CarName = CarCam.FinalCarName;
				Target = GameObject.Find(CarName).transform;
			}
			
			if (damping > StartDamping + 0.001f)
			{
				damping = Mathf.Lerp(damping , StartDamping , Time.deltaTime * 1.2f);
			}
			
			if (Follow == true) 
			{
				if (RedBeam.activeInHierarchy == false && InTunnel == false)
				{
					InTunnel = true;
					// While TunnelFactor is 1.25, the volume recovery rate below is 0.75 + 1.25 =
					// 2 instead of 0.75.
					TunnelFactor = 1.25f;
				}
				if (RedBeam.activeInHierarchy && InTunnel)
				{
					InTunnel = false;
					// Restarting leaves one pending reset, so TunnelFactor returns to 0 three
					// seconds after the latest tunnel exit.
					StopCoroutine("WaitTunnelFactor");
					StartCoroutine("WaitTunnelFactor");
				}

				float xAhead = (Target.position - lastTargetPosition).x;
				Vector3 direction = Target.position - transform.position;
				
				Quaternion targetRotation = Quaternion.LookRotation(direction) ; 
				// Negating every component gives the same orientation, so this turns toward the
				// target at 0.7 × deltaTime per step.
				transform.rotation = Quaternion.Lerp (transform.rotation, new Quaternion(-targetRotation.x,-targetRotation.y,-targetRotation.z,-targetRotation.w), 0.7f * Time.deltaTime);
				
				bool moveThresholdMet = Mathf.Abs(xAhead) > lookAheadMoveThreshold;
				if (moveThresholdMet == true)
				{
					// With defaults, an x step of 0.3 leads by (3,0,0); smaller steps let the lead
					// decay toward zero at 0.5 units per second.
					lookAheadPos = lookAheadFactor * Vector3.right * Mathf.Sign (xAhead);
				}
				else
				{
					lookAheadPos = Vector3.MoveTowards (lookAheadPos, Vector3.zero, Time.deltaTime * lookAheadReturnSpeed) ;
				}
				
				// The goal defaults to 10 units right of and 5 above the target plus its lead.
				Vector3 offset = ((Target.position + lookAheadPos + Vector3.forward * offsetZ) + new Vector3(XDis,YDis,0));
				Vector3 desired = Vector3.SmoothDamp(transform.position, offset, ref  currentVelocity, damping);
				desired = new Vector3(desired.x, Mathf.Clamp(desired.y,yPosRestriction,Mathf.Infinity), desired.z);
				transform.position = desired ; 
				// Saving this makes the next step's xAhead the target's per-step x movement.
				lastTargetPosition = Target.position;
				
			}
			
			if (Follow == false)
			{
				transform.position = Vector3.Lerp(transform.position, BasePos.position, Time.deltaTime * 0.005f);
			}
			
			//Audio
			if (AudioFade) 
			{
				if (InTunnel)
				{
					// Lerp only approaches its goal, so easing stops at 0.32 instead of waiting to
					// reach 0.3; the same holds for 0.6 and 0.62 below.
					if (AudioBox.volume > 0.32f)
					{
						AudioBox.volume = Mathf.Lerp(AudioBox.volume,0.3f,Time.deltaTime * 2);
					}
				}

				if (AudioBox.volume < 0.6f && !InTunnel)
				{
					AudioBox.volume = Mathf.Lerp(AudioBox.volume,0.62f,Time.deltaTime * (0.75f+TunnelFactor));
				}
			}
			
			if (!AudioFade) 
			{
				if (AudioBox.volume > 0.02f)
				{
					AudioBox.volume = Mathf.Lerp(AudioBox.volume,0.0f,Time.deltaTime * 0.75f);
				}
			}
		}
		
		if (GameControl.control.ModeSelected != "Drive" && GameControl.control.ModeSelected != "Ride") 
		{
			AudioBox.volume = 0;
			gameObject.SetActive(false);
		}
		
		// Target is set only by a car lookup in Drive or Ride.
		if (Target != null && Target.gameObject.activeInHierarchy == false)
		{
			AudioBox.volume = 0;
			AudioFade = false;
			gameObject.SetActive(false);
		}
		
		
		// RedBeam is also the tunnel signal above, so hiding it during reverb or silence counts as
		// a tunnel on the next following step.
		if (AudioFade && !RedBeam.activeInHierarchy && !Reverb.DoReverbIn)
		{
			RedBeam.SetActive(true);
		}
		
		if (!AudioFade && RedBeam.activeInHierarchy)
		{
			RedBeam.SetActive(false);
		}
	}
	
	
	//=============================================================================
	void OnTriggerEnter(Collider Col)
	{
		// A Player-tagged collider entering turns the audio and beam on, and its exit turns them
		// off.
		if (!AudioFade) 
		{
			if (Col.gameObject.tag == "Player")
				{	
					AudioFade = true;
				}
		}
	}
	//=============================================================================
	void OnTriggerExit(Collider Col)
	{
		if (AudioFade) 
		{
			if (Col.gameObject.tag == "Player")
			{
				AudioFade = false;
			}
		}
	}
	
	IEnumerator WaitTunnelFactor()
	{
		yield return new WaitForSeconds(3);
		TunnelFactor = 0;
	}
	
}//Class End
