/*
 * When ID is set, entering flashes a wrong-way warning, and after 2.4 seconds the car user is
 * marked done with double the required gems. When Track is set, the zone stores itself in WWI as
 * the player leaves during play.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WrongWayID : MonoBehaviour
{
    public GameObject WrongWayAnim;
    public bool Track = true;
    public Vector3 FirstPos;
    public Vector3 FirstScale;
    public Quaternion FirstRot;

    public bool ID;

    public Transform WWI;

    PauseMenu PM;

    private void Start()
    {
        // The initial pose is captured only for ID zones.
        if (ID == true)
        {
            FirstPos = gameObject.transform.position;
            FirstRot = gameObject.transform.rotation;
            FirstScale = gameObject.transform.localScale;
        }
        PM = GameObject.Find("PauseMenu").GetComponent<PauseMenu>();
    }
    private void OnTriggerEnter(Collider Col)
    {
        if (Col.gameObject.tag == "Player")
        {
            if (ID == true)
            {
                WrongWayAnim.SetActive(true);
                StartCoroutine("WaitDone");
            }
        }
    }

    private void OnTriggerExit(Collider Col)
    {
        if (Col.gameObject.tag == "Player")
        {
            if (Track == true)
            {
                if (PM.PlayTime == true)
                {
                    // Each instance points WWI at its own transform.
                    WWI = gameObject.transform;
                }
            }
        }
    }

    IEnumerator WaitDo()
    {
        yield return new WaitForSeconds(2);
        if (PM.PlayTime == true)
        {
            WWI = gameObject.transform;
        }
    }

    IEnumerator WaitDone()
    {
        // Scaled time; if PlayTime has ended by then, nothing changes and the warning stays
        // visible.
        yield return new WaitForSeconds(2.4f);
        if (PM.PlayTime == true)
        {
            PM.CarUser.Done = true;
            // For example, a RequiredGem of 30 becomes 60.
            PM.CarUser.RequiredGem = PM.CarUser.RequiredGem * 2f;
            WrongWayAnim.SetActive(false);
        }
    }
}
