/*
 * Calls Resseter on any "Electric"-tagged collider that enters this trigger and has a
 * TrackIDFollower.
 */
using UnityEngine;

public class TriggerExHBot : MonoBehaviour {	
	void OnTriggerEnter(Collider Col)
    {
        if (Col.gameObject.tag == "Electric" && Col.gameObject.GetComponent<TrackIDFollower>() != null)
			Col.gameObject.GetComponent<TrackIDFollower>().Resseter();
		
    }
}
