extern alias server;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using server::GameServer;
using UnityEngine;
using Xunit;

namespace Tests.GameBase
{
    using Assert = Xunit.Assert;

    // GameBase as the launcher runs it: App downloads GameBase.dll from the server stand-in and starts BaseMain, which
    // updates the share assets (file list, language tables), gets the server list and opens the enter panel; an account
    // with a server picked logs in to the game server and loads GamePlugins. The downloaded GameBase is a second copy
    // of the assembly, so its state is read by reflection.
    [Collection("UnityPlayerLoop")]
    public class BaseStartTests : IDisposable
    {
        readonly HttpServer _server;
        readonly string _dir;
        readonly StringWriter _server_log = new LockedLog();

        // the server's threads write its log under a lock on the writer (HttpServer.Log): reading takes the same lock
        class LockedLog : StringWriter
        {
            public override string ToString() { lock (this) return base.ToString(); }
        }

        public BaseStartTests()
        {
            string repo = HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            _server = new HttpServer(FreePort(), repo) { LogWriter = _server_log };
            _server.Start();
            s_copies_seen = GameBaseCopies().Length;

            _dir = Path.Combine(Path.GetTempPath(), "gamebase_test_" + Guid.NewGuid().ToString("N"));
            string sa = Path.Combine(_dir, "data", "StreamingAssets");
            Directory.CreateDirectory(sa);
            File.Copy(Path.Combine(repo, "001_Obdelor", "StreamingAssets", "world_config.json"), Path.Combine(sa, "world_config.json"));
            File.WriteAllText(Path.Combine(sa, "local_config.txt"), "domain = 127.0.0.1:" + _server.Port + "\n");
            Environment.SetEnvironmentVariable("STANDIN_DATA_DIR", Path.Combine(_dir, "data"));
            Environment.SetEnvironmentVariable("STANDIN_PERSISTENT_DIR", Path.Combine(_dir, "persistent"));
        }

        public void Dispose()
        {
            // this test's GameBase stops before its server does (a request failing afterwards would show a load
            // error to the next test); a load error it shows is taken back
            if (AppLoader.IsShowingLoadError)
                AppLoader.Retry();
            Task.StopAll(true);
            App.DrawBigLoadingEnabled = true;
            _server.Dispose();
            if (App.main != null)
                UnityEngine.Object.Destroy(App.main.gameObject);
            StandInLoop.Frame(0.02f);
            try { Directory.Delete(_dir, true); } catch (Exception) { }
        }

        static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        static bool Pump(Func<bool> done, float seconds = 30f)
        {
            DateTime end = DateTime.UtcNow.AddSeconds(seconds);
            while (DateTime.UtcNow < end)
            {
                StandInLoop.Frame(0.02f);
                if (done()) return true;
                System.Threading.Thread.Sleep(5);
            }
            return false;
        }

        // ---- the downloaded GameBase ----

        // copies loaded by earlier tests are left out
        static int s_copies_seen;
        Assembly _copy;

        static Assembly[] GameBaseCopies()
        {
            return AppDomain.CurrentDomain.GetAssemblies().Where(a => a.GetName().Name == "GameBase" && string.IsNullOrEmpty(a.Location)).ToArray();
        }

        Assembly GameBaseCopy()
        {
            if (_copy == null)
            {
                var copies = GameBaseCopies();
                if (copies.Length > s_copies_seen)
                {
                    _copy = copies[copies.Length - 1];
                    s_copies_seen = copies.Length;
                }
            }
            return _copy;
        }

        static object Get(object obj, string name)
        {
            if (obj == null) return null;
            const BindingFlags f = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
            Type t = obj.GetType();
            FieldInfo fi = t.GetField(name, f);
            if (fi != null) return fi.GetValue(obj);
            PropertyInfo pi = t.GetProperty(name, f);
            return pi != null ? pi.GetValue(obj) : null;
        }

        object Static(string type, string name)
        {
            Assembly gb = GameBaseCopy();
            Type t = gb != null ? gb.GetType(type) : null;
            if (t == null) return null;
            const BindingFlags f = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static;
            FieldInfo fi = t.GetField(name, f);
            if (fi != null) return fi.GetValue(null);
            PropertyInfo pi = t.GetProperty(name, f);
            return pi != null ? pi.GetValue(null) : null;
        }

