using System;
using System.Collections.Generic;
using PackJunBeiWar;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Junbei war: the top-5 scores and the own score reach JunbeiModel through the handlers it registers in
    // OnAppInit, as the socket hands them on; a role's rank is looked up by its aoi id.
    [Collection("UnityPlayerLoop")]
    public class JunbeiTests
    {
        [Fact]
        public void ScoresReachModelAndRanksAreFoundByAoiId()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.junbei.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.EventJTop5ScoreUpdate += on_update;
            model.EventJSelfScoreUpdate += on_update;
            try
            {
                var top5 = new PKM2C_JUNBEIWAR_TOP5_SCORE();
                var bob = new JunBeiWarRoleScore();
                bob.unique_key = "k1";
                bob.rank = 1;
                bob.nick = "Bob";
                bob.score = 900;
                bob.aoi_id = 501;
                top5.top5score = new List<JunBeiWarRoleScore> { bob };
                PanelView.Dispatch(PKM2C_JUNBEIWAR_TOP5_SCORE.GetPBMsgInfo(), top5, OpCodes_S2C.PKM2C_JUNBEIWAR_TOP5_SCORE);
                var self = new PKM2C_JUNBEIWAR_SELF_SCORE();
                self.rank = 2;
                self.score = 450;
                PanelView.Dispatch(PKM2C_JUNBEIWAR_SELF_SCORE.GetPBMsgInfo(), self, OpCodes_S2C.PKM2C_JUNBEIWAR_SELF_SCORE);

                Assert.Equal(2, updates);
                Assert.Equal("Bob", model.GetRankData(501).nick);
                Assert.Null(model.GetRankData(502));
                Assert.Equal(450, model._war_self_score.score);
            }
            finally
            {
                model.EventJTop5ScoreUpdate -= on_update;
                model.EventJSelfScoreUpdate -= on_update;
            }
        }

        // The top-5 scores mark the top three players' objects in the war scene with the war's title (10014): the
        // Control takes the model's top-5 event
        [Fact]
        public void TopThreeWearTheWarTitle()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var objs = ShengBeiTests.PlayersInCity(601, 602);
            var model = PluginMM.junbei.model;
            model._war_base_info = new PKM2C_JUNBEIWAR_BASE_INFO();
            try
            {
                var top5 = new PKM2C_JUNBEIWAR_TOP5_SCORE();
                var bob = new JunBeiWarRoleScore();
                bob.unique_key = "k1";
                bob.rank = 1;
                bob.nick = "Bob";
                bob.score = 900;
                bob.aoi_id = 601;
                var tom = new JunBeiWarRoleScore();
                tom.unique_key = "k2";
                tom.rank = 4;
                tom.nick = "Tom";
                tom.score = 100;
                tom.aoi_id = 602;
                top5.top5score = new List<JunBeiWarRoleScore> { bob, tom };
                PanelView.Dispatch(PKM2C_JUNBEIWAR_TOP5_SCORE.GetPBMsgInfo(), top5, OpCodes_S2C.PKM2C_JUNBEIWAR_TOP5_SCORE);

                int title_id;
                Assert.True(PluginMM.junbei.HasTmpTitle(objs[0], out title_id));
                Assert.Equal(10014, title_id);
                Assert.False(PluginMM.junbei.HasTmpTitle(objs[1], out title_id));
            }
            finally
            {
                model._war_base_info = null;
            }
        }

        // Entering the war scene (with the war's time) shows the score panel and the countdown (a callback of the
        // game's own delegate type), then hides the war scene's UIRoot parts (objects of the engine scene, which is
        // not shipped: here made by the test) and sets the camera that the scene move configured.
        [Fact]
        public void EnteringTheWarShowsScoreAndCountdownPanels()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var time = new B2C_JUNBEIWAR_TIME();
            time.prepare_time = TimeUtils.GetServerTimeSec() - 60;
            time.start_time = time.prepare_time;
            time.finish_time = TimeUtils.GetServerTimeSec() + 600;
            PanelView.Dispatch(B2C_JUNBEIWAR_TIME.GetPBMsgInfo(), time, OpCodes_S2C.B2C_JUNBEIWAR_TIME);
            var root = new UnityEngine.GameObject("UIRoot");
            var parts = new List<UnityEngine.GameObject>();
            foreach (string path in new[] { "@Bottom_Right", "@Right_Test_Btn", "@All_Top/Big_panel/Common_Top_Big_HelpBtn" })
                parts.Add(PanelView.Node(root, path));
            if (PluginMM.camera.LockView == null)
            {
                if (CameraUtils.main == null)
                    new UnityEngine.GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<UnityEngine.Camera>();
                PluginMM.camera.Config(); // as SceneControl does before a scene's EnterScene
            }
            var shown = new List<mygui2.MyPanel2>();
            Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            mygui2.MyPanel2.OnStartShowEvent += on_show;
            try
            {
                PluginMM.junbei.EnterScene();

                Assert.Contains(shown, p => p is JunbeiScorePanel);
                Assert.Contains(shown, p => p is JunbeiZhenyinTimePanel);
                Assert.All(parts, go => Assert.False(go.activeSelf));
                Assert.Equal(24.9f, PluginMM.camera.LockView.distance);
            }
            finally
            {
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                PluginMM.junbei.LeaveScene();
                UnityEngine.Object.DestroyImmediate(root);
            }
        }

        // The war's end ranks open the result panel.
        [Fact]
        public void WarEndRanksOpenTheResultPanel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var shown = new List<mygui2.MyPanel2>();
            Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            mygui2.MyPanel2.OnStartShowEvent += on_show;
            try
            {
                var end = new PKM2C_JUNBEIWAR_END_RANKS();
                end.win_zhenyin_id = 1;
                end.lose_zhenyin_id = 2;
                end.win_info = new List<JunBeiWarEndInfo>();
                end.lose_info = new List<JunBeiWarEndInfo>();
                end.zhen_yin_score = new List<JunBeiZhenYinScore>();
                PanelView.Dispatch(PKM2C_JUNBEIWAR_END_RANKS.GetPBMsgInfo(), end, OpCodes_S2C.PKM2C_JUNBEIWAR_END_RANKS);

                Assert.Equal(1, PluginMM.junbei.model._war_end_rank.win_zhenyin_id);
                Assert.Contains(shown, p => p is JunbeiResultPanel);
            }
            finally
            {
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
            }
        }
    }
}
