/*
 * Forces the attached camera to a 16:9 aspect and orthographic transparency sorting on wake.
 */
using UnityEngine;

[ExecuteInEditMode]
public class CameraAspectRatio : MonoBehaviour {

    void Awake()
    {
        GetComponent<Camera>().aspect = 1.7777778f;
        GetComponent<Camera>().transparencySortMode = TransparencySortMode.Orthographic;
    }

}
