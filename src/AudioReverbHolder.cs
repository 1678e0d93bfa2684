/*
 * Each frame eases the reverb filter's decay time toward ReverbIn or ReverbOut, chosen by
 * DoReverbIn, which AudioReverb triggers set.
 */
using UnityEngine;

public class AudioReverbHolder : MonoBehaviour
{
    AudioReverbFilter AudioRev;

    public bool DoReverbIn;

    public float ReverbIn = 2.9f;
    public float ReverbOut = 0.2f;

    // Start is called before the first frame update
    void Start()
    {
        AudioRev = GetComponent<AudioReverbFilter>();
    }

    // Update is called once per frame
    void Update()
    {
        // The small margins stop the lerp near its target. Decay rises at rate 2.5 and falls at 5,
        // twice as fast.
        if (DoReverbIn == true && AudioRev.decayTime < (ReverbIn - 0.01))
        {
            AudioRev.decayTime = Mathf.Lerp(AudioRev.decayTime, ReverbIn, Time.deltaTime * 2.5f);
        }

        if (DoReverbIn == false && AudioRev.decayTime > (ReverbOut + 0.001))
        {
            AudioRev.decayTime = Mathf.Lerp(AudioRev.decayTime, ReverbOut, Time.deltaTime * 5f);
        }
    }
}
