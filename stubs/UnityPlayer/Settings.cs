// Stands in for the Unity player: the folders and platform the engine stand-in reports through Application.*.
using System;
using System.IO;

namespace UnityPlayer
{
    public static class Settings
    {
        /// Sets STANDIN_DATA_DIR, STANDIN_PERSISTENT_DIR, STANDIN_PLATFORM and STANDIN_EDITOR (the engine stand-in
        /// reads them); a command-line value wins over the environment, the environment over the defaults.
        public static void Apply(string data_dir, string persistent_dir, string platform, bool editor)
        {
            data_dir = data_dir ?? Env("STANDIN_DATA_DIR") ?? Path.Combine(Environment.CurrentDirectory, "player_data");
            data_dir = Path.GetFullPath(data_dir);
            persistent_dir = persistent_dir ?? Env("STANDIN_PERSISTENT_DIR") ?? Path.Combine(data_dir, "persistent");
            persistent_dir = Path.GetFullPath(persistent_dir);
            platform = platform ?? Env("STANDIN_PLATFORM") ?? "Android";
            string editor_flag = editor ? "1" : Env("STANDIN_EDITOR") ?? "0";

            Directory.CreateDirectory(data_dir);
            Directory.CreateDirectory(persistent_dir);
            Environment.SetEnvironmentVariable("STANDIN_DATA_DIR", data_dir);
            Environment.SetEnvironmentVariable("STANDIN_PERSISTENT_DIR", persistent_dir);
            Environment.SetEnvironmentVariable("STANDIN_PLATFORM", platform);
            Environment.SetEnvironmentVariable("STANDIN_EDITOR", editor_flag);
            ShipStreamingAssets(data_dir);
            Console.WriteLine("player: data={0} persistent={1} platform={2} editor={3}", data_dir, persistent_dir, platform, editor_flag);
        }

        /// The player's StreamingAssets (world config, local config) and Resources (the big-loading panel's view) come
        /// with the build: copy them from beside the program (the build copies them from 001_Obdelor/StreamingAssets
        /// and 001_Obdelor/Resources) into the data folder, as shipped.
        static void ShipStreamingAssets(string data_dir)
        {
            foreach (string folder in new[] { "StreamingAssets", "Resources" })
            {
                string from = Path.Combine(AppContext.BaseDirectory, folder);
                if (!Directory.Exists(from))
                    continue;
                foreach (string src in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
                {
                    string dst = Path.Combine(data_dir, folder, Path.GetRelativePath(from, src));
                    Directory.CreateDirectory(Path.GetDirectoryName(dst));
                    File.Copy(src, dst, true);
                }
            }
        }

        static string Env(string name)
        {
            string v = Environment.GetEnvironmentVariable(name);
            return string.IsNullOrEmpty(v) ? null : v;
        }
    }
}
