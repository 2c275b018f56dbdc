// Stand-in for the Unity engine: SystemInfo, plain values describing this machine.
using System;

namespace UnityEngine
{
    public sealed class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get
            {
                string id = Environment.GetEnvironmentVariable("STANDIN_DEVICE_ID");
                return string.IsNullOrEmpty(id) ? "standin-" + Environment.MachineName.ToLowerInvariant() : id;
            }
        }
        public static string deviceName { get { return Environment.MachineName; } }
        public static string deviceModel { get { return "StandIn Device"; } }
        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
        public static int systemMemorySize { get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); } }
        /// <summary>
        /// This is a fixed 1024 MB on any machine; Unity reports the graphics device's memory.
        /// </summary>
        public static int graphicsMemorySize { get { return 1024; } }
        public static string graphicsDeviceName { get { return "StandIn GPU"; } }
        public static string graphicsDeviceVersion { get { return "OpenGL ES 3.0 StandIn"; } }
    }
}
