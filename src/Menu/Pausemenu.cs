using UnityEngine;

public class Pausemenu : MonoBehaviour
{
    /// <summary>
    /// Closes the menu before SceneAndURLLoader loads a scene.
    /// </summary>
    public void MenuOff()
    {
        gameObject.SetActive(false);
    }
}
