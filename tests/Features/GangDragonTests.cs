extern alias server;
using System;
using System.IO;
using PackGangDragon;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Gang dragon: the server's harm updates reach GangdragonModel through the handler it registers in OnAppInit, as
    // the game joins it, and tell whether the fight's time is over.
    [Collection("UnityPlayerLoop")]
    public class GangDragonTests
    {
        static object Harm(long harm, uint gold, uint end_time)
        {
            var msg = new M2C_GANG_DRAGON_HARM();
            msg.harm = harm;
            msg.dragon_gold = gold;
            msg.level = 2;
            msg.end_time = end_time;
            return Wire.EncodeDecode(M2C_GANG_DRAGON_HARM.GetPBMsgInfo(), msg, (int)OpCodes_S2C.M2C_GANG_DRAGON_HARM);
        }

        [Fact]
        public void HarmUpdateReachesModelWithTheHarmBefore()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.gangdragon.model;
            long old_harm = model.harm, old_end = model.game_endtime;
            float last = -1;
            Action<float> on_harm = h => last = h;
            model.OnHarmUpdate += on_harm;
            try
            {
                model.harm = 1000;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_GANG_DRAGON_HARM, Harm(60000, 12, 2000000000)));
                Assert.Equal(1000f, last);
                Assert.Equal(60000, model.harm);
                Assert.Equal(12, model.get_gold);
                Assert.Equal(2, model.dragon_level);
                Assert.Equal(2000000000, model.game_endtime);
            }
            finally
            {
                model.OnHarmUpdate -= on_harm;
                model.harm = old_harm;
                model.game_endtime = old_end;
            }
        }

        [Fact]
        public void FightActsOnlyWhileStartedAndBeforeTheEndTime()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var control = PluginMM.gangdragon;
            var model = control.model;
            bool old_start = control.gamestart;
            long old_harm = model.harm, old_end = model.game_endtime;
            try
            {
                control.gamestart = false;
                Assert.False(control.CanAction());

                control.gamestart = true;
                model.game_endtime = 0;   // not fighting yet: no end time
                Assert.True(control.CanAction());

                TimeUtils.SetServerTime(TimeUtils.GetClientTimeMs(), System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), 0);
                TimeUtils.UpdateFrame();
                uint now = (uint)(TimeUtils.GetServerTimeMs() / 1000);
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_GANG_DRAGON_HARM, Harm(5, 0, now + 600)));
                Assert.True(control.CanAction());

                model.game_endtime = now - 1;   // the server's end time passed
                Assert.True(control.isOuttime());
                Assert.False(control.CanAction());
            }
            finally
            {
                control.gamestart = old_start;
                model.harm = old_harm;
                model.game_endtime = old_end;
            }
        }

        // the fight's top panel (GangDragonTop, which M2C_GANG_DRAGON_INFO opens) marks on its harm bar the harms that pay
        // gold (GangDragonHarm), which no shipped table held: the bar showed no gold marks and no next one
        [Fact]
        public void TopPanelMarksTheGoldHarms()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.GangDragonHarmList.Clear();
            DB.ParseAndInitCsvData("GangDragonHarm", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "GangDragonHarm.xml")));
            var model = PluginMM.gangdragon.model;
            long old_harm = model.harm;
            UnityEngine.GameObject go = null;
            try
            {
                model.harm = 0;
                GangDragonTop panel;
                go = PanelView.Show("gangdragontop.json", out panel);
                Assert.True(PanelView.Find(go, "coin_pos_list").GetComponent<UnityEngine.UI.List>().ItemCount > 0);
                Assert.True(PanelView.Find(go, "next_coin").activeSelf);
            }
            finally
            {
                PanelView.Hide(go);
                model.harm = old_harm;
            }
        }

        // The fight's end: the server's finish message opens the result panel (its view), which shows the gold won, the
        // reward multiple and no grow-up button when the dragon did not grow (table GangDragon: the level's harm to grow)
        [Fact]
        public void FinishShowsResultPanel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.GangDragonList.Clear();
            DB.ParseAndInitCsvData("GangDragon", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "GangDragon.xml")));
            var model = PluginMM.gangdragon.model;
            UnityEngine.GameObject go = null;
            try
            {
                var msg = new M2C_GANG_DRAGON_FINISH();
                msg.harm = 60000; msg.dragon_gold = 12; msg.level = 1; msg.left_harm = 60000; msg.is_up = false; msg.reward_radix = 2;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_GANG_DRAGON_FINISH,
                    Wire.EncodeDecode(M2C_GANG_DRAGON_FINISH.GetPBMsgInfo(), msg, (int)OpCodes_S2C.M2C_GANG_DRAGON_FINISH)));
                Assert.Equal(12, model.get_gold);
                GangDragonRes panel;
                go = PanelView.Show("gangdragonres.json", out panel);
                Assert.Equal("12", PanelView.Find(go, "value").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal(Lang.GetString("gangdragon.multi") + "2", PanelView.Find(go, "sbg").GetComponent<UnityEngine.UI.Text>().text);
                Assert.False(PanelView.Find(go, "up_button").activeSelf);
            }
            finally
            {
                PanelView.Hide(go);
                model.harm = 0;
            }
        }

        // the top panel's level reward button at the dragon's last level (table GangDragon) shows the reward panel empty,
        // with the tip that the top level is reached
        [Fact]
        public void LevelRewardAtTheLastLevelShowsTheTopLevelTip()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.GangDragonList.Clear();
            DB.ParseAndInitCsvData("GangDragon", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "GangDragon.xml")));
            var model = PluginMM.gangdragon.model;
            int old_level = model.dragon_level;
            var shown = new System.Collections.Generic.List<mygui2.MyPanel2>();
            global::Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            UnityEngine.GameObject go = null;
            try
            {
                model.dragon_level = DB.GangDragonList.Count;
                GangDragonTop panel;
                go = PanelView.Show("gangdragontop.json", out panel);
                mygui2.MyPanel2.OnStartShowEvent += on_show;
                PanelView.Click(go, "levelreward_btn");
                var reward = (CommonRewardPanel)shown.Find(p => p is CommonRewardPanel);
                Assert.Equal(Lang.GetString("T_TowerLevelReward_Max"), reward.tip);
                Assert.Empty(reward.Itemlist);
            }
            finally
            {
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                mygui2.UIManager.HidePanel("CommonRewardPanel");
                PanelView.Hide(go);
                model.dragon_level = old_level;
            }
        }
    }
}
