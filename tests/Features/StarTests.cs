extern alias server;
using System;
using System.IO;
using PackStar;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Star (constellation): the server's star info reaches StarModel through the handlers it registers in OnAppInit, as
    // the game joins it; the constellation shown is the next place's (tables StarBase, StarDetail), the first one before
    // any place is lit, and the stars needed are the lit place's.
    [Collection("UnityPlayerLoop")]
    public class StarTests
    {
        static void LoadTables()
        {
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            foreach (var t in new[] { "StarBase", "StarDetail" })
            {
                DB.ParseAndInitCsvData(t, File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", t + ".xml")));
            }
        }

        static void Recv(int id, int star_num)
        {
            var msg = new M2C_STAR_GET_INFO();
            msg.id = id;
            msg.star_num = star_num;
            msg.gx_id = 0;
            msg.gx_level = 0;
            int op = (int)OpCodes_S2C.M2C_STAR_GET_INFO;
            Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(M2C_STAR_GET_INFO.GetPBMsgInfo(), msg, op)));
        }

        [Fact]
        public void ServerStarInfoFillsModelWithNextConstellation()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            LoadTables();
            var model = PluginMM.star.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.OnStarUpdate += on_update;
            try
            {
                Recv(0, 0);
                Assert.Equal(1001001, model.cur_starbase.id); // nothing lit: the first
                Assert.Equal(1, model.GetNeedStar());

                Recv(2, 7);
                Assert.Equal(2, updates);
                Assert.Equal(7, model.cur_starnum);
                Assert.Equal(1001002, model.cur_starbase.id); // place 3 is next
                Assert.Equal(2, model.GetNeedStar());
            }
            finally
            {
                model.OnStarUpdate -= on_update;
            }
        }
    }
}
