using System;
using System.Collections.Generic;
using PackShenBeiWar;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // ShengBei war: the war's time, the top-5 scores and the own score reach ShengBeiModel through the handlers it
    // registers in OnAppInit, as the socket hands them on; the war can be entered only within its time.
    [Collection("UnityPlayerLoop")]
    public class ShengBeiTests
    {
        static void DispatchTime(int prepare, int finish)
        {
            var time = new B2C_SHENBEIWAR_TIME();
            time.prepare_time = prepare;
            time.start_time = prepare;
            time.finish_time = finish;
            PanelView.Dispatch(B2C_SHENBEIWAR_TIME.GetPBMsgInfo(), time, OpCodes_S2C.B2C_SHENBEIWAR_TIME);
        }

        [Fact]
        public void ScoresReachModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.shengbei.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.EventTop5ScoreUpdate += on_update;
            model.EventSelfScoreUpdate += on_update;
            try
            {
                var top5 = new PKM2C_SHENBEIWAR_TOP5_SCORE();
                var bob = new ShenBeiWarRoleScore();
                bob.unique_key = "k1";
                bob.rank = 1;
                bob.nick = "Bob";
                bob.score = 900;
                bob.aoi_id = 501;
                top5.top5score = new List<ShenBeiWarRoleScore> { bob };
                PanelView.Dispatch(PKM2C_SHENBEIWAR_TOP5_SCORE.GetPBMsgInfo(), top5, OpCodes_S2C.PKM2C_SHENBEIWAR_TOP5_SCORE);
                var self = new PKM2C_SHENBEIWAR_SELF_SCORE();
                self.rank = 2;
                self.score = 450;
                PanelView.Dispatch(PKM2C_SHENBEIWAR_SELF_SCORE.GetPBMsgInfo(), self, OpCodes_S2C.PKM2C_SHENBEIWAR_SELF_SCORE);

                Assert.Equal(2, updates);
                Assert.Equal("Bob", model._war_top5_score.top5score[0].nick);
                Assert.Equal(450, model._war_self_score.score);
            }
            finally
            {
                model.EventTop5ScoreUpdate -= on_update;
                model.EventSelfScoreUpdate -= on_update;
            }
        }

        // players' objects in a main city scene, as the scene's AOI adds them
        internal static List<ObjBehaviour> PlayersInCity(params int[] aoi_ids)
        {
            var scene = new entity.SceneBase();
            scene.scene_sort_id = entity.SceneDefs.SCENE_SORT_ID_NORMAL_MCITY;
            PluginMM.scene.model.scene_base = scene;
            PluginMM.scene.model.my_aoi_id = 1;
            PluginMM.obj.InitScene();
            PluginMM.obj.OtherAppearVisibleSetting = false;
            var objs = new List<ObjBehaviour>();
            foreach (int aoi_id in aoi_ids)
            {
                var data = new ObjData();
                data.aoi_id = aoi_id;
                data.aoi_type = entity.AoiObjectType.AOI_OBJECT_TYPE_ID_PLAYER;
                data.SetObjectHp(100, 0, 0);
                objs.Add(PluginMM.obj.AddObject(data, false));
            }
            return objs;
        }

        // The top-5 scores mark the top three players' objects in the war scene with the war's title (10014).
        [Fact]
        public void TopThreeWearTheWarTitle()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var objs = PlayersInCity(501, 502);
            var model = PluginMM.shengbei.model;
            model._war_base_info = new PKM2C_SHENBEIWAR_BASE_INFO();
            try
            {
                var top5 = new PKM2C_SHENBEIWAR_TOP5_SCORE();
                var bob = new ShenBeiWarRoleScore();
                bob.unique_key = "k1";
                bob.rank = 1;
                bob.nick = "Bob";
                bob.score = 900;
                bob.aoi_id = 501;
                var tom = new ShenBeiWarRoleScore();
                tom.unique_key = "k2";
                tom.rank = 4;
                tom.nick = "Tom";
                tom.score = 100;
                tom.aoi_id = 502;
                top5.top5score = new List<ShenBeiWarRoleScore> { bob, tom };
                PanelView.Dispatch(PKM2C_SHENBEIWAR_TOP5_SCORE.GetPBMsgInfo(), top5, OpCodes_S2C.PKM2C_SHENBEIWAR_TOP5_SCORE);

                int title_id;
                Assert.True(PluginMM.shengbei.HasTmpTitle(objs[0], out title_id));
                Assert.Equal(10014, title_id);
                Assert.False(PluginMM.shengbei.HasTmpTitle(objs[1], out title_id));
            }
            finally
            {
                model._war_base_info = null;
            }
        }

        [Fact]
        public void WarCanBeEnteredOnlyWithinItsTime()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            int now = TimeUtils.GetServerTimeSec();
            DispatchTime(now - 60, now + 3600);
            Assert.True(PluginMM.shengbei.IsCanEnter());
            DispatchTime(now - 7200, now - 3600);
            Assert.False(PluginMM.shengbei.IsCanEnter());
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
                var end = new PKM2C_SHENBEIWAR_END_RANKS();
                end.win_zhenyin_id = 2;
                end.lose_zhenyin_id = 1;
                end.win_info = new List<ShenBeiWarEndInfo>();
                end.lose_info = new List<ShenBeiWarEndInfo>();
                end.zhen_yin_score = new List<ShenBeiZhenYinScore>();
                PanelView.Dispatch(PKM2C_SHENBEIWAR_END_RANKS.GetPBMsgInfo(), end, OpCodes_S2C.PKM2C_SHENBEIWAR_END_RANKS);

                Assert.Equal(2, PluginMM.shengbei.model._war_end_rank.win_zhenyin_id);
                Assert.Contains(shown, p => p is ShengBeiResultPanel);
            }
            finally
            {
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
            }
        }

        // Within the roll call's end window (the pk server's dianjiang info) the result panel's way on opens the
        // duizhan panel; built from its shipped view, its help_btn opens the common help.
        [Fact]
        public void RollCallEndWindowOpensTheDuizhanPanel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            int now = TimeUtils.GetServerTimeSec();
            var login = new PackPKServer.B2C_OTHER_PKSERVER_LOGIN_INFO();
            login.dianjiang_info = new PackPKServer.dianjiang();
            login.dianjiang_info.dj_end_time = now + 3600;
            login.dianjiang_info.dj_openendjm_time = now - 600;
            login.dianjiang_info.dj_endendjm_time = now + 600;
            PanelView.Dispatch(PackPKServer.B2C_OTHER_PKSERVER_LOGIN_INFO.GetPBMsgInfo(), login, OpCodes_S2C.B2C_OTHER_PKSERVER_LOGIN_INFO);
            var shown = new List<mygui2.MyPanel2>();
            Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            mygui2.MyPanel2.OnStartShowEvent += on_show;
            UnityEngine.GameObject go = null;
            try
            {
                PluginMM.shengbei.ShowDianJiangPanel();
                Assert.Contains(shown, p => p is ShengBeiDianJiangDuizhanPanel);

                ShengBeiDianJiangDuizhanPanel panel;
                go = PanelView.Show("shengbeidianjiangduizhanpanel.json", out panel);
                PanelView.Click(go, "help_btn");
                Assert.Contains(shown, p => p is CommonHelpPanel);
            }
            finally
            {
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                PanelView.Hide(go);
            }
        }

        // the duizhan panel hides both result banners while the match runs (status 2); at its end (status 3) it shows
        // the winning side's banner (it only hid the other one, so no banner showed)
        [Fact]
        public void DuizhanPanelShowsTheWinnersBannerAtTheMatchEnd()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.shengbei.model;
            var info = new PackDianjiang.PKB2C_DIANJIANG_GET_INFO { status = 2, all_players = new List<PackDianjiang.jiang>() };
            for (int i = 1; i <= 3; i++)
                info.all_players.Add(new PackDianjiang.jiang { unique_key = "k" + i, nick = "p" + i, rank = i, fight_capacity = 100,
                    zhenying = i == 1 ? 1 : 2, appear = new PackDianjiang.Appear { prof = 1 } });
            var saved = model._playerlist;
            model._playerlist = info;
            ShengBeiDianJiangDuizhanPanel panel;
            var go = PanelView.Show("shengbeidianjiangduizhanpanel.json", out panel);
            try
            {
                Assert.False(PanelView.Find(go, "victory1").activeSelf);
                info.status = 3;
                info.win = 1;
                // redrawn as the model's EventDianJiangUpdate redraws it (the event also reaches panels other tests left)
                typeof(ShengBeiDianJiangDuizhanPanel).GetMethod("UpdateUI", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(panel, null);
                Assert.True(PanelView.Find(go, "victory1").activeSelf);
                Assert.False(PanelView.Find(go, "victory2").activeSelf);
            }
            finally
            {
                PanelView.Hide(go);
                model._playerlist = saved;
            }
        }

        // After the roll call (the result panel's `back`) ShengBeiDianJiangPanel shows; it takes no close click of its
        // own, so its view carries MyPanel2's default btn_close, which leaves it
        [Fact]
        public void RollCallPanelClosesByItsCloseButton()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            int now = TimeUtils.GetServerTimeSec();
            var login = new PackPKServer.B2C_OTHER_PKSERVER_LOGIN_INFO();
            login.dianjiang_info = new PackPKServer.dianjiang();
            login.dianjiang_info.dj_end_time = now - 600;
            login.dianjiang_info.pk_end_time = now + 3600;
            PanelView.Dispatch(PackPKServer.B2C_OTHER_PKSERVER_LOGIN_INFO.GetPBMsgInfo(), login, OpCodes_S2C.B2C_OTHER_PKSERVER_LOGIN_INFO);
            ShengBeiDianJiangPanel panel;
            var go = PanelView.Show("shengbeidianjiangpanel.json", out panel);
            try
            {
                Assert.Same(panel, PanelView.ClickHides(go, "btn_close"));
            }
            finally
            {
                PanelView.Hide(go);
            }
        }
    }
}
