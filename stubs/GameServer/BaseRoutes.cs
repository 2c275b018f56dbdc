// Stand-in for the game's server: the routes GameBase (002_Assets) reads: share assets (with the panels' views and the scenes), server list, game-server login, GamePlugins and its data tables.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Web;

namespace GameServer
{
    public partial class HttpServer
    {
        /// <summary>One game server of the server list (LoginModel / ServerInfoRegion).</summary>
        public class GameServerEntry
        {
            public int id;
            public string server_id;
            public string title;
            public int hot;
            public int open_flag = 1;   // 1 open, 2 maintenance
        }

        /// <summary>A successful game-server login: the token the game socket accepts.</summary>
        public class LoginTicket
        {
            public string account;
            public int pid;
            public string server_id;
            public string token;
        }

        /// <summary>Port of the game socket (TCP) that the login answer sends the client to.</summary>
        public int GameSocketPort = 18081;

        /// <summary>The private resource folder of the game servers (holds GamePlugins.gz and its data tables).</summary>
        public string PrivateDir = "game1";

        public string CodeVersion = "1.02.0";
        public string ResVersion = "1.02";

        /// <summary>Servers per page of the server list.</summary>
        public int ServersPerPage = 10;

        public readonly List<GameServerEntry> Servers = new List<GameServerEntry>();

        /// <summary>Accounts that logged in, with their player id (pid), and the tickets handed out (by token).</summary>
        public readonly Dictionary<string, int> Accounts = new Dictionary<string, int>();
        public readonly Dictionary<string, LoginTicket> LoginTickets = new Dictionary<string, LoginTicket>();

        /// <summary>GamePlugins.dll served gzipped as GamePlugins.gz; by default the one built in this checkout.</summary>
        public string GamePluginsDllPath;

        /// <summary>The files of the share folder (rel_pathname -> content), generated at start.</summary>
        public readonly Dictionary<string, byte[]> ShareFiles = new Dictionary<string, byte[]>();

        string _data_dir;

