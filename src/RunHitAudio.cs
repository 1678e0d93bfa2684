/*
 * Plays five hit sounds in turn, one per Hit call. It starts over from the first sound 5.5 seconds
 * after the last sound played, or after the fifth.
 */
using System.Collections;
using UnityEngine;

public class RunHitAudio : MonoBehaviour
{
    public AudioSource HitAudio1;
    public AudioSource HitAudio2;
    public AudioSource HitAudio3;
    public AudioSource HitAudio4;
    public AudioSource HitAudio5;
    bool Audio1;
    bool Audio2;
    bool Audio3;
    bool Audio4;
    bool Audio5;

    public void Hit()
    {
        // Stopping the pending reset first makes the 5.5-second wait restart from the latest hit
        // that played a sound.
        StopCoroutine("WaitAudioReset");
        // The checks run from the fifth sound down to the first so that each call advances only
        // one step. In the opposite order, the flag set by one block would satisfy the next block,
        // and a single call would play all five.
        if (Audio1 && Audio2 && Audio3 && Audio4 && !Audio5)
        {
            HitAudio5.Play();
            Audio5 = true;
            StartCoroutine("WaitAudioReset");
        }

        if (Audio1 && Audio2 && Audio3 && !Audio4 && !Audio5)
        {
            HitAudio4.Play();
            Audio4 = true;
            StartCoroutine("WaitAudioReset");
        }

        if (Audio1 && Audio2 && !Audio3 && !Audio4 && !Audio5)
        {
            HitAudio3.Play();
            Audio3 = true;
            StartCoroutine("WaitAudioReset");
        }
        if (Audio1 && !Audio2 && !Audio3 && !Audio4 && !Audio5)
        {
            HitAudio2.Play();
            Audio2 = true;
            StartCoroutine("WaitAudioReset");
        }
        if (!Audio1 && !Audio2 && !Audio3 && !Audio4 && !Audio5)
        {
            HitAudio1.Play();
            Audio1 = true;
            StartCoroutine("WaitAudioReset");
        }
        // A sixth call finds all flags set, so it plays nothing and clears them without restarting
        // the wait. The seventh call then plays the first sound.
        if (Audio1 && Audio2 && Audio3 && Audio4 && Audio5)
        {
            Audio1 = false;
            Audio2 = false;
            Audio3 = false;
            Audio4 = false;
            Audio5 = false;
        }
    }

    IEnumerator WaitAudioReset()
    {
        yield return new WaitForSeconds(5.5f);
        Audio1 = false;
        Audio2 = false;
        Audio3 = false;
        Audio4 = false;
        Audio5 = false;
    }
}
