/*
 * Limits sideways lane changes for the controller in CC while the object named ColObject is inside
 * this trigger. On entry it records the lane the character is in and blocks the flagged
 * directions. On exit it sets both directions to suit the character's current lane, but only for a
 * lane recorded at some entry.
 */
using UnityEngine;

public class LeftRightLimiter : MonoBehaviour 
{
	public bool LimiteLeft ;
	public bool LimiteRight ;
	public MyCharacterController CC ;
	public string ColObject = "Chan";
	bool WasInMiddle ;
	bool WasInLeft ;
	bool WasInRight ;


	void OnTriggerEnter(Collider  col)
	{
		if (col.gameObject.name == ColObject)
		{
			if (CC.InMiddle == true)
			{
				WasInMiddle = true;
			}
			
			if (CC.InLeft == true)
			{
				WasInLeft = true;
			}
			
			if (CC.InRight == true)
			{
				WasInRight = true;
			}
			
			if (LimiteLeft == true) 
			{
				CC.GoLeftAvailable = false;
			}
			
			if (LimiteRight == true) 
			{
				CC.GoRightAvailable = false;
			}
		}
	}
	
	void OnTriggerExit(Collider  col)
	{
		if (col.gameObject.name == ColObject)
		{
			if (CC.InMiddle == true && WasInMiddle == true) 
			{
				CC.GoRightAvailable = true;
				CC.GoLeftAvailable = true;
			}
			
			// In the right lane only a left move stays open; the left-lane case below mirrors
			// this.
			if (CC.InRight == true && WasInRight == true) 
			{
				CC.GoRightAvailable = false;
				CC.GoLeftAvailable = true;
			}
			
			if (CC.InLeft == true && WasInLeft == true) 
			{
				CC.GoRightAvailable = true ;
				CC.GoLeftAvailable = false;
			}
		}
	}
}