        partial void MapBaseRoutes()
        {
            _data_dir = Path.Combine(RepoRoot, "stubs", "GameServer", "data");
            GamePluginsDllPath = Path.Combine(RepoRoot, "003_Assets", "bin", "Debug", "net10.0", "GamePlugins.dll");
            LoadServers();

            // share assets: language tables (gzipped like the game's data files)
            ShareFiles["share_data/lang/base_lang.txt"] = Gzip(File.ReadAllBytes(Path.Combine(_data_dir, "base_lang.txt")));
            ShareFiles["share_data/lang/base_ui.txt"] = Gzip(File.ReadAllBytes(Path.Combine(_data_dir, "base_ui.txt")));
            // share assetbundles every start loads (stand-in bundles are zip archives, see stubs/UnityEngine AssetBundle):
            // animation clip times (ini "clip=seconds" as the main text asset), the shader pack and the shared textures
            ShareFiles["anim_clip_config.ab"] = Zip("main.txt", File.ReadAllBytes(Path.Combine(_data_dir, "anim_clip_config.txt")));
            ShareFiles["packs/shaders.sdr"] = Zip(null, null);
            ShareFiles["packs/share_texs.ab"] = Zip(null, null);
            // the views of GameBase's panels (002_Assets/ui/<view>.json): bundle ui_<view>, its main asset the view
            // as a stand-in prefab (see stubs/UnityEngine PrefabText)
            // and GamePlugins' (003_Assets/ui/<view>.json)
            foreach (string assembly in new[] { "002_Assets", "003_Assets" })
                if (Directory.Exists(Path.Combine(RepoRoot, assembly, "ui")))
                foreach (string view in Directory.GetFiles(Path.Combine(RepoRoot, assembly, "ui"), "*.json"))
                    ShareFiles["ui/ui_" + Path.GetFileNameWithoutExtension(view).ToLowerInvariant() + ".ab"] = Zip("main.prefab", File.ReadAllBytes(view));
            // the scenes (002_Assets/scenes): scenes/<res>.xml as SceneBundle2 reads it (plain text), the scene's
            // prefabs (<name>.json) as bundles scenes/<name>.ab found by their short name; the walk masks
            // (002_Assets/shield/<port>.shield, MapMask's bytes) plain. Shared: GameBase preloads the create-role scene
            // before any game server is picked.
            string scenes_dir = Path.Combine(RepoRoot, "002_Assets", "scenes");
            if (Directory.Exists(scenes_dir))
            {
                foreach (string xml in Directory.GetFiles(scenes_dir, "*.xml"))
                    ShareFiles["scenes/" + Path.GetFileName(xml).ToLowerInvariant()] = File.ReadAllBytes(xml);
                foreach (string prefab in Directory.GetFiles(scenes_dir, "*.json"))
                    ShareFiles["scenes/" + Path.GetFileNameWithoutExtension(prefab).ToLowerInvariant() + ".ab"] = Zip("main.prefab", File.ReadAllBytes(prefab));
            }
            // the role models (003_Assets/animat/<skeleton>.json, the art's stand-in: only the body's collider, by
            // which a tap picks the object) as animat/<skeleton>.ani, with the empty mesh AnimatBundle loads beside it
            string animat_dir = Path.Combine(RepoRoot, "003_Assets", "animat");
            if (Directory.Exists(animat_dir))
                foreach (string model in Directory.GetFiles(animat_dir, "*.json"))
                {
                    string skeleton = Path.GetFileNameWithoutExtension(model).ToLowerInvariant();
                    ShareFiles["animat/" + skeleton + ".ani"] = Zip("main.prefab", File.ReadAllBytes(model));
                    ShareFiles["animat/" + skeleton + ".mesh"] = Zip(null, null);
                }
            string shield_dir = Path.Combine(RepoRoot, "002_Assets", "shield");
            if (Directory.Exists(shield_dir))
                foreach (string mask in Directory.GetFiles(shield_dir, "*.shield"))
                    ShareFiles["shield/" + Path.GetFileName(mask)] = File.ReadAllBytes(mask);
            foreach (var kv in ShareFiles)
            {
                byte[] body = kv.Value;
                Map("/res/share_res/" + kv.Key, req => body, "application/octet-stream");
            }
            MapFileList("share_res", BuildFileList(ShareFiles));

            // private assets of the game servers: GamePlugins.gz
            byte[] plugins_gz = GetGamePluginsGz();
            var private_files = new Dictionary<string, byte[]>();
            if (plugins_gz != null)
                private_files["GamePlugins.gz"] = plugins_gz;
            else
                Log("GamePlugins.dll not built: " + GamePluginsDllPath);
            Map("/res/" + PrivateDir + "/GamePlugins.gz", req => GetGamePluginsGz(), "application/octet-stream");
            // GamePlugins' data tables (003_Assets/data/producedataN/<Type>.xml, CSV text), gzipped like the game's
            // data files, listed by their path under 003_Assets/data (PluginAppLoader loads them by folder)
            string data_dir = Path.Combine(RepoRoot, "003_Assets", "data");
            if (Directory.Exists(data_dir))
                foreach (string table in Directory.GetFiles(data_dir, "*.xml", SearchOption.AllDirectories))
                {
                    string rel = Path.GetRelativePath(data_dir, table).Replace('\\', '/');
                    byte[] body = Gzip(File.ReadAllBytes(table));
                    private_files[rel] = body;
                    Map("/res/" + PrivateDir + "/" + rel, req => body, "application/octet-stream");
                }
            // each scene's xml once more where GamePlugins looks for it before it loads a scene
            // (PluginAppLoader.GetSceneXmlName: only its file info, lost or not and its preview version, is read there)
            if (Directory.Exists(scenes_dir))
                foreach (string xml in Directory.GetFiles(scenes_dir, "*.xml"))
                {
                    string rel = "producedata4/scene-pre/xml/" + Path.GetFileName(xml).ToLowerInvariant();
                    byte[] body = Gzip(File.ReadAllBytes(xml));
                    private_files[rel] = body;
                    Map("/res/" + PrivateDir + "/" + rel, req => body, "application/octet-stream");
                }
            MapFileList(PrivateDir, BuildFileList(private_files));

            // platform config: every game server uses the private folder; "data_path,code_ver,res_ver"
            lock (PlatformConfig)
                PlatformConfig["default"] = PrivateDir + "," + CodeVersion + "," + ResVersion;

            // server list: servlist_url?type=servinfo / ?server_id=X / ?pageid=N
            Map("/servlist.php", HandleServerList, "application/json; charset=utf-8");
            // the account's servers with roles: servlist_url with "servlist" replaced by tools/getCharacterInfo
            Map("/tools/getCharacterInfo.php", HandleCharacterInfo, "application/json; charset=utf-8");
            // game-server login (the server's login_url)
            Map("/login.php", HandleLogin, "application/json; charset=utf-8");
        }

        // ---- resource files ----

