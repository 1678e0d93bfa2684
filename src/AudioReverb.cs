/*
 * Trigger volume for a covered area. When the player enters, it stops the rain, hides the beam if
 * one is set and, with DoReverb on, tells the shared AudioReverbHolder to raise reverb. Leaving
 * undoes all three.
 */
using UnityEngine;

public class AudioReverb : MonoBehaviour
{
    AudioReverbHolder AudioRev;

    public ParticleSystem Rain;
    public GameObject Beam;

    public bool DoReverb = true;

    // Start is called before the first frame update
    void Start()
    {
        AudioRev = GameObject.Find("AudioReverbHolder").GetComponent<AudioReverbHolder>();
    }

    private void OnTriggerEnter(Collider Col)
    {
        if (Col.gameObject.tag == "Player")
        {
            if (DoReverb)
            {
                AudioRev.DoReverbIn = true;
            }

            Rain.Stop();

            // Beam can be left unassigned and is then never toggled.
            if (Beam != null)
            {
                Beam.SetActive(false);
            }
        }
    }

    private void OnTriggerExit(Collider Col)
    {
        if (Col.gameObject.tag == "Player")
        {
            if (DoReverb)
            {
                AudioRev.DoReverbIn = false;
            }

            Rain.Play();

            if (Beam != null)
            {
                Beam.SetActive(true);
            }
        }
    }
}
