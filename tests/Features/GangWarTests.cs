extern alias server;
using System;
using System.Collections.Generic;
using System.IO;
using PackGangWar;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Gang war: the server's war progress reaches GangWarModel through the handler it registers in OnAppInit, as the
    // game joins it (the gang panel asks for it as it shows: C2B_GANGWAR_INFO); leaving the war's scene clears it.
    [Collection("UnityPlayerLoop")]
    public class GangWarTests
    {
        [Fact]
        public void GlobalInfoAnswerReachesModelAndTellsWhetherAllWarsArePassed()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.gang_war.model;
            var old_info = model.WarInfo;
            int updates = 0;
            Action on_update = () => updates++;
            model.EventWarInfoUpdate += on_update;
            try
            {
                var wars = new GangWarGlobal();
                wars.war_id = 3;
                wars.cur_score = 40;
                wars.total_score = 100;
                wars.pass_all = false;
                var msg = new B2C_GANGWAR_GLOBAL_INFO();
                msg.all_wars = wars;
                msg.boss_opened = false;
                msg.boos_trigger_hours = new List<int> { 20 };
                int opcode = (int)OpCodes_S2C.B2C_GANGWAR_GLOBAL_INFO;
                object decoded = Wire.EncodeDecode(B2C_GANGWAR_GLOBAL_INFO.GetPBMsgInfo(), msg, opcode);

                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, decoded));
                Assert.Equal(1, updates);
                Assert.Equal(3, model.WarInfo.all_wars.war_id);
                Assert.Equal(40, model.WarInfo.all_wars.cur_score);
                Assert.Equal(new[] { 20 }, model.WarInfo.boos_trigger_hours.ToArray());
                Assert.False(model.IsPassAll());

                wars.pass_all = true;
                decoded = Wire.EncodeDecode(B2C_GANGWAR_GLOBAL_INFO.GetPBMsgInfo(), msg, opcode);
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, decoded));
                Assert.True(model.IsPassAll());
            }
            finally
            {
                model.EventWarInfoUpdate -= on_update;
                model.WarInfo = old_info;
            }
        }

        [Fact]
        public void LeavingTheWarSceneClearsTheWarsProgress()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.gang_war.model;
            model.CurWarID = 5;
            model.GoddessInfo = new PKM2C_GANGWAR_GAME_GODD();
            model.ResultInfo = new B2C_GANGWAR_REWARD();

            PluginMM.gang_war.LeaveScene();

            Assert.Equal(0, model.CurWarID);
            Assert.Null(model.GoddessInfo);
            Assert.Null(model.ResultInfo);
        }

        // In a goddess war (war 1) the war's scene message and the goddess progress show on the task bar
        [Fact]
        public void GoddessProgressShowsOnTheTaskBar()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.gang_war.model;
            UnityEngine.GameObject go = null;
            try
            {
                if (!DB.GangWarMap.HasKey(1))
                {
                    string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
                    DB.ParseAndInitCsvData("GangWar", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "GangWar.xml")));
                }
                GangWarTaskPanel panel;
                go = LineupView.Show("gangwartaskpanel.json", out panel);
                var scene = new PKM2C_GANGWAR_GAME_SCENE();
                scene.war_id = 1;
                int opcode = (int)OpCodes_S2C.PKM2C_GANGWAR_GAME_SCENE;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(PKM2C_GANGWAR_GAME_SCENE.GetPBMsgInfo(), scene, opcode)));
                var godd = new PKM2C_GANGWAR_GAME_GODD();
                godd.cur_score = 30;
                godd.total_score = 100;
                opcode = (int)OpCodes_S2C.PKM2C_GANGWAR_GAME_GODD;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(PKM2C_GANGWAR_GAME_GODD.GetPBMsgInfo(), godd, opcode)));

                Assert.Equal(1, model.CurWarID);
                Assert.Equal("30", LineupView.Find(go, "scoreInfo").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                LineupView.Hide(go);
                PluginMM.gang_war.LeaveScene();
            }
        }
    }
}
