// Stand-in for Unity's Input and Touch - not the real engine. Fed by EngineHost.SetTouches / SetAxis / PressButton.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
        public int tapCount { get; set; }
    }

    public static class Input
    {
        internal static Touch[] stagedTouches = new Touch[0];
        static Touch[] current = new Touch[0];
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static HashSet<string> stagedButtons = new HashSet<string>();
        static HashSet<string> buttonsDown = new HashSet<string>();

        public static int touchCount { get { return current.Length; } }
        public static Touch[] touches { get { return (Touch[])current.Clone(); } }
        public static Touch GetTouch(int index)
        {
            if (index < 0 || index >= current.Length) throw new System.ArgumentException("Index out of bounds.");
            return current[index];
        }
        public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0f; }
        public static bool GetButtonDown(string buttonName) { return buttonsDown.Contains(buttonName); }

        // Touches stay until the host changes them; a button press shows for one frame.
        internal static void BeginFrame()
        {
            current = stagedTouches;
            buttonsDown = stagedButtons;
            stagedButtons = new HashSet<string>();
        }

        internal static void Reset()
        {
            stagedTouches = current = new Touch[0];
            axes.Clear();
            stagedButtons = new HashSet<string>();
            buttonsDown = new HashSet<string>();
        }
    }
}