        static object Call(object obj, string name, params object[] args)
        {
            return obj.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null,
                args.Select(a => a.GetType()).ToArray(), null).Invoke(obj, args);
        }

        object LoginModel() { return Get(Static("BaseMM", "login"), "model"); }

        bool StartToEnterPanel()
        {
            new GameObject("App").AddComponent<App>();
            return Pump(() =>
            {
                object enter = Get(Static("BaseMM", "login"), "m_enterpanel");
                return enter != null && (bool)Get(enter, "IsShow");
            });
        }

        [Fact]
        public void StartUpdatesShareAssetsAndOpensEnterPanel()
        {
            Assert.True(StartToEnterPanel(), "status:" + App.BigLoadingMessage + "\n" + _server_log);
            string log = _server_log.ToString();
            Assert.Contains("GET /res/share_res/share_data/lang/base_lang.txt?v=", log);
            Assert.Contains("GET /servlist.php?type=servinfo&", log);

            // the language table from the resource update
            Type lang = GameBaseCopy().GetType("Lang");
            Assert.Equal("Logging in to the game server...", lang.GetMethod("GetString", new[] { typeof(string) }).Invoke(null, new object[] { "loading_login_server" }));
            Assert.Equal("no_such_key", lang.GetMethod("GetString", new[] { typeof(string) }).Invoke(null, new object[] { "no_such_key" }));

            // the server list: one page, the newest open server recommended
            object page = Get(LoginModel(), "server_Pageinfo");
            Assert.Equal(3, (int)Get(page, "total_num"));
            Assert.Equal("s2", (string)Get(Get(page, "recent"), "server_id"));
        }

        // a broken copy of the share file list in the cache (at the server's version) is marked dirty: the start shows
        // "parse filelist failed!" with the retry button, and the retry downloads the list again and goes on (the mark
        // went under the share folder's name, share_res, which the launcher's share folder did not bear, so every
        // retry and start read the broken copy again)
        [Fact]
        public void BrokenCachedShareListIsDownloadedAgainOnRetry()
        {
            Assert.True(StartToEnterPanel(), "status:" + App.BigLoadingMessage + "\n" + _server_log);
            File.WriteAllText(Path.Combine(App.GetAssetPath(), Config.ShareAssetPath + "-" + Static("resource.FileList", "Filename")), "broken\n");
            Call(Static("BaseMM", "base_loader"), "StartBase");
            Assert.True(Pump(() => AppLoader.IsShowingLoadError));
            AppLoader.Retry();
            Assert.True(Pump(() => (bool)Static("BaseAppLoader", "InitSharedAssetsOK")), _server_log.ToString());
        }

        // the server select's page tabs name the servers each page holds: two a page, S1-S2 and S3-S3 (a full page's
        // last server was one past it, S1-S3)
        // a second start with nothing changed finds every file at the version it cached: a restarted server hands out
        // the same file lists (its bundles, zip archives, were stamped with the time they were built, so every start
        // listed new versions and downloaded them all again)
        [Fact]
        public void RestartedServerListsTheSameVersions()
        {
            System.Threading.Thread.Sleep(2100);   // zip times count in two seconds
            var again = new HttpServer(FreePort(), HttpServer.FindRepoRoot(AppContext.BaseDirectory));
            Assert.Equal(_server.BuildPlatformConfig(), again.BuildPlatformConfig());
        }

        [Fact]
        public void ServerPagesNameTheServersTheyHold()
        {
            _server.ServersPerPage = 2;
            Assert.True(StartToEnterPanel(), "status:" + App.BigLoadingMessage + "\n" + _server_log);
            var pages = (System.Collections.IList)Get(LoginModel(), "ServerPageList");
            Assert.Equal(new[] { "S1-S2", "S3-S3" }, pages.Cast<object>().Select(p => (string)Get(p, "pagename")).ToArray());
        }

