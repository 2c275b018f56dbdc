// Stand-in for the game's server: the routes the launcher (GameLoaderControl) reads.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Security.Cryptography;
using System.Text;

namespace GameServer
{
    public partial class HttpServer
    {
        /// <summary>
        /// The platform config (ini lines "key=value"), sent inline as the platform's config_str and as res/config.txt.
        /// "share_res-dll_ver" (the version of GameBase.dll) is added on each request from the dll's content.
        /// Other parts add their keys here (e.g. "share_res-flist_ver", "{dir}-dll_ver").
        /// </summary>
        public readonly Dictionary<string, string> PlatformConfig = new Dictionary<string, string>
        {
            { "oldest_version", "1.02.0" },
            { "default_version", "1.02.0" },
        };

        /// <summary>The platform's name in the list.</summary>
        public string PlatformName = "local";

        /// <summary>When set, /servinfo.php answers this text instead of the one-platform list (tests: "[]", bad JSON ...).</summary>
        public string PlatformListOverride;

        /// <summary>GameBase.dll served gzipped; by default the one built in this checkout.</summary>
        public string GameBaseDllPath;

        /// <summary>Where the resource files live under the server (Config.res_url on the client).</summary>
        public string ResUrl { get { return BaseUrl + "res/"; } }

        void MapLauncherRoutes()
        {
            GameBaseDllPath = Path.Combine(RepoRoot, "002_Assets", "bin", "Debug", "net10.0", "GameBase.dll");
            // area domain 127.0.0.1:<port> -> http://127.0.0.1:<port>/servinfo.php?os_name=..&ly_name=..&version=..
            Map("/servinfo.php", req => Utf8(PlatformListOverride ?? BuildPlatformList()), "application/json; charset=utf-8");
            // platform config when the platform has no config_str (or LocalConfig use_local_res_url=1)
            Map("/res/config.txt", req => Utf8(BuildPlatformConfig()));
            // Config.ShareAssetbundlesUrl + "share_data/plugins/GameBase.dll.gz"
            Map("/res/share_res/share_data/plugins/GameBase.dll.gz", req => GetGameBaseGz(), "application/octet-stream");
        }

        string BuildPlatformList()
        {
            var sb = new StringBuilder();
            sb.Append("[{");
            sb.Append("\"name\":").Append(Json(PlatformName));
            sb.Append(",\"res_url\":").Append(Json(ResUrl));
            sb.Append(",\"res_ip\":\"\"");
            sb.Append(",\"servlist_url\":").Append(Json(BaseUrl + "servlist.php"));
            sb.Append(",\"servlist_ip\":\"\"");
            sb.Append(",\"hide_error\":0,\"is_shenhe\":0");
            sb.Append(",\"config_str\":").Append(Json(BuildPlatformConfig()));
            sb.Append("}]");
            return sb.ToString();
        }

        public string BuildPlatformConfig()
        {
            var sb = new StringBuilder();
            string dll_ver = GetGameBaseVersion();
            if (dll_ver != null)
                sb.Append("share_res-dll_ver=").Append(dll_ver).Append('\n');
            lock (PlatformConfig)
            {
                foreach (var kv in PlatformConfig)
                    sb.Append(kv.Key).Append('=').Append(kv.Value).Append('\n');
            }
            return sb.ToString();
        }

        byte[] _gz_cache;
        string _gz_ver;

        /// <summary>The version of GameBase.dll: the start of its SHA-1, so a rebuilt dll is downloaded again.</summary>
        public string GetGameBaseVersion()
        {
            if (GameBaseDllPath == null || !File.Exists(GameBaseDllPath))
                return null;
            return HashOf(File.ReadAllBytes(GameBaseDllPath));
        }

        byte[] GetGameBaseGz()
        {
            if (GameBaseDllPath == null || !File.Exists(GameBaseDllPath))
            {
                Log("GameBase.dll not built: " + GameBaseDllPath);
                return null;
            }
            byte[] dll = File.ReadAllBytes(GameBaseDllPath);
            string ver = HashOf(dll);
            lock (this)
            {
                if (_gz_ver != ver)
                {
                    _gz_cache = Gzip(dll);
                    _gz_ver = ver;
                }
                return _gz_cache;
            }
        }

        public static byte[] Gzip(byte[] data)
        {
            using (var ms = new MemoryStream())
            {
                using (var gz = new GZipStream(ms, CompressionLevel.Optimal, true))
                    gz.Write(data, 0, data.Length);
                return ms.ToArray();
            }
        }

        static string HashOf(byte[] data)
        {
            byte[] h = SHA1.HashData(data);
            return BitConverter.ToString(h, 0, 6).Replace("-", "").ToLowerInvariant();
        }

        public static string Json(string s)
        {
            if (s == null) return "null";
            var sb = new StringBuilder("\"");
            foreach (char c in s)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    default:
                        if (c < 0x20) sb.Append("\\u").Append(((int)c).ToString("x4"));
                        else sb.Append(c);
                        break;
                }
            }
            return sb.Append('"').ToString();
        }
    }
}
