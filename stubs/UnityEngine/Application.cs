// Stand-in for Unity's Application, Screen and RuntimePlatform - not the real engine.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RuntimePlatform { Android = 11 }

    public static class Application
    {
        // The opened links, in order.
        public static readonly List<string> OpenedURLs = new List<string>();

        public static string persistentDataPath { get { return EngineHost.DataPath; } }
        // A phone: this is a mobile game.
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

        public static void OpenURL(string url)
        {
            OpenedURLs.Add(url);
            EngineHost.See("url " + url);
        }

        internal static void Reset() { OpenedURLs.Clear(); }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;

        internal static void Reset() { width = 1920; height = 1080; }
        internal static void Set(int w, int h) { width = w; height = h; }
    }
}
