// Stand-in for the Unity engine: Application. Folders, platform and editor flag come from the environment.
using System;
using System.IO;

namespace UnityEngine
{
    public sealed class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        internal static void StandInLogged(string text, string stack, LogType type)
        {
            LogCallback cb = logMessageReceived;
            if (cb == null) return;
            try { cb(text, stack, type); } catch (Exception) { }
        }

        /// <summary>
        /// Unlike Unity, whose folders are set by the player, each read takes the folder from an
        /// environment variable, or else a folder under the working directory, and creates it.
        /// </summary>
        static string Folder(string env, string fallback)
        {
            string p = Environment.GetEnvironmentVariable(env);
            if (string.IsNullOrEmpty(p)) p = Path.Combine(Directory.GetCurrentDirectory(), fallback);
            p = Path.GetFullPath(p).Replace('\\', '/');
            Directory.CreateDirectory(p);
            return p;
        }

        public static string dataPath { get { return Folder("STANDIN_DATA_DIR", "standin_data"); } }
        public static string persistentDataPath { get { return Folder("STANDIN_PERSISTENT_DIR", "standin_persistent"); } }
        public static string streamingAssetsPath { get { return dataPath + "/StreamingAssets"; } }
        public static string temporaryCachePath
        {
            get { string p = persistentDataPath + "/cache"; Directory.CreateDirectory(p); return p; }
        }

        public static RuntimePlatform platform
        {
            get
            {
                string s = Environment.GetEnvironmentVariable("STANDIN_PLATFORM");
                RuntimePlatform p;
                if (!string.IsNullOrEmpty(s) && Enum.TryParse(s, true, out p)) return p;
                // Unity reports the platform it runs on; here it is Android unless
                // STANDIN_PLATFORM names another.
                return RuntimePlatform.Android;
            }
        }
        public static bool isEditor { get { return Environment.GetEnvironmentVariable("STANDIN_EDITOR") == "1"; } }
        public static bool isPlaying { get { return true; } }
        public static bool isWebPlayer { get { return false; } }
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; }
        public static SystemLanguage systemLanguage
        {
            get
            {
                string s = Environment.GetEnvironmentVariable("STANDIN_LANGUAGE");
                SystemLanguage l;
                if (!string.IsNullOrEmpty(s) && Enum.TryParse(s, true, out l)) return l;
                return SystemLanguage.ChineseSimplified;
            }
        }
        // the stand-in is always online through the local network
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }

        // no browser here: the address is written to the console for the start program to show
        public static void OpenURL(string url) { Console.Error.WriteLine("[OpenURL] " + url); }

        /// <summary>
        /// Unity ends the application; here only a flag is set, for StandInLoop to read.
        /// </summary>
        public static void Quit() { StandInLoop.quit_requested = true; }
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public enum ThreadPriority { Low = 0, BelowNormal = 1, Normal = 2, High = 4 }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese,
        Finnish, French, German, Greek, Hebrew, Icelandic = 19, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian,
        Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish,
        Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown, Hungarian = 18
    }

    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        OSXWebPlayer = 3,
        OSXDashboardPlayer = 4,
        WindowsWebPlayer = 5,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        XBOX360 = 10,
        PS3 = 9,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16,
        WebGLPlayer = 17,
        WSAPlayerX86 = 18,
        WSAPlayerX64 = 19,
        WSAPlayerARM = 20
    }
}
