/*
 * Loops a shine sweep on a material: every two real-time seconds its position resets to 0.2, then
 * eases each frame toward 0.71 and stops once past 0.7.
 */
using UnityEngine;
using System.Collections;


public class ArrowGlinter : MonoBehaviour
{
    public Material Glint;
    bool GlinterCO;
    public float GlinterMove;


    void Update()
    {


        if (!GlinterCO) { StartCoroutine("WaitGlinter"); GlinterCO = true; }
		if (GlinterMove < 0.7f) {
            // Aiming at 0.71 lets the easing actually cross the 0.7 stop.
            GlinterMove = Mathf.Lerp(GlinterMove, 0.71f, Time.unscaledDeltaTime * 0.5f);
            Glint.SetFloat("_ShineLocation", GlinterMove);
        }
    }

    IEnumerator WaitGlinter()
    {


        yield return new WaitForSecondsRealtime(2f);
        GlinterMove = 0.2f;
        GlinterCO = false;

    }

}
