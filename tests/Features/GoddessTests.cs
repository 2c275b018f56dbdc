extern alias server;
using System;
using System.Collections.Generic;
using System.IO;
using PackGoddess;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Goddesses: the server's goddess info reaches GoddessModel through the opcode map, as the game joins it; the
    // goddess rows come from the GoddessBase table.
    [Collection("UnityPlayerLoop")]
    public class GoddessTests
    {
        static ChGoddess God(int id, int goddess_id, int level)
        {
            var g = new ChGoddess();
            g.id = id;
            g.goddess_id = goddess_id;
            g.level = level;
            return g;
        }

        static void LoadTables()
        {
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.ParseAndInitCsvData("GoddessBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "GoddessBase.xml")));
        }

        static void RecvGoddessInfo()
        {
            var msg = new M2C_GODDESS_GET_GODDESS_INFO();
            msg.goddesses = new List<ChGoddess> { God(1, 101, 1), God(2, 102, 0) };
            msg.temples = new List<Temple>();
            msg.believe = new List<Believe>();
            msg.max_ns_num = 10;
            msg.max_sd_num = 3;
            msg.follow_ns = 2;
            var conf = new goddess_conf();
            conf.max_level = 10;
            conf.normal_exp = 1;
            conf.add_exp = 1;
            conf.coin_rate = 1;
            msg.conf = conf;
            int opcode = (int)OpCodes_S2C.M2C_GODDESS_GET_GODDESS_INFO;
            object decoded = Wire.EncodeDecode(M2C_GODDESS_GET_GODDESS_INFO.GetPBMsgInfo(), msg, opcode);
            Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, decoded));
        }

        [Fact]
        public void ServerGoddessInfoFillsModelWithTableRows()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            LoadTables();
            var model = PluginMM.goddess.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.OnGoddessUpdate += on_update;
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character(); // the logged-in role: a goddess's power is reckoned by its profession
            try
            {
                RecvGoddessInfo();

                Assert.Equal(1, updates);
                Assert.Equal(10, model.max_godnum);
                Assert.Equal(2, model.follow_god_id);
                Assert.Equal(2, model.roleGodessList.Count);
                Assert.Equal(new[] { 102, 101 }, model.roleGodessList.ConvertAll(g => g.goddess_id).ToArray()); // better quality first
                Assert.Equal("goddess 101", model.GetGodInfoByid(1).baseinfo.goddess_nick);
                Assert.True(model.GetGodInfoByid(1).fightforce > 0);
                Assert.Equal(GoddessPlace.NullPlace, model.GetGodInfoByid(1).placeid); // in no temple
            }
            finally
            {
                model.OnGoddessUpdate -= on_update;
                PluginMM.role.model.role = role;
            }
        }

        // An upgrade answer raises the goddess and takes away the goddesses eaten for it.
        [Fact]
        public void UpgradeAnswerRaisesGoddessAndRemovesEatenOnes()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            LoadTables();
            var model = PluginMM.goddess.model;
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            try
            {
                RecvGoddessInfo();
                int power = model.GetGodInfoByid(1).fightforce;

                var msg = new M2C_GODDESS_UPGRADE();
                msg.upgrade_goddess = God(1, 101, 2);
                msg.eated_ids = new List<int> { 2 };
                int opcode = (int)OpCodes_S2C.M2C_GODDESS_UPGRADE;
                object decoded = Wire.EncodeDecode(M2C_GODDESS_UPGRADE.GetPBMsgInfo(), msg, opcode);
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, decoded));

                Assert.Single(model.roleGodessList);
                Assert.Equal(2, model.roleGodessList[0].level);
                Assert.True(model.roleGodessList[0].fightforce > power);
                Assert.Null(model.GetGodInfoByid(2));
            }
            finally
            {
                PluginMM.role.model.role = role;
            }
        }
    }
}