        [Fact]
        public void AccountWithSelectedServerLogsInAndLoadsGamePlugins()
        {
            Assert.True(StartToEnterPanel(), "status:" + App.BigLoadingMessage + "\n" + _server_log);
            object model = LoginModel();
            Call(model, "SendLogin", "tester", "", "tester");

            // server select: the panel opens for a logged-in account, the first page of the list comes from the server
            Call(Static("BaseMM", "login"), "ShowSelectServer", true);
            Assert.True((bool)Get(Get(Static("BaseMM", "login"), "m_serverPanel"), "IsShow"));
            Call(model, "SendGetServerList", 1);
            var pages = (System.Collections.IDictionary)Get(model, "server_list");
            Assert.True(Pump(() => pages.Contains(1)), _server_log.ToString());
            var page1 = (System.Collections.IList)pages[1];
            Assert.Equal(3, page1.Count);
            Call(model, "SelectServer", page1[0]);
            Assert.Equal("s1", (string)Get(Get(model, "cur_server"), "server_id"));

            Call(Static("BaseMM", "login"), "EnterGame");

            Assert.True(Pump(() => _server_log.ToString().Contains("GET /res/game1/GamePlugins.gz")), _server_log.ToString());
            // GamePlugins is loaded from the download; PluginMain.Start runs, or the load stops where PluginMain is still missing
            object panel = Get(Static("BaseMM", "big_loading"), "_panel");
            Assert.True(Pump(() => (bool)Get(Static("BaseMM", "base_loader"), "_is_run_plugin")
                                   || ((string)Get(panel, "_error") ?? "").Contains("plugin")), "error:" + Get(panel, "_error"));
            Assert.Contains(AppDomain.CurrentDomain.GetAssemblies(), a => a.GetName().Name == "GamePlugins" && string.IsNullOrEmpty(a.Location));
            object proxy = Get(Get(Static("BaseMM", "base_loader"), "model"), "server_proxy");
            Assert.Equal(18081, (int)Get(proxy, "port"));
            Assert.Equal("tester", (string)Get(proxy, "account"));
            Assert.Equal("game1", (string)Get(proxy, "data_path"));
            Assert.True(_server.LoginTickets.Values.Any(t => t.account == "tester" && t.server_id == "s1"));
            // "my servers" lists the server the account logged in to (the client's pid is the account it typed)
            Call(model, "SendGetMyserver");
            var mine = (System.Collections.IList)Get(model, "RoleServerList");
            Assert.True(Pump(() => mine.Count == 1), _server_log.ToString());
            Assert.Equal("s1", (string)Get(mine[0], "server_id"));
        }

        // GamePlugins as GameBase loads it (the last downloaded copy)
        static object PluginStatic(string type, string name)
        {
            Assembly gp = AppDomain.CurrentDomain.GetAssemblies().Last(a => a.GetName().Name == "GamePlugins" && string.IsNullOrEmpty(a.Location));
            const BindingFlags f = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static;
            return gp.GetType(type).GetField(name, f).GetValue(null);
        }

