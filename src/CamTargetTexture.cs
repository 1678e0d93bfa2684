/*
 * Applies the saved graphics settings on GameControl to a camera at start. A main camera's render
 * texture is sized from the screen by the chosen resolution. HDR and the optional radial blur
 * follow their On/Off settings, and on Low a car camera drops its rain trail and flare layer.
 */
using UnityEngine;

public class CamTargetTexture : MonoBehaviour
{
    Camera Cam;
    RadialBlurScript Blur;

    public bool MainCam;
    public bool CarCam;

    public GameObject RainTrail;

    // Start is called before the first frame update
    void Start()
    {
        Cam = GetComponent<Camera>();

        // Blur stays null when the camera has no RadialBlurScript, so the motion blur settings
        // below are skipped.
        if (GetComponent<RadialBlurScript>() != null)
        {
            Blur = GetComponent<RadialBlurScript>();
        }

        if (CarCam == true && GameControl.control.ResSelected == "Low")
        {
            RainTrail.SetActive(false);
            GetComponent<FlareLayer>().enabled = false;
        }

        if (MainCam == true)
        {
            // High renders at full screen size, Normal at half and Low at a third; for example,
            // 1920x1080 on Low gives 640x360.
            if (GameControl.control.ResSelected == "High")
            {
                Cam.targetTexture.height = Screen.height;
                Cam.targetTexture.width = Screen.width;
            }
            if (GameControl.control.ResSelected == "Normal")
            {
                Cam.targetTexture.height = Screen.height / 2;
                Cam.targetTexture.width = Screen.width / 2;
            }
            if (GameControl.control.ResSelected == "Low")
            {
                Cam.targetTexture.height = Screen.height / 3;
                Cam.targetTexture.width = Screen.width / 3;
            }
        }

        if (GameControl.control.HDRSelected == "On")
        {
            Cam.hdr = true;
        }

        if (GameControl.control.HDRSelected == "Off")
        {
            Cam.hdr = false;
        }

        if (GameControl.control.MotionBlurSelected == "On" && Blur != null)
        {
            Blur.enabled = true;
        }

        if (GameControl.control.MotionBlurSelected == "Off" && Blur != null)
        {
            Blur.enabled = false;
        }


    }
}
