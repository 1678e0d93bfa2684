/*
 * Button handlers: SceneLoad turns off the child Pausemenu before loading the named scene, and
 * LoadURL opens a link.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneAndURLLoader : MonoBehaviour
{
    private Pausemenu m_Pausemenu;
    
    void Awake(){
        m_Pausemenu = GetComponentInChildren<Pausemenu>();
    }

    public void SceneLoad(string sceneName)
    {
        m_Pausemenu.MenuOff();
        SceneManager.LoadScene(sceneName);
    }

    public void LoadURL(string url)
    {
        Application.OpenURL(url);
    }
}
