/*
 * When the bar touches the left or right bound during balance time, it flags the character
 * controller as out of balance and stops the bar.
 */
using UnityEngine;

public class BalanceBar : MonoBehaviour
{
    Rigidbody rb;

    public PauseMenu PM;

    void Awake()
    {
        rb = GetComponent<Rigidbody>();
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.name == "LeftBound" || col.gameObject.name == "RightBound")
        {
            if (PM.CC.BalanceTime == true)
            {
                PM.CC.BalanceOut = true;
                rb.velocity = Vector3.zero;
            }
        }
    }

}