        /// <summary>A zip archive with one entry (or none).</summary>
        static byte[] Zip(string entry, byte[] data)
        {
            using (var ms = new MemoryStream())
            {
                using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
                {
                    if (entry != null)
                    {
                        ZipArchiveEntry e = zip.CreateEntry(entry);
                        e.LastWriteTime = new DateTimeOffset(2000, 1, 1, 0, 0, 0, TimeSpan.Zero);   // the same bytes at each start
                        using (Stream s = e.Open())
                            s.Write(data, 0, data.Length);
                    }
                }
                return ms.ToArray();
            }
        }

        /// <summary>Lines "rel_pathname,version,size" (FileListUtils.ParseFilelist); the version is the content's hash.</summary>
        static string BuildFileList(Dictionary<string, byte[]> files)
        {
            var sb = new StringBuilder();
            foreach (var kv in files)
                sb.Append(kv.Key).Append(',').Append(HashOf(kv.Value)).Append(',').Append(kv.Value.Length).Append('\n');
            return sb.ToString();
        }

        /// <summary>
        /// Serves the file list of a folder under every name the client may ask (FileList.GetFilename: by language
        /// and texture quality) and sets "{dir}-flist_ver" of the platform config to its hash.
        /// </summary>
        void MapFileList(string dir, string text)
        {
            byte[] body = Utf8(text);
            foreach (string name in FileListNames())
                Map("/res/" + dir + "/" + name, req => body);
            lock (PlatformConfig)
                PlatformConfig[dir + "-flist_ver"] = HashOf(body);
        }

        static IEnumerable<string> FileListNames()
        {
            yield return "filelist.txt";
            yield return "filelist--q2.txt";
            foreach (string lang in new[] { "tw", "cn", "en", "na", "cn1", "cn2", "cn3", "ja", "ko", "th", "vi", "de", "fr", "es", "pt", "ru", "id", "it", "nl", "pl", "tr", "ar" })
            {
                yield return "filelist--l" + lang + ".txt";
                yield return "filelist--l" + lang + "-q2.txt";
            }
        }

        byte[] _plugins_gz;
        string _plugins_ver;

        byte[] GetGamePluginsGz()
        {
            if (GamePluginsDllPath == null || !File.Exists(GamePluginsDllPath))
                return null;
            byte[] dll = File.ReadAllBytes(GamePluginsDllPath);
            string ver = HashOf(dll);
            lock (ShareFiles)
            {
                if (_plugins_ver != ver)
                {
                    _plugins_gz = Gzip(dll);
                    _plugins_ver = ver;
                }
                return _plugins_gz;
            }
        }

        // ---- server list ----

