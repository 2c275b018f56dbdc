// Stand-in for the Unity engine: Time, advanced by the player loop.
using System.Diagnostics;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// realtimeSinceStartup counts from when this class is initialized, not from the start of
        /// the game as in Unity.
        /// </summary>
        static readonly Stopwatch s_clock = Stopwatch.StartNew();
        static float s_time;
        static float s_unscaled_time;
        static float s_delta;
        static float s_unscaled_delta;
        static int s_frame_count;
        internal static float s_fixed_time;
        internal static bool s_in_fixed;
        static float s_level_load_time;

        public static float time { get { return s_in_fixed ? s_fixed_time : s_time; } }
        public static float deltaTime { get { return s_in_fixed ? fixedDeltaTime : s_delta; } }
        public static float unscaledTime { get { return s_unscaled_time; } }
        public static float unscaledDeltaTime { get { return s_unscaled_delta; } }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float maximumDeltaTime { get; set; } = 0.3333333f;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get { return s_frame_count; } }
        public static float realtimeSinceStartup { get { return (float)s_clock.Elapsed.TotalSeconds; } }
        public static float timeSinceLevelLoad { get { return s_time - s_level_load_time; } }

        internal static void Advance(float delta_seconds)
        {
            if (delta_seconds < 0f) delta_seconds = 0f;
            s_unscaled_delta = delta_seconds;
            s_unscaled_time += delta_seconds;
            float d = delta_seconds > maximumDeltaTime ? maximumDeltaTime : delta_seconds;
            s_delta = d * timeScale;
            s_time += s_delta;
            s_frame_count++;
        }
    }
}
