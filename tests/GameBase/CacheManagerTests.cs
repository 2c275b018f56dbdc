extern alias server;
using System;
using System.IO;
using resource;
using Xunit;

namespace Tests.GameBase
{
    using Assert = Xunit.Assert;

    // The resource cache: files of the remote list that the local list lacks (or has at another version) are lost;
    // a downloaded file of the right size is saved and is cached from then on, also after a restart.
    [Collection("UnityPlayerLoop")]
    public class CacheManagerTests : IDisposable
    {
        readonly string _dir = Path.Combine(Path.GetTempPath(), "cache_test_" + Guid.NewGuid().ToString("N"));

        public CacheManagerTests()
        {
            Environment.SetEnvironmentVariable("STANDIN_PERSISTENT_DIR", _dir);
        }

        public void Dispose()
        {
            try { Directory.Delete(_dir, true); } catch (Exception) { }
        }

        static void Start(string remote_list)
        {
            CacheManager.InitCache();
            CacheManager.BuildCacheList(FileListUtils.ParseFilelist("http://h/res/share/", remote_list, null));
        }

        [Fact]
        public void DownloadedFilesStayCachedUntilTheirVersionChanges()
        {
            CacheManager.ClearCache();
            Start("a/x.txt,v1,3\nb/y.ab,v2,4,0.2\n");
            Assert.Equal(2, CacheManager.GetLostedFiles(0, 0, true).Count);
            Assert.Empty(CacheManager.GetLostedFiles(0, 1, true).FindAll(f => f.rel_pathname == "b/y.ab"));   // newer preview: not loaded yet

            Assert.False(CacheManager.UpdateToCache("a/x.txt", new byte[2]));
            Assert.Contains("size not match", CacheManager.UpdateToCache_Error);
            Assert.True(CacheManager.UpdateToCache("a/x.txt", new byte[] { 1, 2, 3 }));
            Assert.True(CacheManager.IsCached("a/x.txt"));
            string url = CacheManager.GetCachedUrl("a/x.txt");
            Assert.StartsWith("file:///", url);
            Assert.Equal(new byte[] { 1, 2, 3 }, FileManager.ReadAllBytes(url, "a/x.txt", true));

            // next start: the same version is cached, a new version is lost again
            Start("a/x.txt,v1,3\nb/y.ab,v2,4\n");
            Assert.True(CacheManager.IsCached("a/x.txt"));
            Start("a/x.txt,v9,3\n");
            Assert.False(CacheManager.IsCached("a/x.txt"));
        }

        // a file the plugin start failed on (BaseLoaderControl's leave: InvalidCache) is lost again at the next start, to
        // be downloaded anew (its line in the local list had size 0, which the list's reader refuses: the list read as
        // null and InitCache threw at every later start)
        [Fact]
        public void InvalidatedFileIsLostAtTheNextStart()
        {
            CacheManager.ClearCache();
            Start("a/x.txt,v1,3\n");
            Assert.True(CacheManager.UpdateToCache("a/x.txt", new byte[] { 1, 2, 3 }));
            CacheManager.InvalidCache(FileListUtils.ParseInfo("a/x.txt,v1,3"));
            Start("a/x.txt,v1,3\n");
            Assert.False(CacheManager.IsCached("a/x.txt"));
        }

        // a cached file gone from the disk (the list still names it) is downloaded anew and cached again (the item read
        // it at once from the cache, got nothing and threw, so a view whose file was gone never loaded, at every start)
        [Fact]
        public void FileGoneFromTheCacheIsDownloadedAgain()
        {
            var l = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            l.Start();
            int port = ((System.Net.IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            using (var http = new server::GameServer.HttpServer(port, server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory)))
            {
                http.Map("/res/a/x.txt", req => new byte[] { 1, 2, 3 });
                http.Start();
                CacheManager.ClearCache();
                string list = "a/x.txt,v1,3\n";
                Start(list);
                Assert.True(CacheManager.UpdateToCache("a/x.txt", new byte[] { 1, 2, 3 }));
                File.Delete(Path.Combine(CacheManager.GetAssetPath(), "a/x.txt"));

                CacheManager.InitCache();
                var remote = FileListUtils.ParseFilelist(http.BaseUrl + "res/", list, null);
                CacheManager.BuildCacheList(remote);
                var item = new DownloadItem(remote["a/x.txt"], true);
                for (int i = 0; i < 500 && !item.IsDone; i++) { System.Threading.Thread.Sleep(10); item.UpdateLoading(); }
                Assert.Null(item.Error);
                Assert.Equal(new byte[] { 1, 2, 3 }, item.Bytes);
                Assert.True(File.Exists(Path.Combine(CacheManager.GetAssetPath(), "a/x.txt")));
            }
        }

        // a local list with a broken line (a line cut short) is dropped, as InitCache's catch does with a bad list, and
        // its files are downloaded anew (the reader's null list made InitCache throw at every start, which stopped at
        // its first loading title)
        [Fact]
        public void BrokenLocalListIsDropped()
        {
            CacheManager.ClearCache();
            Start("a/x.txt,v1,3\n");
            Assert.True(CacheManager.UpdateToCache("a/x.txt", new byte[] { 1, 2, 3 }));
            File.AppendAllText(CacheManager.GetLocalFilelistName(), "b/y.txt,v2\n");
            Start("a/x.txt,v1,3\n");
            Assert.False(CacheManager.IsCached("a/x.txt"));
            Assert.False(File.Exists(CacheManager.GetLocalFilelistName()));
        }
    }
}
