/*
 * Drains the loader's version check synchronously against a hand-made platform config for local
 * version 1.02.0, and reads the error it leaves. This shows which config entries reject that
 * version.
 */
using System.Collections.Generic;
using Xunit;

namespace Tests.Launcher
{
    // GameLoaderControl.CheckVersion1: the platform config may require a newer app version.
    [Collection("UnityPlayerLoop")]
    public class CheckVersionTests
    {
        /// <summary>
        /// Installs a platform carrying the given config, runs the CheckVersion1 coroutine to its
        /// end by calling MoveNext until it returns false, and returns the error it recorded, with
        /// null meaning the version passed.
        /// </summary>
        static string Check(Dictionary<string, string> config)
        {
            MM.game_loader.model.platform = new PlatformInfo { name = "t", res_url = "http://127.0.0.1:1/", config = config };
            var it = MM.game_loader.CheckVersion1();
            while (it.MoveNext()) { }
            return MM.game_loader.CheckVersion1Error;
        }

        [Fact]
        public void OldestVersionRule()
        {
            App.sdk = new DefaultSdk();
            // local_version is static, so it is saved here and restored in finally, keeping other
            // tests unaffected.
            string saved = BuilderConfig.local_version;
            try
            {
                BuilderConfig.local_version = "1.02.0";
                Assert.Null(Check(new Dictionary<string, string>()));
                // 1.02.5 is newer than 1.02.0 but still passes, while 1.03.0 fails, so only
                // major.minor is compared and the patch number is ignored.
                Assert.Null(Check(new Dictionary<string, string> { { "oldest_version", "1.02.5" } }));
                Assert.NotNull(Check(new Dictionary<string, string> { { "oldest_version", "1.03.0" } }));
                // a per-os requirement wins over the general one
                Assert.NotNull(Check(new Dictionary<string, string> { { "oldest_version", "1.00.0" }, { "oldest_version-" + BuilderConfig.os_name, "2.00.0" } }));
                // a channel's own entry asks for the same major.minor
                string key = BuilderConfig.GetVersionAndLianYun();
                Assert.Null(Check(new Dictionary<string, string> { { key, "version=1.02.9&url=./x.apk" } }));
                // An older minor version fails as well, so a channel entry must match major.minor
                // exactly rather than set a minimum.
                Assert.NotNull(Check(new Dictionary<string, string> { { key, "version=1.01.0" } }));
            }
            finally
            {
                BuilderConfig.local_version = saved;
            }
        }
    }
}
