/*
 * When the collider named ColObject enters, copies the x positions of the Left, Middle and Right
 * markers into the matching vectors on CC.
 */
using UnityEngine;

public class TDController : MonoBehaviour {
	public MyCharacterController CC;
	public Transform Left;
	public Transform Middle;
	public Transform Right;

	public string ColObject = "Chan";
	
	void OnTriggerEnter(Collider col)
    {	
        if (col.gameObject.name == ColObject)
        {
			CC.Left.x = Left.position.x;
			CC.Middle.x = Middle.position.x;
			CC.Right.x = Right.position.x;
        }
    }
	
}
