/*
 * Can fade the game's global audio in when the scene starts. Awake mutes the AudioListener before
 * Start begins a two-second ramp. FadeAudio lerps AudioListener.volume from start to end as its
 * progress i rises, and does nothing if the volume is already 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class AudioFadeIn : MonoBehaviour
{
    public bool DoAudioFadeIn;
    // ***************************Audio***************************

    public enum Fade { In, Out }

    void Awake()
    {
        if (DoAudioFadeIn)
        {
            AudioListener.volume = 0;
        }

    }

    // Start is called before the first frame update
    void Start()
    {
        if (DoAudioFadeIn)
        {
            StartCoroutine(FadeAudio(2, Fade.In));
        }
    }

    // ***************************Audio Fade***************************

    public IEnumerator FadeAudio(float timer, Fade fadeType)
    {
        if (AudioListener.volume < 1)
        {

            float start = fadeType == Fade.In ? 0f : 1.0f;
            float end = fadeType == Fade.In ? 1.0f : 0f;
            float i = 0.0f;
            // With timer 2, step is 0.5, so at 60 fps i grows by about 0.0083 per frame and the
            // ramp takes roughly two seconds.
            float step = 1.0f / timer;
            while (i <= 1.0f)
            {
                i += step * Time.deltaTime;
                AudioListener.volume = Mathf.Lerp(start, end, i);
                yield return new WaitForSeconds(step * Time.deltaTime);
            }

        }
    }
}
