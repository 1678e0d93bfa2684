/*
 * When a collider tagged "Player" enters this trigger, up to four assigned objects are hidden and
 * up to two are shown, and empty slots are skipped.
 */
using UnityEngine;

public class OnEnterAcDe : MonoBehaviour
{
    public GameObject Deactive1;
    public GameObject Deactive2;
    public GameObject Deactive3;
    public GameObject Deactive4;
    public GameObject Active1;
    public GameObject Active2;
    private void OnTriggerEnter(Collider Col)
    {
        if(Col.gameObject.tag=="Player")
        {
            if (Deactive1 != null && Deactive1.activeInHierarchy) Deactive1.SetActive(false);
            if (Deactive2 != null && Deactive2.activeInHierarchy) Deactive2.SetActive(false);
            if (Deactive3 != null && Deactive3.activeInHierarchy) Deactive3.SetActive(false);
            if (Deactive4 != null && Deactive4.activeInHierarchy) Deactive4.SetActive(false);

            // Activation runs after deactivation, so an object assigned to both lists ends up
            // active.
            if (Active1 != null) Active1.SetActive(true);
            if (Active2 != null) Active2.SetActive(true);
        }
    }
}
