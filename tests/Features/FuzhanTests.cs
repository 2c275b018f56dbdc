using System;
using System.Collections.Generic;
using PackFuzhan;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Fuzhan: the battle's score board and the own score reach FuzhanModel through the handlers it registers in
    // OnAppInit, as the socket hands them on (the score panel of the battle scene draws them).
    [Collection("UnityPlayerLoop")]
    public class FuzhanTests
    {
        static battle_result Side(int zhenying, int score)
        {
            var s = new battle_result();
            s.srv_name = "S" + zhenying;
            s.score = score;
            s.zhenying = zhenying;
            s.results = new List<ch_result>();
            return s;
        }

        [Fact]
        public void BattleInfoAndOwnScoreReachModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.fuzhan.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.OnReceiveBattleInfo += on_update;
            model.OnReceiveRoleInfo += on_update;
            try
            {
                var battle = new M2C_FUZHAN_BATTLE_INFO();
                battle.max_score = 1000;
                battle.end_time = TimeUtils.GetServerTimeSec() + 600;
                battle.vs_info = new List<battle_result> { Side(1, 300), Side(2, 450) };
                var bob = new battle_rank();
                bob.nick = "Bob";
                bob.score = 120;
                bob.zhenying = 2;
                battle.toplist = new List<battle_rank> { bob };
                PanelView.Dispatch(M2C_FUZHAN_BATTLE_INFO.GetPBMsgInfo(), battle, OpCodes_S2C.M2C_FUZHAN_BATTLE_INFO);
                var self = new M2C_FUZHAN_CH_INFO();
                self.score = 80;
                PanelView.Dispatch(M2C_FUZHAN_CH_INFO.GetPBMsgInfo(), self, OpCodes_S2C.M2C_FUZHAN_CH_INFO);

                Assert.Equal(2, updates);
                Assert.Equal(2, model._battle_info.vs_info.Count);
                Assert.Equal(450, model._battle_info.vs_info[1].score);
                Assert.Equal("Bob", model._battle_info.toplist[0].nick);
                Assert.Equal(80, model._role_info.score);
            }
            finally
            {
                model.OnReceiveBattleInfo -= on_update;
                model.OnReceiveRoleInfo -= on_update;
            }
        }
        // Entering the battle's pre-scene (FuzhanPreControl) counts down to the start of the time slot of the role's
        // title, as the entry check (FuzhanControl.CanEnter) maps them: title 2701 the first slot, 2702 the second
        [Fact]
        public void PreSceneCountsDownToTheSlotOfTheRolesTitle()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.fuzhan.model;
            var saved_info = model._time_info;
            var titles = PluginMM.title.model.all_title;
            var shown = new List<mygui2.MyPanel2>();
            Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            var pre = (FuzhanPreControl)ModuleBase.ModuleMap[typeof(FuzhanPreControl)]; // as the scene's behaviour of the pre-scene
            mygui2.MyPanel2.OnStartShowEvent += on_show;
            try
            {
                int now = TimeUtils.GetServerTimeSec();
                var info = new B2C_FUZHAN_GET_TIME_INFO();
                info.time1 = new time_info { prepare_time = now, start_time = now + 600, end_time = now + 900 };
                info.time2 = new time_info { prepare_time = now, start_time = now + 1200, end_time = now + 1500 };
                info.time3 = new time_info { prepare_time = now, start_time = now + 1800, end_time = now + 2100 };
                model._time_info = info;
                var title = new PackTitle.title_info();
                title.id = 2701;
                title.expire = 0; // held for good
                PluginMM.title.model.all_title = new List<PackTitle.title_info> { title };
                pre.EnterScene();
                var panel = Assert.Single(shown.FindAll(p => p is TimeCountDownPanel));
                int second = (int)typeof(TimeCountDownPanel).GetField("_second", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(panel);
                Assert.InRange(second, 590, 600); // the first slot's start (was the third's)
            }
            finally
            {
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                typeof(FuzhanPreControl).GetField("_count_panel", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(pre, null); // its view never built
                model._time_info = saved_info;
                PluginMM.title.model.all_title = titles;
            }
        }

            // The battle's end (M2C_FUZHAN_BATTLE_FINISH) fills the result panel built from its shipped view: both sides'
        // servers, scores and players, the winner marked; its Help button opens the result help panel.
        [Fact]
        public void BattleFinishShowsInResultPanelAndHelpOpensItsHelp()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.fuzhan.model;
            var shown = new List<mygui2.MyPanel2>();
            Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            UnityEngine.GameObject go = null;
            try
            {
                var finish = new M2C_FUZHAN_BATTLE_FINISH();
                finish.win_zhenying = 2;
                finish.vs_info = new List<battle_result> { Side(1, 300), Side(2, 450) };
                var bob = new ch_result();
                bob.prof = 2;
                bob.nick = "Bob";
                bob.kill_num = 5;
                bob.score = 450;
                finish.vs_info[1].results.Add(bob);
                PanelView.Dispatch(M2C_FUZHAN_BATTLE_FINISH.GetPBMsgInfo(), finish, OpCodes_S2C.M2C_FUZHAN_BATTLE_FINISH);

                FuzhanResultPanel panel;
                go = PanelView.Show("fuzhanresultpanel.json", out panel);
                Assert.Equal("S2", PanelView.Find(go, "WenZi[enemy]").GetComponent<UnityEngine.UI.Text>().text);
                Assert.True(PanelView.Find(go, "ShengLi[enemy]").activeSelf);
                Assert.False(PanelView.Find(go, "ShengLi[own]").activeSelf);
                var enemies = PanelView.Find(go, "ScrollListEnemy").GetComponent<UnityEngine.UI.List>();
                Assert.Equal(1, enemies.ItemCount);
                Assert.Equal("Bob", enemies.GetItem(0).transform.Find("WZIti[player]").GetComponent<UnityEngine.UI.Text>().text);

                mygui2.MyPanel2.OnStartShowEvent += on_show;
                PanelView.Click(go, "Help");
                Assert.Contains(shown, p => p is FuzhanResultHelpPanel);
            }
            finally
            {
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                PanelView.Hide(go);
                model.Clear();
            }
        }
    }
}
