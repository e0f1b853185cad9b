// Stand-in for the Unity engine (not Unity's code): input as fed by the host through Engine.Touch/Key/Mouse, one frame at a time.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public enum KeyCode { None = 0, Escape = 27 }

    public struct Touch
    {
        public TouchPhase phase { get; set; }
        public Vector2 position { get; set; }
    }

    public static class Input
    {
        internal class State
        {
            public readonly List<Touch> touches = new List<Touch>();
            public readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
            public Vector3? mouse;
            public bool click;
        }

        internal static State next = new State();
        static State now = new State();

        public static Vector3 mousePosition { get; private set; }
        public static Touch[] touches => now.touches.ToArray();
        public static Touch GetTouch(int index) => now.touches[index];
        public static bool GetKey(KeyCode key) => now.keys.Contains(key);
        /// <summary>
        /// True on every frame the key is fed, not only on the frame it goes down as in Unity.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) => now.keys.Contains(key);
        /// <summary>
        /// Only button 0 ever reports a click here, while Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && now.click;

        // Takes what was fed for the coming frame.
        internal static void Next()
        {
            now = next;
            next = new State();
            if (now.mouse.HasValue) mousePosition = now.mouse.Value;
        }

        internal static void Clear()
        {
            now = new State();
        }

        internal static void Reset()
        {
            next = new State();
            now = new State();
            mousePosition = Vector3.zero;
        }
    }
}
