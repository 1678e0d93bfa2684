/*
 * When the player enters, turns GoAnim off and on again and moves it to this trigger's x, keeping
 * its own y and z.
 */
using UnityEngine;

public class TriggerAnimPos : MonoBehaviour {
	public GameObject GoAnim;
	void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
			GoAnim.SetActive(false);
			GoAnim.SetActive(true);
			GoAnim.transform.position = new Vector3(transform.position.x, GoAnim.transform.position.y, GoAnim.transform.position.z);
        }
    }
}
