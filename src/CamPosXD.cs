using UnityEngine;

public class CamPosXD : MonoBehaviour
{

    public float XDistance = 1;

    MyCharacterController CC;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
        }
    }
}
