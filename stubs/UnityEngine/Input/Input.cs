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
        internal static void StandInEndFrame()
        {
            s_down.Clear();
            s_up.Clear();
        }

        public static bool GetKey(KeyCode key) { return s_held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return s_down.Contains(key); }
        public static bool GetMouseButtonDown(int button) { return s_down.Contains(KeyCode.Mouse0 + button); }
    }
}
