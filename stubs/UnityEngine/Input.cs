// Stand-in for UnityEngine.Input: the touches and axes of the current frame. The host (the
// example, a test) sets them with SetTouches/SetAxis; they hold for one frame (Engine.Step clears them).
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        private static Touch[] current = new Touch[0];
        private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static int touchCount { get { return current.Length; } }
        public static Touch[] touches { get { return (Touch[])current.Clone(); } }

        public static Touch GetTouch(int index) { return current[index]; }

        /// <summary>The pointer: the first finger down, else the screen's corner.</summary>
        public static Vector3 mousePosition { get { return current.Length > 0 ? (Vector3)current[0].position : Vector3.zero; } }

        public static float GetAxis(string axisName)
        {
            return axes.TryGetValue(axisName, out float v) ? v : 0f;
        }

        /// <summary>Host side: the fingers down during the next frame.</summary>
        public static void SetTouches(params Touch[] touches)
        {
            current = touches ?? new Touch[0];
        }

        /// <summary>Host side: an axis value (e.g. "Mouse ScrollWheel") for the next frame.</summary>
        public static void SetAxis(string axisName, float value)
        {
            axes[axisName] = value;
        }

        internal static void EndFrame()
        {
            current = new Touch[0];
            axes.Clear();
        }
    }
}
