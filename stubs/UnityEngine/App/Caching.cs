// Stand-in for the Unity engine: Caching, the download cache (the cache folder in the persistent folder).
using System.IO;

namespace UnityEngine
{
    public sealed class Caching
    {
        static string Folder { get { return Application.temporaryCachePath; } }

        public static long spaceOccupied
        {
            get
            {
                long n = 0;
                foreach (string f in Directory.GetFiles(Folder, "*", SearchOption.AllDirectories)) n += new FileInfo(f).Length;
                return n;
            }
        }
        public static long maximumAvailableDiskSpace { get; set; } = 4L * 1024 * 1024 * 1024;
    }
}
