extern alias server;
using System;
using PackDaojianjue;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Empire war: the server's note of the role's own score reaches EmpireWarModel through the opcode map, as the
    // game joins it; the score panel then reads its camp.
    [Collection("UnityPlayerLoop")]
    public class EmpireWarTests
    {
        [Fact]
        public void SelfScoreReachesModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.empire.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.EventSelfUpdate += on_update;
            try
            {
                var msg = new M2C_DAJJ_CH_VS_INFO();
                msg.score = 30;
                msg.camp = 2;
                msg.rank = 4;
                PanelView.Dispatch(M2C_DAJJ_CH_VS_INFO.GetPBMsgInfo(), msg, OpCodes_S2C.M2C_DAJJ_CH_VS_INFO);

                Assert.Equal(1, updates);
                Assert.Equal(30, model.SelfScore);
                Assert.Equal(2, model.SelfCamp);
                Assert.Equal(4, model.SelfRank);
            }
            finally
            {
                model.EventSelfUpdate -= on_update;
                model.Clear();
            }
        }

        [Fact]
        public void WarEndWithoutWinnerCountsAsOwnCampsWin()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.empire.model;
            try
            {
                var self = new M2C_DAJJ_CH_VS_INFO();
                self.score = 60;
                self.camp = 1;
                self.rank = 1;
                PanelView.Dispatch(M2C_DAJJ_CH_VS_INFO.GetPBMsgInfo(), self, OpCodes_S2C.M2C_DAJJ_CH_VS_INFO);

                var fin = new M2C_DJJ_FINISH();
                fin.win_camp = 0;
                fin.result = new System.Collections.Generic.List<daojj_result>();
                var r = new daojj_result();
                r.camp = 1;
                r.score = 120;
                r.ranked_result = new System.Collections.Generic.List<daojj_ch_result>();
                fin.result.Add(r);
                PanelView.Dispatch(M2C_DJJ_FINISH.GetPBMsgInfo(), fin, OpCodes_S2C.M2C_DJJ_FINISH);

                Assert.Equal(1, model.WinCamp);
                Assert.Single(model.Detail_result);
                Assert.Equal(120, model.Detail_result[0].score);
            }
            finally
            {
                model.Clear();
            }
        }

        // the war's waiting scene (sort 11, stand-in row 50011) takes EmpirePreControl as its behaviour: entering counts
        // down to the war's start (game 6 of the active list); without the war's time it shows the message to leave
        [Fact]
        public void WaitingSceneCountsDownToTheStartOrShowsTheLeaveMessage()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            if (mygui2.UIChain.PanelList == null)
                mygui2.UIChain.Init(); // as BaseApp's start: the scene's panels hide as it is left
            Assert.Same(PluginMM.empire_pre, PluginMM.scene.GetBehaviour(entity.SceneDefs.SCENE_SORT_ID_DAOJJ_PRE));
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.ParseAndInitCsvData("ActiveBase", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "ActiveBase.xml")));
            var info = new PackActive.active_info();
            info.game_type = 6;
            info.prepare_time = (uint)TimeUtils.GetServerTimeSec();
            info.start_time = info.prepare_time + 600;
            info.end_time = info.start_time + 900;
            var list = new PackActive.PKB2C_ACTIVE_GET_INFO();
            list.infos = new System.Collections.Generic.List<PackActive.active_info> { info };
            list.finished_list = new System.Collections.Generic.List<uint>();
            var shown = new System.Collections.Generic.List<mygui2.MyPanel2>();
            Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            var role = PluginMM.role.model.role;
            if (role == null)
                PluginMM.role.model.role = new entity.Character(); // as the login's character answer sets it
            mygui2.MyPanel2.OnStartShowEvent += on_show;
            try
            {
                PanelView.Dispatch(PackActive.PKB2C_ACTIVE_GET_INFO.GetPBMsgInfo(), list, OpCodes_S2C.PKB2C_ACTIVE_GET_INFO);
                PluginMM.empire_pre.EnterBehavior();
                Assert.Contains(shown, p => p is TimeCountDownPanel);
                PluginMM.empire_pre.LeaveBehavior();

                shown.Clear();
                list.infos.Clear(); // no war time: the message whose button leaves
                PanelView.Dispatch(PackActive.PKB2C_ACTIVE_GET_INFO.GetPBMsgInfo(), list, OpCodes_S2C.PKB2C_ACTIVE_GET_INFO);
                PluginMM.empire_pre.EnterBehavior();
                Assert.Contains(shown, p => p is CommonMessagePanel);
                Assert.DoesNotContain(shown, p => p is TimeCountDownPanel);
            }
            finally
            {
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                list.infos.Clear();
                OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.PKB2C_ACTIVE_GET_INFO, list);
                PluginMM.empire_pre.LeaveBehavior();
                PluginMM.role.model.role = role;
            }
        }
    }
}
