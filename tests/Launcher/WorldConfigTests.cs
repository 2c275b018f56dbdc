/*
 * Each test writes a world_config.json into a fresh temp folder that the environment variables
 * name as the data folder. It then calls WorldConfig.Load and queries the loaded languages and
 * areas. The sample has three areas: one open with a domain, one moved with goto_area, and one
 * closed with closed_info.
 */
extern alias server;
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace Tests.Launcher
{
    // WorldConfig: the areas and languages the launcher reads from the shipped world_config.json.
    [Collection("UnityPlayerLoop")]
    public class WorldConfigTests : IDisposable
    {
        /// <summary>
        /// xunit makes a new instance per test, so each test gets its own folder.
        /// </summary>
        readonly string _dir = Path.Combine(Path.GetTempPath(), "worldconfig_test_" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// The "tw" entry lists both zh-tw and zh-hk, so one game language covers two device
        /// language and location pairs.
        /// </summary>
        const string Json = @"{
            ""langs"": { ""cn"": { ""langs"": ""zh-cn"" }, ""tw"": { ""langs"": ""zh-tw,zh-hk"" }, ""en"": { ""langs"": ""en"" } },
            ""areas"": {
                ""world-sgp"": { ""title"": ""Global"", ""lang"": ""en"", ""timezone"": 8, ""domain"": ""127.0.0.1:1"", ""locations"": ""SG,MY"" },
                ""world-old"": { ""title"": ""Old"", ""lang"": ""en"", ""timezone"": 8, ""goto_area"": ""world-sgp"", ""locations"": ""TH"" },
                ""kr"": { ""title"": ""Korea"", ""lang"": ""en"", ""timezone"": 9, ""closed_info"": ""not open"", ""locations"": ""KR"" }
            }
        }";

        public WorldConfigTests()
        {
            Directory.CreateDirectory(Path.Combine(_dir, "StreamingAssets"));
            // Set before any Load call, since Load reads the file from the folder these variables
            // name.
            Environment.SetEnvironmentVariable("STANDIN_DATA_DIR", _dir);
            Environment.SetEnvironmentVariable("STANDIN_PERSISTENT_DIR", Path.Combine(_dir, "persistent"));
        }

        public void Dispose()
        {
            // Cleanup errors are ignored, so a locked file does not fail the test.
            try { Directory.Delete(_dir, true); } catch (Exception) { }
        }

        void Write(string text)
        {
            File.WriteAllText(Path.Combine(_dir, "StreamingAssets", "world_config.json"), text);
        }

        [Fact]
        public void AreasAndLanguagesFollowTheDevice()
        {
            Write(Json);
            Assert.True(WorldConfig.Load(false));

            // device language -> game language; Chinese depends on the location; unknown -> en
            Assert.Equal("cn", WorldConfig.GetLandIdByDevice("zh", "CN"));
            // "zh" with "HK" forms zh-hk, which only "tw" lists; "zh" with "CN" forms zh-cn, found
            // under "cn".
            Assert.Equal("tw", WorldConfig.GetLandIdByDevice("zh", "HK"));
            Assert.Equal("en", WorldConfig.GetLandIdByDevice("fr", "FR"));

            // device location -> area; an area that moved (goto_area) gives its target
            Assert.Equal("world-sgp", WorldConfig.GetAreaByDevice("MY").id);
            // TH is listed only under world-old, whose goto_area sends the lookup on to world-sgp.
            Assert.Equal("world-sgp", WorldConfig.GetAreaByDevice("TH").id);
            Assert.Null(WorldConfig.GetAreaByDevice("BR"));

            var kr = WorldConfig.GetAreaInfo("kr");
            Assert.True(kr.IsClosed);
            // A closed area cannot be selected, and neither can a moved one (world-old); only
            // world-sgp can.
            Assert.False(kr.CanSelect);
            Assert.True(WorldConfig.GetAreaInfo("world-sgp").CanSelect);
            Assert.False(WorldConfig.GetAreaInfo("world-old").CanSelect);
            Assert.Equal(9, kr.timezone);
        }

        [Fact]
        public void MissingOrBrokenConfigFailsToLoad()
        {
            // No file has been written yet in this test's folder, so loading fails.
            Assert.False(WorldConfig.Load(false));
            Write("{ \"langs\": ");
            Assert.False(WorldConfig.Load(false));
            // an area without its timezone cannot be parsed
            Write("{ \"langs\": {}, \"areas\": { \"x\": { \"title\": \"X\" } } }");
            Assert.False(WorldConfig.Load(false));
        }

        [Fact]
        public void ShippedConfigPointsEveryAreaAtThisMachine()
        {
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            // The repository's shipped config is copied in, so the check below covers the real
            // file.
            Write(File.ReadAllText(Path.Combine(repo, "001_Obdelor", "StreamingAssets", "world_config.json")));
            Assert.True(WorldConfig.Load(false));
            foreach (var area in WorldConfig.GetAreaList())
                Assert.StartsWith("127.0.0.1:", area.domain);
            // The area id the build is configured with must exist in that config.
            Assert.NotNull(WorldConfig.GetAreaInfo(BuilderConfig.area_id));
        }
    }
}
