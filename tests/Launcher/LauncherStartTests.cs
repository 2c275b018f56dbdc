extern alias server;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using server::GameServer;
using UnityEngine;
using Xunit;

namespace Tests.Launcher
{
    // The launcher's start: App (created like the Unity player does) runs GameLoaderControl.StartGame against the
    // server stand-in: world config -> platform list -> platform config and version check -> GameBase.dll.gz.
    [Collection("UnityPlayerLoop")]
    public class LauncherStartTests : IDisposable
    {
        readonly HttpServer _server;
        readonly string _dir;
        readonly StringWriter _server_log = new StringWriter();

        public LauncherStartTests()
        {
            string repo = HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            _server = new HttpServer(FreePort(), repo) { LogWriter = _server_log };
            // the GameBase.dll this test run was built with (beside the tests)
            _server.GameBaseDllPath = Path.Combine(AppContext.BaseDirectory, "GameBase.dll");
            _server.Start();

            // the data folder the start program gives the player: StreamingAssets with the shipped settings,
            // pointed at this server's port
            _dir = Path.Combine(Path.GetTempPath(), "launcher_test_" + Guid.NewGuid().ToString("N"));
            string sa = Path.Combine(_dir, "data", "StreamingAssets");
            Directory.CreateDirectory(sa);
            File.Copy(Path.Combine(repo, "001_Obdelor", "StreamingAssets", "world_config.json"), Path.Combine(sa, "world_config.json"));
            File.WriteAllText(Path.Combine(sa, "local_config.txt"), "domain = 127.0.0.1:" + _server.Port + "\n");
            Environment.SetEnvironmentVariable("STANDIN_DATA_DIR", Path.Combine(_dir, "data"));
            Environment.SetEnvironmentVariable("STANDIN_PERSISTENT_DIR", Path.Combine(_dir, "persistent"));
        }

        public void Dispose()
        {
            // the player goes first, so the loader does not see the server go away
            if (App.main != null)
                UnityEngine.Object.DestroyImmediate(App.main.gameObject);
            _server.Dispose();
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

        static bool Pump(Func<bool> done, float seconds = 20f)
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

        static void StartApp()
        {
            new GameObject("App").AddComponent<App>();
        }

        static int GameBaseCopies()
        {
            return AppDomain.CurrentDomain.GetAssemblies().Count(a => a.GetName().Name == "GameBase" && a.IsDynamic == false && string.IsNullOrEmpty(a.Location));
        }

        [Fact]
        public void StartGameReachesGameBase()
        {
            // copies loaded by earlier tests are left out
            int copies_before = GameBaseCopies();
            StartApp();
            bool reached = Pump(() => GameBaseCopies() > copies_before && App.BigLoadingMessage != LocalLang.GetLang("stat_init_gamebase"));
            string log = _server_log.ToString();
            Assert.True(reached, "status:" + App.BigLoadingMessage + "\n" + log);
            Assert.Contains("/servinfo.php?os_name=", log);
            Assert.Contains("GET /res/share_res/share_data/plugins/GameBase.dll.gz?v=" + _server.GetGameBaseVersion() + " -> 200", log);
            Assert.Equal("local", MM.game_loader.model.platform.name);
            Assert.Equal(_server.ResUrl, Config.res_url);
            Assert.Null(MM.game_loader.CheckVersion1Error);
            if (App.BigLoadingMessage == "Cant load type:BaseMain")
            {
                // GameBase.dll without its entry: the local version is left invalid, so the next start downloads again
                Assert.Equal("0", AppLoader.local_version_info.GetDllVer());
            }
            else
            {
                // started: the download is kept with its version, so the next start loads it from disk
                Assert.Equal(_server.GetGameBaseVersion(), AppLoader.local_version_info.GetDllVer());
            }
        }

        [Theory]
        [InlineData("[]", "platform list is empty")]
        [InlineData("<html>maintenance</html>", "bad platform info")]
        [InlineData("{\"err\":\"closed\"}", "platform info error: closed")]
        public void BadPlatformListShowsLoadError(string answer, string message)
        {
            _server.PlatformListOverride = answer;
            StartApp();
            Assert.True(Pump(() => AppLoader.IsShowingLoadError), "status:" + App.BigLoadingMessage);
            Assert.StartsWith(message, App.BigLoadingMessage);
            Assert.DoesNotContain("GameBase.dll.gz", _server_log.ToString());

            // retry after the server is fixed goes on to the platform
            _server.PlatformListOverride = null;
            AppLoader.Retry();
            Assert.True(Pump(() => MM.game_loader.model.platform_list != null), "status:" + App.BigLoadingMessage);
            Assert.Equal("local", MM.game_loader.model.platform_list[0].name);
        }
    }
}
