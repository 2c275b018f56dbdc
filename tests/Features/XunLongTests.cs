using System;
using System.Collections.Generic;
using PackDragonTrain;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // XunLong (dragon train): the scene's score list and the own rank reach XunLongModel through the handlers it
    // registers in OnAppInit, as the socket hands them on; the main panel needs the role's dragon first.
    [Collection("UnityPlayerLoop")]
    public class XunLongTests
    {
        [Fact]
        public void SceneScoresReachModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.xunlong.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.EventSceneInfoUpdate += on_update;
            try
            {
                var info = new M2C_DRAGONTRAIN_GLOBAL_INFO();
                info.pass_need_score = 1000;
                info.cur_score = 250;
                var bob = new ScoreRankItem();
                bob.name = "Bob";
                bob.rank = 1;
                bob.score = 2500;
                bob.dragon_star = 3;
                info.ranks = new List<ScoreRankItem> { bob };
                PanelView.Dispatch(M2C_DRAGONTRAIN_GLOBAL_INFO.GetPBMsgInfo(), info, OpCodes_S2C.M2C_DRAGONTRAIN_GLOBAL_INFO);
                var self = new M2C_DRAGONTRAIN_SELF_INFO();
                self.score = 800;
                self.rank = 2;
                PanelView.Dispatch(M2C_DRAGONTRAIN_SELF_INFO.GetPBMsgInfo(), self, OpCodes_S2C.M2C_DRAGONTRAIN_SELF_INFO);

                Assert.Equal(1, updates);
                Assert.Equal(250, model.SceneInfo.cur_score);
                Assert.Equal("Bob", model.SceneInfo.ranks[0].name);
                Assert.Equal(2, model.SelfRank.rank);
            }
            finally
            {
                model.EventSceneInfoUpdate -= on_update;
            }
        }
            // The train's end (M2C_DRAGONTRAIN_FINISH) opens the result panel; built from its shipped view it lists the
        // ranks and the own rank; its help button opens the score help panel.
        [Fact]
        public void FinishOpensResultPanelWithRanksAndHelp()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.xunlong.model;
            var shown = new List<mygui2.MyPanel2>();
            Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            mygui2.MyPanel2.OnStartShowEvent += on_show;
            UnityEngine.GameObject go = null;
            try
            {
                var info = new M2C_DRAGONTRAIN_GLOBAL_INFO();
                info.pass_need_score = 1000;
                info.cur_score = 250;
                info.ranks = new List<ScoreRankItem>();
                PanelView.Dispatch(M2C_DRAGONTRAIN_GLOBAL_INFO.GetPBMsgInfo(), info, OpCodes_S2C.M2C_DRAGONTRAIN_GLOBAL_INFO);
                var self = new M2C_DRAGONTRAIN_SELF_INFO();
                self.score = 800;
                self.rank = 2;
                PanelView.Dispatch(M2C_DRAGONTRAIN_SELF_INFO.GetPBMsgInfo(), self, OpCodes_S2C.M2C_DRAGONTRAIN_SELF_INFO);
                var finish = new M2C_DRAGONTRAIN_FINISH();
                finish.cur_score = 800;
                finish.passed_all = false;
                var bob = new ScoreRankItem();
                bob.name = "Bob";
                bob.rank = 1;
                bob.score = 2500;
                bob.dragon_star = 3;
                finish.ranks = new List<ScoreRankItem> { bob };
                PanelView.Dispatch(M2C_DRAGONTRAIN_FINISH.GetPBMsgInfo(), finish, OpCodes_S2C.M2C_DRAGONTRAIN_FINISH);
                Assert.Contains(shown, p => p is XunLongResultPanel);

                XunLongResultPanel panel;
                go = PanelView.Show("xunlongresultpanel.json", out panel);
                Assert.Equal("2", PanelView.Find(go, "txt_score").GetComponent<UnityEngine.UI.Text>().text);
                var list = PanelView.Find(go, "ScrollRect_List").GetComponent<UnityEngine.UI.List>();
                Assert.Equal(1, list.ItemCount);
                Assert.Equal("Bob", list.GetItem(0).transform.Find("txt_nick").GetComponent<UnityEngine.UI.Text>().text);
                PanelView.Click(go, "btn_help");
                Assert.Contains(shown, p => p is XunLongScoreHelpPanel);
            }
            finally
            {
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                PanelView.Hide(go);
                model.OnRestart();
            }
        }

        // In the train's war scene (sort 48) the time info arriving after the entry (M2C_DRAGONTRAIN_INFO) shows the
        // war's countdown: XunLongControl's CheckCountDown, which keeps to sort 48 as the waiting scene's does to 47,
        // ran only on the entry.
        [Fact]
        public void TimeInfoInWarSceneShowsCountdown()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            if (mygui2.UIChain.PanelList == null)
                mygui2.UIChain.Init(); // as BaseApp's start, so the countdown can be hidden again
            var saved = PluginMM.scene.model.scene_base;
            var scene = new entity.SceneBase();
            scene.scene_sort_id = 48;
            PluginMM.scene.model.scene_base = scene;
            var shown = new List<mygui2.MyPanel2>();
            Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            mygui2.MyPanel2.OnStartShowEvent += on_show;
            try
            {
                var info = new M2C_DRAGONTRAIN_INFO();
                info.war_prepare_sec = TimeUtils.GetServerTimeSec() - 60;
                info.prepare_end_sec = info.war_prepare_sec + 30;
                info.war_end_sec = info.war_prepare_sec + 900;
                PanelView.Dispatch(M2C_DRAGONTRAIN_INFO.GetPBMsgInfo(), info, OpCodes_S2C.M2C_DRAGONTRAIN_INFO);
                Assert.Contains(shown, p => p is TimeCountDownPanel);
            }
            finally
            {
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                foreach (var p in shown)
                    p.Hide();
                PluginMM.scene.model.scene_base = saved;
                PluginMM.xunlong.model.OnRestart();
            }
        }
    }
}
