extern alias server;
using System;
using System.Collections.Generic;
using PackFinalWar;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Mori (final war): the top-5 scores and the own score reach MoriModel through the handlers it registers in
    // OnAppInit, and MoriControl works out the first three (its handler runs before later listeners). The messages'
    // field names only hidden strings hold, so they cannot cross the wire: the decoded messages are handed to the
    // opcode map as the socket would hand them on.
    [Collection("UnityPlayerLoop")]
    public class MoriTests
    {
        [Fact]
        public void ScoresReachModelThroughTheControl()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.mori.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.EventScorelistUpdate += on_update;
            try
            {
                var top5 = new PKM2C_FINALWAR_TOP5_SCORE();
                var bob = new FinalWarRoleScore();
                bob.rank = 1;
                bob.nick = "Bob";
                bob.score = 900;
                bob.aoi_id = 501;
                top5.top5score = new List<FinalWarRoleScore> { bob };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.PKM2C_FINALWAR_TOP5_SCORE, top5));
                var self = new PKM2C_FINALWAR_SELF_SCORE();
                self.rank = 3;
                self.score = 200;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.PKM2C_FINALWAR_SELF_SCORE, self));

                Assert.Equal(1, updates);
                Assert.Equal("Bob", model.ScoreList[0].nick);
                Assert.Equal(200, model.SelfScore.score);
            }
            finally
            {
                model.EventScorelistUpdate -= on_update;
            }
        }

        // Entering the war scene shows the score panel and, with the final war's times from the PK server's active
        // list (game 9, an ActiveBase row), the countdown to its end.
        [Fact]
        public void EnteringTheWarShowsScoreAndCountdownPanels()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.ParseAndInitCsvData("ActiveBase", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "ActiveBase.xml")));
            var role_model = PluginMM.role.model;
            var role = role_model.role;
            role_model.role = new entity.Character();
            var info = new PackActive.active_info();
            info.game_type = 9;
            info.prepare_time = (uint)TimeUtils.GetServerTimeSec() - 120;
            info.start_time = info.prepare_time + 60;
            info.end_time = (uint)TimeUtils.GetServerTimeSec() + 900;
            var list = new PackActive.PKB2C_ACTIVE_GET_INFO();
            list.infos = new List<PackActive.active_info> { info };
            list.finished_list = new List<uint>();
            var shown = new List<mygui2.MyPanel2>();
            Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            mygui2.MyPanel2.OnStartShowEvent += on_show;
            try
            {
                object decoded = Wire.EncodeDecode(PackActive.PKB2C_ACTIVE_GET_INFO.GetPBMsgInfo(), list, (int)OpCodes_S2C.PKB2C_ACTIVE_GET_INFO);
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.PKB2C_ACTIVE_GET_INFO, decoded));
                PluginMM.mori.EnterScene();

                Assert.Contains(shown, p => p is MoriScorePanel);
                Assert.Contains(shown, p => p is TimeCountDownPanel);
            }
            finally
            {
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                list.infos = new List<PackActive.active_info>(); // an empty active list: the team model keeps no game
                OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.PKB2C_ACTIVE_GET_INFO, list);
                role_model.role = role;
            }
        }
    }
}
