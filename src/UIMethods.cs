/*
 * Reads the first touch each frame and raycasts from this object's camera to find 3D colliders
 * named PauseButton, DronButton or EBButton. A press shows that button's mask; the pause button
 * also opens the menu and freezes time, and the EB button widens the energy bar. Releasing the
 * touch hides every active mask. ButtonToched ties each press to its release, so one press shows
 * at most one mask.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public class UIMethods : MonoBehaviour
{
    Camera Cam;

    bool ButtonToched;

    public GameObject PauseButtonMask;
    public GameObject DronButtonMask;
    public GameObject EBButtonMask;

    public bool IsPaused;

    public GameObject PauseMenuCanvas;

    PauseMenu PM;

    Animator PMAnim;

    MyCharacterController CC;

    private void Awake()
    {
        // Must sit on a Camera, and PauseMenuCanvas must carry both a PauseMenu and an Animator.
        Cam = GetComponent<Camera>();

        PM = PauseMenuCanvas.GetComponent<PauseMenu>();
        PMAnim = PauseMenuCanvas.GetComponent<Animator>();
    }

    private void Start()
    {
        // Needs an object tagged Player that has a MyCharacterController.
        CC = GameObject.FindGameObjectWithTag("Player").GetComponent<MyCharacterController>();
    }

    void Update()
    {
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                // Once IsPaused is set, presses are ignored; nothing in this script clears it.
                if (IsPaused == false)
                {
                    Ray ray = Cam.ScreenPointToRay(Input.GetTouch(0).position);
                    RaycastHit hit;
                    // Hits the nearest collider along the ray, with no distance or layer limit.
                    if (Physics.Raycast(ray, out hit))
                    {
                        if (hit.collider.name == "PauseButton")
                        {
                            // Only the first press before a release shows a mask.
                            if (ButtonToched == false)
                            {
                                PauseButtonMask.SetActive(true);
                                ButtonToched = true;
                            }
                            // The string form stops only a WaitPMAnim that was started by name on
                            // PM.
                            PM.StopCoroutine("WaitPMAnim");
                            PMAnim.enabled = true;
                            PMAnim.Play("MenuIn");
                            IsPaused = true;
                            Time.timeScale = 0;
                        }

                        if (hit.collider.name == "DronButton")
                        {
                            if (ButtonToched == false)
                            {
                                DronButtonMask.SetActive(true);
                                ButtonToched = true;
                            }
                        }

                        if (hit.collider.name == "EBButton")
                        {
                            if (ButtonToched == false)
                            {
                                EBButtonMask.SetActive(true);
                                ButtonToched = true;
                            }
                            // Widens the fill by 1.1 units per tap, so a scale x of 0.5 becomes
                            // 1.6.
                            CC.EnergyBarFill.localScale = new Vector3(CC.EnergyBarFill.localScale.x + 1.1f, CC.EnergyBarFill.localScale.y, CC.EnergyBarFill.localScale.z);
                        }
                    }
                }
            }

        }
        // Releases are checked even while paused, so the mask shown by the pause press still
        // hides.
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                if (ButtonToched == true)
                {
                    // Every active mask is hidden, whichever one was shown.
                    if (PauseButtonMask.activeInHierarchy)
                    {
                        PauseButtonMask.SetActive(false);
                    }
                    if (DronButtonMask.activeInHierarchy)
                    {
                        DronButtonMask.SetActive(false);
                    }
                    if (EBButtonMask.activeInHierarchy)
                    {
                        EBButtonMask.SetActive(false);
                    }
                    ButtonToched = false;
                }
            }
        }
    }
}
