/*
 * Fades an audio source in while a "Player"-tagged collider is inside this trigger, and out when
 * it leaves. Awake picks the source, and the trigger callbacks start FadeAudio. With EnDis set,
 * the source is also enabled on entry and disabled through Wait after exit.
 */
using System.Collections;
using UnityEngine;

public class SoundFadeIn : MonoBehaviour
{
    public enum Fade { In, Out };
    AudioSource ThisAudio;
    public GameObject OtherObject;
    bool Enterned;
    Coroutine fadeRoutine;

    public bool EnDis = true;
    public float MaxVol = 0.4f;
    public float Deuration = 1f;

    void Awake()
    {
        // Uses this object's source when OtherObject is unset, and OtherObject's source when this
        // object has none. If both are present or both are missing, ThisAudio stays null and the
        // triggers leave audio untouched.
        if (GetComponent<AudioSource>() && OtherObject == null)
        {
            ThisAudio = GetComponent<AudioSource>();
        }

        if (GetComponent<AudioSource>() == null && OtherObject != null)
        {
            ThisAudio = OtherObject.GetComponent<AudioSource>();
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player" && !Enterned)
        {
            // Cancels a pending disable from an earlier exit, so a quick re-entry keeps the source
            // on.
            StopCoroutine("Wait");
            if (EnDis && ThisAudio != null)
            {
                ThisAudio.enabled = true;
                ThisAudio.Play();
            }
            if (ThisAudio != null)
            {
                // Stops the previous fade first so two fades don't fight over the volume.
                if (fadeRoutine != null)
                    StopCoroutine(fadeRoutine);
                fadeRoutine = StartCoroutine(FadeAudio(Deuration, Fade.In));
            }
            Enterned = true;
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "Player" && Enterned)
        {
            if (EnDis && ThisAudio != null)
            {
                StartCoroutine("Wait");
            }
            if (ThisAudio != null)
            {
                if (fadeRoutine != null)
                    StopCoroutine(fadeRoutine);
                fadeRoutine = StartCoroutine(FadeAudio(Deuration, Fade.Out));
            }
            Enterned = false;
        }
    }

    IEnumerator Wait()
    {
        // Waits one second longer than the fade so the fade-out can finish before the source is
        // disabled.
        yield return new WaitForSeconds(Deuration + 1f);
        ThisAudio.enabled = false;
    }

    public IEnumerator FadeAudio(float timer, Fade fadeType)
    {
        // A fade in starts from the current volume, while a fade out always starts from MaxVol.
        float start = fadeType == Fade.In ? ThisAudio.volume : MaxVol;
        float end = fadeType == Fade.In ? MaxVol : 0.0f;
        var i = 0.0f;
        // Example: Deuration 1 gives a step of 1, so i grows by deltaTime on each pass and passes
        // 1 after about one second.
        var step = 1.0f / timer;
        while (i <= 1.0)
        {
            i += step * Time.deltaTime;
            ThisAudio.volume = Mathf.Lerp(start, end, i);
            yield return new WaitForSeconds(step * Time.deltaTime);
        }
    }
}
