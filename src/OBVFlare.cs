/*
 * Disables this object's lens flare when the "Low" resolution is selected.
 */
using UnityEngine;

public class OBVFlare : MonoBehaviour {

	void Start () {

        if(GameControl.control.ResSelected == "Low")
        {
            GetComponent<LensFlare>().enabled = false;
        }
	}
	
}
