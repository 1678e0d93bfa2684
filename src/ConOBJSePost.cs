/*
 * Resets a group of up to eight physics bodies while they are out of view. When the object stops
 * being rendered, the parent animation is disabled and a three-second timer starts. When the timer
 * ends, the animation is turned back on and plays SetPosClip, and the bodies' velocities are
 * cleared. Half a second later they are cleared again and the bodies are made kinematic. When the
 * object is rendered again, both pending timers are cancelled by name and every assigned body is
 * made dynamic, so physics runs only while the object is seen.
 */
using UnityEngine;
using System.Collections;

public class ConOBJSePost : MonoBehaviour {

	/// <summary>
	/// Used without a null check in both coroutines and in OnBecameInvisible, so it has to be
	/// assigned.
	/// </summary>
	public Animation ParentAnim;
	/// <summary>
	/// Any of the eight bodies may be left empty; every access to them below is null-checked.
	/// </summary>
	public Rigidbody OBJ1;
	public Rigidbody OBJ2;
    public Rigidbody OBJ3;
    public Rigidbody OBJ4;
    public Rigidbody OBJ5;
    public Rigidbody OBJ6;
    public Rigidbody OBJ7;
	public Rigidbody OBJ8;

    public string SetPosClip = "";

    void OnBecameVisible()
    {
        // Returning to view within 3 s cancels the reset entirely. Returning between 3 s and 3.5 s
        // leaves the bodies dynamic instead of frozen.
        StopCoroutine("WaitStatic");
        StopCoroutine("WaitBackWard");
        if (OBJ1 != null)
        {
            OBJ1.isKinematic = false;
        }
        if(OBJ2 != null)
        {
            OBJ2.isKinematic = false;
        }
        if(OBJ3 != null)
        {
            OBJ3.isKinematic = false;
        }
        if(OBJ4 != null)
        {
            OBJ4.isKinematic=false;
        }
        if(OBJ5 != null)
        {
            OBJ5.isKinematic = false;
        }
        if(OBJ6 != null)
        {
            OBJ6.isKinematic = false;
        }
        if(OBJ7 != null)
        {
            OBJ7.isKinematic = false;
        }
        if(OBJ8 != null)
        {
            OBJ8.isKinematic = false;
        }
    }

    IEnumerator WaitBackWard()
    {
        yield return new WaitForSeconds(3);

        ParentAnim.enabled = true;
        ParentAnim.Play(SetPosClip);
        // Clears the motion gathered while physics ran, so the bodies stop moving as the clip
        // starts.
        if(OBJ1 != null)
        {
            OBJ1.velocity = Vector3.zero;
            OBJ1.angularVelocity = Vector3.zero;
        }
        if (OBJ2 != null)
        {
            OBJ2.velocity = Vector3.zero;
            OBJ2.angularVelocity = Vector3.zero;
        }
        if(OBJ3 != null)
        {
            OBJ3.velocity = Vector3.zero;
            OBJ3.angularVelocity = Vector3.zero;
        }
        if (OBJ4 != null)
        {
            OBJ4.velocity = Vector3.zero;
            OBJ4.angularVelocity = Vector3.zero;
        }
        if(OBJ5 != null)
        {
            OBJ5.velocity = Vector3.zero;
            OBJ5.angularVelocity = Vector3.zero;
        }
        if(OBJ6 != null)
        {
            OBJ6.velocity = Vector3.zero;
            OBJ6.angularVelocity = Vector3.zero;
        }
        if (OBJ7 != null)
        {
            OBJ7.velocity = Vector3.zero;
            OBJ7.angularVelocity = Vector3.zero;
        }
        if (OBJ8 != null)
        {
            OBJ8.velocity = Vector3.zero;
            OBJ8.angularVelocity = Vector3.zero;
        }

        // Started by name so that OnBecameVisible can stop it with the same string.
        StartCoroutine("WaitStatic"); 

    }

    IEnumerator WaitStatic()
    {
        yield return new WaitForSeconds(0.5f);

        // Velocities are cleared again before isKinematic is set, so motion picked up in the last
        // half second is dropped and the bodies hold still until they are next seen.
        if (OBJ1 != null)
        {
            OBJ1.velocity = Vector3.zero;
            OBJ1.angularVelocity = Vector3.zero;
            OBJ1.isKinematic = true;
        }
        if (OBJ2 != null)
        {
            OBJ2.velocity = Vector3.zero;
            OBJ2.angularVelocity = Vector3.zero;
            OBJ2.isKinematic = true;
        }
        if (OBJ3 != null)
        {
            OBJ3.velocity = Vector3.zero;
            OBJ3.angularVelocity = Vector3.zero;
            OBJ3.isKinematic = true;
        }
        if (OBJ4 != null)
        {
            OBJ4.velocity = Vector3.zero;
            OBJ4.angularVelocity = Vector3.zero;
            OBJ4.isKinematic = true;
        }
        if (OBJ5 != null)
        {
            OBJ5.velocity = Vector3.zero;
            OBJ5.angularVelocity = Vector3.zero;
            OBJ5.isKinematic = true;
        }
        if (OBJ6 != null)
        {
            OBJ6.velocity = Vector3.zero;
            OBJ6.angularVelocity = Vector3.zero;
            OBJ6.isKinematic = true;
        }
        if (OBJ7 != null)
        {
            OBJ7.velocity = Vector3.zero;
            OBJ7.angularVelocity = Vector3.zero;
            OBJ7.isKinematic = true;
        }
        if (OBJ8 != null)
        {
            OBJ8.velocity = Vector3.zero;
            OBJ8.angularVelocity = Vector3.zero;
            OBJ8.isKinematic = true;
        }
    }

    void OnBecameInvisible()
    {
        StartCoroutine("WaitBackWard");
        ParentAnim.enabled = false;
    }
}
