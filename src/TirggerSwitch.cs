/*
 * When the collider named ColObject enters, this trigger turns off its own BoxCollider and
 * schedules delayed changes. It blocks play on CC for FixedPosDelay minus one second, and can
 * optionally set an Animator bool and flip between the 2D and 3D flags. It can also crossfade the
 * main camera's Animation and raise FixeThePos for one second.
 */
using System.Collections;
using UnityEngine;

public class TirggerSwitch : MonoBehaviour
{
	public bool Switch;
	public float DelaySwitch;
	public string ColObject = string.Empty;
	BoxCollider Box;
	public MyCharacterController CC;	
	Animation MCam;
	public bool MCamActive;
	public string MCanAnim = string.Empty;
	public float MCamAnimDelay;
	Animator CCanim;
	public bool FixedPosition;
	public float FixedPosDelay = 3;
	public Vector3 FixedPos;

	public bool CCanimActive;
	public string CCanimbool = string.Empty;
	public float CCanimDelay;
	

	void Awake()
    {
		CCanim = CC.gameObject.GetComponent<Animator>();
		Box = GetComponent<BoxCollider>();
		MCam = Camera.main.GetComponent<Animation>();
	}    
    
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name == ColObject)
        {
			// Turning the box off makes the trigger fire only once.
			Box.enabled = false;
			if(CCanimActive)
				StartCoroutine("WaitCCanim");
			CC.Playable = false;
			StartCoroutine("WaitPlayable");
			if(FixedPosition)
				StartCoroutine("WaitFixThePosTrue");
			// The direction depends on the mode at entry: 2D switches to 3D after DelaySwitch, and
			// 3D switches back to 2D. Both coroutines clear the Animator bool that WaitCCanim
			// sets.
			if(Switch){
			if(CC.TwoDementionTime)
				StartCoroutine("WaitSwitch");
			if(CC.ThreeDementionTime)
				StartCoroutine("WaitSwitchBack");	
			}
			if(MCamActive)
				StartCoroutine("WaitMCamAnim");
		}
    }
    
    IEnumerator WaitSwitch()
    {
		yield return new WaitForSeconds(DelaySwitch);			
		CC.TwoDementionTime = false;
		CC.ThreeDementionTime = true;
		CCanim.SetBool(CCanimbool,false);
    }
    
     IEnumerator WaitSwitchBack()
    {
		yield return new WaitForSeconds(DelaySwitch);		
		CC.ThreeDementionTime = false;			
		CC.TwoDementionTime = true;
		CCanim.SetBool(CCanimbool,false);
    }
    
    IEnumerator WaitPlayable()
    {
		// With the default FixedPosDelay of 3, play resumes after 2 seconds, one second before the
		// fixed-position step.
		yield return new WaitForSeconds(FixedPosDelay-1);			
		CC.Playable = true;		
    }
    
	IEnumerator WaitMCamAnim()
    {
        yield return new WaitForSeconds(MCamAnimDelay);
		MCam.CrossFade(MCanAnim);
    }
    
    IEnumerator WaitFixThePosTrue()
    {
        yield return new WaitForSeconds(FixedPosDelay);
		// The mode is read after the delay, so a switch that has finished by then decides which
		// flags are set.
		if(CC.ThreeDementionTime)
		{
			CC.FixedPosPlayTime = true;
			CC.GoingRight = false;
			CC.GoingLeft = false;
		}
		if(CC.TwoDementionTime)
		{
			CC.FixedPosPlayTime = false;
		}
		CC.FixeThePos = true;
		StartCoroutine("WaitFixThePosFalse");
    }
    
    IEnumerator WaitFixThePosFalse()
    {
        yield return new WaitForSeconds(1f);
		CC.FixeThePos = false;
    }
    
    IEnumerator WaitCCanim()
    {
        yield return new WaitForSeconds(CCanimDelay);
		CCanim.SetBool(CCanimbool,true);
    }
}