        void LoadServers()
        {
            string path = Path.Combine(_data_dir, "servers.txt");
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line[0] == '#') continue;
                string[] f = line.Split(',');
                if (f.Length < 5) continue;
                Servers.Add(new GameServerEntry
                {
                    id = int.Parse(f[0]),
                    server_id = f[1].Trim(),
                    title = f[2].Trim(),
                    hot = int.Parse(f[3]),
                    open_flag = int.Parse(f[4]),
                });
            }
        }

        public GameServerEntry FindServer(string server_id)
        {
            return Servers.Find(x => x.server_id == server_id);
        }

        string ServerJson(GameServerEntry s, bool is_recent)
        {
            return "{\"id\":" + s.id + ",\"server_id\":" + Json(s.server_id) + ",\"title\":" + Json(s.title)
                + ",\"login_url\":" + Json(BaseUrl + "login.php") + ",\"login_ip\":\"\",\"report_url\":\"\""
                + ",\"hot\":" + s.hot + ",\"is_recent\":" + (is_recent ? 1 : 0) + ",\"open_flag\":" + s.open_flag + "}";
        }

        byte[] HandleServerList(HttpListenerRequest req)
        {
            NameValueCollection q = req.QueryString;
            if (q["type"] == "servinfo")
            {
                // the newest open server is recommended
                GameServerEntry recent = null;
                foreach (var s in Servers)
                    if (s.open_flag == 1 && (recent == null || s.id > recent.id)) recent = s;
                int start_index = Servers.Count > 0 ? Servers[0].id : 1;
                var sb = new StringBuilder("{");
                sb.Append("\"recent\":").Append(recent != null ? ServerJson(recent, true) : "null");
                sb.Append(",\"per_num\":").Append(ServersPerPage);
                sb.Append(",\"total_num\":").Append(Servers.Count);
                sb.Append(",\"start_index\":").Append(start_index);
                sb.Append(",\"err_msg\":\"\"");
                sb.Append(",\"notice_title\":\"\",\"notice_desc\":\"\",\"notice_begin_time\":0");
                sb.Append('}');
                return Utf8(sb.ToString());
            }
            if (q["server_id"] != null)
            {
                var s = FindServer(q["server_id"]);
                return Utf8(s != null ? ServerJson(s, true) : "{}");
            }
            if (q["pageid"] != null)
            {
                int page;
                if (!int.TryParse(q["pageid"], out page) || page < 1) page = 1;
                int start_index = Servers.Count > 0 ? Servers[0].id : 1;
                int from = (page - 1) * ServersPerPage + start_index;
                int to = page * ServersPerPage + start_index;
                var items = new List<string>();
                foreach (var s in Servers)
                    if (s.id >= from && s.id < to) items.Add(ServerJson(s, false));
                return Utf8("[" + string.Join(",", items) + "]");
            }
            return Utf8("{\"err_msg\":\"unknown request\"}");
        }

        byte[] HandleCharacterInfo(HttpListenerRequest req)
        {
            // the servers where this account has roles: those it logged in to (the client's pid is the account it
            // typed: LoginPanel3 logs in with SendLogin(account, "", account))
            string pid = req.QueryString["pid"];
            var items = new List<string>();
            lock (LoginTickets)
            {
                var seen = new HashSet<string>();
                foreach (var t in LoginTickets.Values)
                {
                    if ((t.pid.ToString() != pid && t.account != pid) || !seen.Add(t.server_id)) continue;
                    var s = FindServer(t.server_id);
                    if (s != null) items.Add(ServerJson(s, true));
                }
            }
            return Utf8("{\"is_new\":1,\"serverinfo\":[" + string.Join(",", items) + "]}");
        }

        // ---- game-server login ----

        /// <summary>A text of the language table the client gets (data/base_lang.txt), so refusals read as the game's own messages.</summary>
        public string LangText(string key)
        {
            foreach (string line in File.ReadAllLines(Path.Combine(_data_dir, "base_lang.txt")))
            {
                int eq = line.IndexOf('=');
                if (eq > 0 && line.Substring(0, eq).Trim() == key)
                    return line.Substring(eq + 1);
            }
            return key;
        }

        static NameValueCollection ReadForm(HttpListenerRequest req)
        {
            string body = "";
            if (req.HasEntityBody)
            {
                using (var r = new StreamReader(req.InputStream, Encoding.UTF8))
                    body = r.ReadToEnd();
            }
            return HttpUtility.ParseQueryString(body);
        }

        byte[] HandleLogin(HttpListenerRequest req)
        {
            NameValueCollection form = ReadForm(req);
            string account = (form["account"] ?? req.QueryString["account"] ?? "").Trim();
            string server_id = form["server_id"] ?? req.QueryString["server_id"];
            Log("login, account:" + account + ", server_id:" + server_id);

            if (account.Length == 0)
                return Utf8("{\"err_id\":1,\"err_msg\":" + Json(LangText("login_usercode_empty")) + "}");
            var server = FindServer(server_id);
            if (server == null)
                return Utf8("{\"err_id\":2,\"err_msg\":" + Json("no such server: " + server_id) + "}");
            if (server.open_flag != 1)
                return Utf8("{\"err_id\":404,\"err_msg\":" + Json(server.title + " is under maintenance") + "}");

            var ticket = new LoginTicket { account = account, server_id = server_id };
            lock (LoginTickets)
            {
                int pid;
                if (!Accounts.TryGetValue(account, out pid))
                {
                    pid = 10000 + Accounts.Count + 1;
                    Accounts[account] = pid;
                }
                ticket.pid = pid;
                ticket.token = Convert.ToHexString(RandomNumberGenerator.GetBytes(8)).ToLowerInvariant();
                LoginTickets[ticket.token] = ticket;
            }

            var sb = new StringBuilder("{");
            sb.Append("\"err_id\":0,\"err_msg\":\"\"");
            sb.Append(",\"account\":").Append(Json(account));
            sb.Append(",\"pid\":").Append(ticket.pid);
            sb.Append(",\"upid\":").Append(ticket.pid);
            sb.Append(",\"aid\":").Append(server.id);
            sb.Append(",\"voucher_aid\":").Append(server.id);
            sb.Append(",\"product_id\":1");
            sb.Append(",\"token\":").Append(Json(ticket.token));
            sb.Append(",\"proxy_host\":\"127.0.0.1\",\"proxy_ips\":\"127.0.0.1\"");
            sb.Append(",\"port\":").Append(GameSocketPort);
            sb.Append(",\"data_path\":").Append(Json(PrivateDir));
            sb.Append(",\"code_ver\":").Append(Json(CodeVersion));
            sb.Append(",\"res_ver\":").Append(Json(ResVersion));
            sb.Append(",\"contact\":[]");
            sb.Append('}');
            return Utf8(sb.ToString());
        }
    }
}
