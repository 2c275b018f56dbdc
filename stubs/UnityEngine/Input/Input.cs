// Stand-in for the Unity engine: Input. There is no device; the start program feeds keys, mouse and touches
// through the standin_* members, and the player loop ends each frame with StandInEndFrame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static readonly HashSet<KeyCode> s_held = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> s_down = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> s_up = new HashSet<KeyCode>();
        // the touches of the current frame, set by the start program
        public static List<Touch> standin_touches = new List<Touch>();

        public static Vector3 mousePosition { get; set; }

        // ---- what the start program calls ----
        public static void StandInPress(KeyCode key) { if (s_held.Add(key)) s_down.Add(key); }
        public static void StandInRelease(KeyCode key) { if (s_held.Remove(key)) s_up.Add(key); }
        public static void StandInMouseButton(int button, bool pressed)
        {
            if (pressed) StandInPress(KeyCode.Mouse0 + button);
            else StandInRelease(KeyCode.Mouse0 + button);
        }
        // forgets the one-frame Down/Up flags; the player loop calls it after each frame
        public static void StandInEndFrame()
        {
            s_down.Clear();
            s_up.Clear();
        }

        public static bool GetKey(KeyCode key) { return s_held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return s_down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return s_up.Contains(key); }
        public static bool GetKey(string name) { KeyCode k; return TryKey(name, out k) && GetKey(k); }
        public static bool GetKeyDown(string name) { KeyCode k; return TryKey(name, out k) && GetKeyDown(k); }
        public static bool GetKeyUp(string name) { KeyCode k; return TryKey(name, out k) && GetKeyUp(k); }
        static bool TryKey(string name, out KeyCode k)
        {
            return System.Enum.TryParse(name.Replace(" ", ""), true, out k);
        }
        public static bool GetMouseButton(int button) { return s_held.Contains(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonDown(int button) { return s_down.Contains(KeyCode.Mouse0 + button); }
        public static bool GetMouseButtonUp(int button) { return s_up.Contains(KeyCode.Mouse0 + button); }

        public static int touchCount { get { return standin_touches.Count; } }
        public static Touch[] touches { get { return standin_touches.ToArray(); } }
        public static Touch GetTouch(int index) { return standin_touches[index]; }
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 rawPosition { get; set; }
        public Vector2 deltaPosition { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
}
