// Stand-in for Unity's SceneManager - not the real engine. Scenes are what the host registered
// with EngineHost.RegisterScene.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; private set; }
        internal Scene(string name) { this.name = name; }
    }

    public static class SceneManager
    {
        // The load completes at the end of the frame (or at the start of the next one).
        public static void LoadScene(string sceneName) { EngineHost.RequestScene(sceneName, null); }
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            AsyncOperation op = new AsyncOperation();
            EngineHost.RequestScene(sceneName, op);
            return op;
        }
        public static Scene GetActiveScene() { return EngineHost.activeScene; }
    }
}