        static bool PanelShown(string name)
        {
            var shown = (System.Collections.IList)typeof(mygui2.MyPanel2).GetField("_show_panel_list", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            return shown.Cast<object>().Any(p => p.GetType().Name == name);
        }

        [Fact]
        public void NewAccountCreatesARoleAndEntersTheGame()
        {
            // the game socket of the server stand-in, with this test's roles file (no roles: a new account)
            _server.GameSocketPort = FreePort();
            var sock = new GameSocketServer(_server) { RolesPath = Path.Combine(_dir, "roles.json") };
            sock.Start();
            // GameBase built into the player (the launcher's Type.GetType("BaseMain") finds it), so that the
            // GamePlugins it downloads binds to the GameBase that runs, as it binds to the downloaded one in the player
            ResolveEventHandler built_in = (sender, e) => e.Name == "BaseMain" ? typeof(BaseMain).Assembly : null;
            AppDomain.CurrentDomain.TypeResolve += built_in;
            var errors = new System.Text.StringBuilder();
            Application.LogCallback on_log = (text, stack, type) => { if (type != LogType.Log) lock (errors) errors.AppendLine(text); };
            Application.logMessageReceived += on_log;
            try
            {
                // the cache folder of this test's player (the unit tests of GameBase's cache used another)
                typeof(resource.CacheManager).GetField("_asset_path", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                // the player's first scene: App and the main camera
                new GameObject("App").AddComponent<App>();
                new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
                Assert.True(Pump(() => PanelShown("LoginEnterPanel")), "status:" + App.BigLoadingMessage + "\n" + errors + _server_log);
                LoginModel model = BaseMM.login.model;
                model.SendLogin("hero", "", "hero");
                model.cur_server = model.server_Pageinfo.recent;
                BaseMM.login.EnterGame();

                // GamePlugins registers on the socket, gets no role and opens the create panel in the create-role scene
                Assert.True(Pump(() => PanelShown("CreateRolePanel2"), 60), errors + "\n" + _server_log);
                object create = PluginStatic("PluginMM", "create_role");
                // another profession chosen redraws the panel's description (UpdateSelect on CurrentRoleChangeEvent)
                var shown = (System.Collections.IList)typeof(mygui2.MyPanel2).GetField("_show_panel_list", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                object create_panel = shown.Cast<object>().First(p => p.GetType().Name == "CreateRolePanel2");
                Assert.True(Pump(() => Get(create, "CurrentRole") != null && (bool)Get(create_panel, "Visible"), 30));
                int prof = (int)Get(create, "_cur_role_prof") % 3 + 1;
                Call(create, "SetCurrentRoleProf", prof);
                Assert.Equal(prof, (int)Get(create_panel, "_desc_prof"));

                // an empty name gets the panel's own message and sends nothing
                Call(create, "CreateRole", "");
                Assert.Equal("__TXT__45003", (string)Get(BaseMM.notice, "m_lastTip"));
                Assert.DoesNotContain("C2B_CHARACTER_CREATE_NEW_CHARACTER", _server_log.ToString());

                // a typed name creates the role, which logs in and enters the newcomer scene with the main UI shown
                Pump(() => false, 0.1f);
                Call(create, "CreateRole", "Hero");
                Assert.True(Pump(() => PanelShown("MainUIPanel") && (int)Get(Get(PluginStatic("PluginMM", "scene"), "model"), "scene_id") == 10021, 60), errors + "\n" + _server_log);
                Assert.Equal("Hero", (string)Get(Get(Get(PluginStatic("PluginMM", "role"), "model"), "role"), "nick"));
                Assert.Equal("Hero", (string)sock.GetRoles("hero")[0]["nick"]);
                // each loaded view's template is hidden as it loads (DownloadItem.InitMainGo), so a panel shows once placed
                Assert.DoesNotContain("InitMainGo", errors.ToString());
                // the sign-in state comes with the login: the sign panel's 28 days start at day 1
                Assert.True(Pump(() => (int)Get(Get(PluginStatic("PluginMM", "sign"), "model"), "SignStarDay") == 1, 10), _server_log.ToString());
                // the safe mode info answers the scene entry's ask: no red name, so the top-left bar hides its red name button
                Assert.True(Pump(() => Get(Get(Get(PluginStatic("PluginMM", "safe_mode"), "model"), "SafeModeInfoData"), "redname") is int r && r == 0, 10), _server_log.ToString());
                // the third toggle's mode 2 (locked) is refused with the set's "cannot" answer and not kept on the role
                Call(Get(PluginStatic("PluginMM", "safe_mode"), "model"), "SendSetSafeMode2PKServ", 2);
                Assert.True(Pump(() => _server_log.ToString().Contains("answer op:6555"), 10), _server_log.ToString());
                Assert.Null(sock.GetRoles("hero")[0]["safe_mode"]);
                // the settings' "lover nick" switch: the client keeps the value the server answers
                object info = Get(PluginStatic("PluginMM", "server_info"), "model");
                Call(info, "SendSetSysConfig_hidden_lover_nick", true);
                Assert.True(Pump(() => (bool)Get(Get(info, "sys_cfg"), "hidden_lover_nick"), 10), _server_log.ToString());
            }
            finally
            {
                Application.logMessageReceived -= on_log;
                AppDomain.CurrentDomain.TypeResolve -= built_in;
                sock.Stop();
            }
        }

        // a second start shows the account the last start logged in with (prefs.ini's "account") in the login panel, and
        // "enter" logs in with it (the panel set the shown text only, which the input field's own empty text replaced)
        [Fact]
        public void SecondStartShowsTheLastAccount()
        {
            Directory.CreateDirectory(Path.Combine(_dir, "persistent"));
            File.WriteAllText(Path.Combine(_dir, "persistent", "prefs.ini"), "account=tester\n");
            Assert.True(StartToEnterPanel(), "status:" + App.BigLoadingMessage + "\n" + _server_log);
            Func<object> login = () => Get(Static("BaseMM", "login"), "_login_panel");
            Assert.True(Pump(() => login() != null && (bool)Get(login(), "Visible")));
            Call(login(), "OnClick", "btn_enter");
            Assert.Equal("tester", (string)Get(Get(LoginModel(), "account_info"), "account"));
        }

        [Fact]
        public void EmptyAccountIsRefusedWithTheLoginMessage()
        {
            Assert.True(StartToEnterPanel(), "status:" + App.BigLoadingMessage + "\n" + _server_log);
            object model = LoginModel();
            Call(model, "SendLogin", "", "", "");
            model.GetType().GetField("cur_server").SetValue(model, Get(Get(model, "server_Pageinfo"), "recent"));
            Call(Static("BaseMM", "login"), "EnterGame");

            Assert.True(Pump(() => _server_log.ToString().Contains("POST /login.php")), _server_log.ToString());
            object panel = Get(Static("BaseMM", "big_loading"), "_panel");
            Assert.True(Pump(() => (string)Get(panel, "_tip1") == "Please enter your account"), "tip:" + Get(panel, "_tip1"));
            Assert.Null(Get(Get(Static("BaseMM", "base_loader"), "model"), "server_proxy"));
            Assert.DoesNotContain("GamePlugins.gz", _server_log.ToString());
            // its retry button (the failed login again) goes at "switch account"'s restart
            Assert.True(AppLoader.IsShowingLoadError);
            Pump(() => Time.time > 3.5f); // the restart's three-second guard (TimeUtils.CheckFreq) counts from the start
            Call(Get(Static("BaseMM", "login"), "m_enterpanel"), "OnClick", "btn_switch");
            Assert.False(AppLoader.IsShowingLoadError);
        }
        // "switch account" restarts GameBase: the restart forgets the tab groups' remembered selections (the
        // ToggleGroup's static map mygui_ext clears by name) and tells the loaded game (RestartEvent)
        [Fact]
        public void SwitchAccountRestartsAndTellsTheGame()
        {
            Assert.True(StartToEnterPanel(), "status:" + App.BigLoadingMessage + "\n" + _server_log);
            bool told = false;
            Action on_restart = () => told = true;
            System.Reflection.EventInfo ev = GameBaseCopy().GetType("BaseApp").GetEvent("RestartEvent");
            ev.AddEventHandler(null, on_restart);
            try
            {
                Pump(() => Time.time > 3.5f); // the restart's three-second guard (TimeUtils.CheckFreq) counts from the start
                Call(Get(Static("BaseMM", "login"), "m_enterpanel"), "OnClick", "btn_switch");
                Assert.True(told);
            }
            finally
            {
                ev.RemoveEventHandler(null, on_restart);
            }
        }

        [Fact]
        public void ServerUnderMaintenanceShowsItsMessage()
        {
            Assert.True(StartToEnterPanel(), "status:" + App.BigLoadingMessage + "\n" + _server_log);
            object model = LoginModel();
            Call(model, "SendLogin", "tester", "", "tester");
            Call(model, "SendGetServerList", 1);
            var pages = (System.Collections.IDictionary)Get(model, "server_list");
            Assert.True(Pump(() => pages.Contains(1)), _server_log.ToString());
            Call(model, "SelectServer", ((System.Collections.IList)pages[1])[2]);
            Call(Static("BaseMM", "login"), "EnterGame");

            // the maintenance panel shows the server's message; no ticket is given and GamePlugins is not loaded
            var shown = (System.Collections.IList)Static("mygui2.MyPanel2", "_show_panel_list");
            Assert.True(Pump(() => shown.Cast<object>().Any(p => p.GetType().Name == "NetworkStatusPanel")), _server_log.ToString());
            object panel = shown.Cast<object>().First(p => p.GetType().Name == "NetworkStatusPanel");
            Assert.Equal("Shaolin Temple is under maintenance", (string)Get(panel, "_text"));
            // its view (network_status_panel.json) shows it; a tap hides the panel and logs in again
            Func<GameObject> go_of = () => (GameObject)Get(panel, "gameObject");
            Assert.True(Pump(() => go_of() != null && go_of().transform.Find("content/text") != null));
            GameObject go = go_of();
            Assert.Equal("Shaolin Temple is under maintenance", go.transform.Find("content/text").GetComponent<UnityEngine.UI.Text>().text);
            Tests.Features.PanelView.Click(go, "network_status_panel");
            Assert.True(Pump(() => System.Text.RegularExpressions.Regex.Matches(_server_log.ToString(), "POST /login.php").Count == 2), _server_log.ToString());
            Assert.Empty(_server.LoginTickets);
            Assert.DoesNotContain("GamePlugins.gz", _server_log.ToString());
        }
    }
}
