// Stand-in for Unity's SceneManager - not the real engine. Scenes are what the host registered
// with EngineHost.RegisterScene.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; private set; }
        public int buildIndex { get; private set; }
        internal Scene(string name, int buildIndex) { this.name = name; this.buildIndex = buildIndex; }
    }

    public static class SceneManager
    {
        // The load completes at the end of the frame (or at the start of the next one).
        public static void LoadScene(string sceneName) { EngineHost.RequestScene(sceneName, null); }
        public static void LoadScene(int sceneBuildIndex) { EngineHost.RequestScene(NameOf(sceneBuildIndex), null); }
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            AsyncOperation op = new AsyncOperation();
            EngineHost.RequestScene(sceneName, op);
            return op;
        }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return LoadSceneAsync(NameOf(sceneBuildIndex)); }
        public static Scene GetActiveScene() { return EngineHost.activeScene; }

        static string NameOf(int index)
        {
            return index >= 0 && index < EngineHost.sceneOrder.Count ? EngineHost.sceneOrder[index] : "#" + index;
        }
    }
}
