// Stand-in for Unity's Input and Touch - not the real engine. Fed by EngineHost.SetTouches / SetAxis.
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

        public static int touchCount { get { return current.Length; } }
        public static Touch[] touches { get { return (Touch[])current.Clone(); } }
        public static Touch GetTouch(int index)
        {
            if (index < 0 || index >= current.Length) throw new System.ArgumentException("Index out of bounds.");
            return current[index];
        }
        /// <summary>
        /// An axis name that was never set gives 0 here; Unity throws for an axis that is not set
        /// up in the Input Manager.
        /// </summary>
        public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0f; }
        /// <summary>
        /// Always false here, whatever the name; Unity reports the frame a set-up button goes down.
        /// </summary>
        public static bool GetButtonDown(string buttonName) { return false; }

        // Touches stay until the host changes them.
        internal static void BeginFrame()
        {
            current = stagedTouches;
        }

        internal static void Reset()
        {
            stagedTouches = current = new Touch[0];
            axes.Clear();
        }
    }
}
