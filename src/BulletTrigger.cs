/*
 * When a collider tagged Enemy enters this trigger, stops the particle system, disables the sphere
 * collider and clears BulletGo on the DronFollow found on the DroneHolder object.
 */
using UnityEngine;

public class BulletTrigger : MonoBehaviour {

    ParticleSystem PS;
    SphereCollider CirCol;
    DronFollow DF;

    private void Awake()
    {
        DF = GameObject.Find( "DroneHolder" ).GetComponent<DronFollow>();
        PS = GetComponent<ParticleSystem>();
        CirCol = GetComponent<SphereCollider>();
    }
    private void OnTriggerEnter(Collider Col)
    {
        if (Col.gameObject.tag == "Enemy")
        {
            PS.Stop();
            CirCol.enabled = false;
            DF.BulletGo = false;
        }
    }
}
