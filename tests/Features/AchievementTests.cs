extern alias server;
using System;
using System.Collections.Generic;
using System.IO;
using PBBase;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // The achievement stamps: the server's B2C_ACHIEVESTAMP_INFO reaches AchieveModel through the game's codec and
    // OpcodeMap, and the model sorts the role's achievements by the AchieveStamp table's kinds.
    [Collection("UnityPlayerLoop")]
    public class AchievementTests
    {
        static PackAchieveStamp.one_achieve Achieve(int id, int lv, int score, bool got)
        {
            var a = new PackAchieveStamp.one_achieve();
            a.achieve_id = id;
            a.achieve_lv = lv;
            a.score = score;
            a.has_get_reward = got;
            return a;
        }

        [Fact]
        public void InfoFromServerFillsModelByTableKinds()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.ParseAndInitCsvData("AchieveStamp", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "AchieveStamp.xml")));
            var model = PluginMM.achieve.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.OnDataUpdate += on_update;
            try
            {
                var msg = new PackAchieveStamp.B2C_ACHIEVESTAMP_INFO();
                msg.achieves = new List<PackAchieveStamp.one_achieve> { Achieve(1001, 2, 25, false), Achieve(1002, 1, 1, false), Achieve(2001, 1, 3, true) };
                msg.achieve_value = 120;
                msg.rank = 1000000; // the server's "not ranked"
                object decoded = Wire.EncodeDecode(PackAchieveStamp.B2C_ACHIEVESTAMP_INFO.GetPBMsgInfo(), msg, (int)OpCodes_S2C.B2C_ACHIEVESTAMP_INFO);
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_ACHIEVESTAMP_INFO, decoded));

                Assert.Equal(1, updates);
                Assert.Equal(120, model.my_achieve_value);
                Assert.Equal(0, model.my_rank);
                Dictionary<int, AchieveTypeInfo> kinds = model.GetTypeDic();
                Assert.Equal(new[] { 1, 2 }, new List<int>(kinds.Keys).ToArray());
                List<AchieveItem> first = kinds[1].itemlist;
                Assert.Equal(2, first.Count);
                AchieveItem a1001 = first.Find(x => x.baseinfo.achieve_id == 1001);
                Assert.Equal(2, a1001.level);
                Assert.True(a1001.can_uplevel); // 25 of 20
                var reward = (System.Collections.ArrayList)a1001.baseinfo.rewards[0]; // as AchieveLogic lists it
                Assert.Equal(10, Convert.ToInt32(reward[1]));
                Assert.False(first.Find(x => x.baseinfo.achieve_id == 1002).can_uplevel); // 1 of 5
                Assert.False(kinds[2].itemlist[0].can_uplevel); // its reward is taken
            }
            finally
            {
                model.OnDataUpdate -= on_update;
            }
        }

        // the role panel's achievement page (AchieveLogic, node `achieve` of mainrolepanel.json) never took the model's
        // update: the server's info now draws its kinds and items (the page's group is hidden, so no run shows it)
        [Fact]
        public void AchievementPageRedrawsOnServerInfo()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.ParseAndInitCsvData("AchieveStamp", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "AchieveStamp.xml")));
            var model = PluginMM.achieve.model;
            model.my_achieve_list = null; // nothing heard yet: the page shows empty
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("mainrolepanel.json", new AchieveLogic());
                Assert.Null(PanelView.Find(go, "achieveitem_1001"));
                var msg = new PackAchieveStamp.B2C_ACHIEVESTAMP_INFO();
                msg.achieves = new List<PackAchieveStamp.one_achieve> { Achieve(1001, 2, 25, true) }; // reward taken: no reward icons
                msg.achieve_value = 120;
                msg.rank = 7;
                object decoded = Wire.EncodeDecode(PackAchieveStamp.B2C_ACHIEVESTAMP_INFO.GetPBMsgInfo(), msg, (int)OpCodes_S2C.B2C_ACHIEVESTAMP_INFO);
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_ACHIEVESTAMP_INFO, decoded));
                Assert.NotNull(PanelView.Find(go, "menutoggle_1"));
                Assert.NotNull(PanelView.Find(go, "achieveitem_1001"));
            }
            finally
            {
                PanelView.Hide(go);
            }
        }

        // a row whose reward is to take draws its reward items (the table's stand-in rows named no items: the first
        // row threw and the rows after it never drew), and its "get" asks for that row's achievement
        [Fact]
        public void ClaimableRowDrawsItsRewardsAndAsksForItsAchievement()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            GoddessPartyTests.LoadItems(repo);
            DB.ParseAndInitCsvData("AchieveStamp", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "AchieveStamp.xml")));
            var model = PluginMM.achieve.model;
            var sent = new List<string>();
            var unwatch = PanelView.WatchSends("C2B_ACHIEVESTAMP_GET_REWARD", sent);
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("mainrolepanel.json", new AchieveLogic());
                var msg = new PackAchieveStamp.B2C_ACHIEVESTAMP_INFO();
                msg.achieves = new List<PackAchieveStamp.one_achieve> { Achieve(1001, 2, 25, false), Achieve(1002, 1, 1, false) };
                msg.achieve_value = 120;
                msg.rank = 7;
                PanelView.Dispatch(PackAchieveStamp.B2C_ACHIEVESTAMP_INFO.GetPBMsgInfo(), msg, OpCodes_S2C.B2C_ACHIEVESTAMP_INFO);
                var row = PanelView.Find(go, "achieveitem_1001");
                Assert.Equal("25/20", PanelView.Find(row, "ProgressBack").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text);
                Assert.False(PanelView.Find(PanelView.Find(go, "achieveitem_1002"), "Btn_get").activeSelf); // short of its goal (1/5)
                PanelView.Click(row, "Btn_get");
                Assert.Single(sent);
                Assert.Contains("achieve_id = 1001", sent[0]);
            }
            finally
            {
                unwatch();
                PanelView.Hide(go);
                model.my_achieve_list = null;
                model.achieve_typeDic = null;
            }
        }

        // the server's info again while the page shows (the model makes its kinds anew): the shown kind's rows draw the
        // new progress, not the kind the page picked from the first info
        [Fact]
        public void ShownPageDrawsTheNextInfosProgress()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            GoddessPartyTests.LoadItems(repo);
            DB.ParseAndInitCsvData("AchieveStamp", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "AchieveStamp.xml")));
            var model = PluginMM.achieve.model;
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("mainrolepanel.json", new AchieveLogic());
                var msg = new PackAchieveStamp.B2C_ACHIEVESTAMP_INFO();
                msg.achieves = new List<PackAchieveStamp.one_achieve> { Achieve(1001, 1, 3, false), Achieve(2001, 1, 1, false) };
                msg.achieve_value = 120;
                msg.rank = 7;
                PanelView.Dispatch(PackAchieveStamp.B2C_ACHIEVESTAMP_INFO.GetPBMsgInfo(), msg, OpCodes_S2C.B2C_ACHIEVESTAMP_INFO);
                msg.achieves = new List<PackAchieveStamp.one_achieve> { Achieve(1001, 1, 8, false), Achieve(2001, 1, 1, false) };
                PanelView.Dispatch(PackAchieveStamp.B2C_ACHIEVESTAMP_INFO.GetPBMsgInfo(), msg, OpCodes_S2C.B2C_ACHIEVESTAMP_INFO);
                var row = PanelView.Find(go, "achieveitem_1001");
                Assert.Equal("8/10", PanelView.Find(row, "ProgressBack").transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(go);
                model.my_achieve_list = null;
                model.achieve_typeDic = null;
            }
        }

        // a restart (role or account switch) drops the role's achievements: the next role's page draws none of them
        // (the restart's cleared kinds were rebuilt from the previous role's list)
        [Fact]
        public void RestartDropsThePreviousRolesAchievements()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.ParseAndInitCsvData("AchieveStamp", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "AchieveStamp.xml")));
            var model = PluginMM.achieve.model;
            UnityEngine.GameObject go = null;
            try
            {
                var msg = new PackAchieveStamp.B2C_ACHIEVESTAMP_INFO();
                msg.achieves = new List<PackAchieveStamp.one_achieve> { Achieve(1001, 2, 25, true) };
                msg.achieve_value = 120;
                msg.rank = 7;
                object decoded = Wire.EncodeDecode(PackAchieveStamp.B2C_ACHIEVESTAMP_INFO.GetPBMsgInfo(), msg, (int)OpCodes_S2C.B2C_ACHIEVESTAMP_INFO);
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_ACHIEVESTAMP_INFO, decoded));
                model.OnRestart();
                go = PanelView.Show("mainrolepanel.json", new AchieveLogic());
                Assert.Null(PanelView.Find(go, "achieveitem_1001"));
            }
            finally
            {
                PanelView.Hide(go);
                model.my_achieve_list = null;
                model.achieve_typeDic = null;
            }
        }

        [Fact]
        public void StarsAndCardQualityFollowLevel()
        {
            Assert.Equal(0, AchieveModel.GetStarnum(1, false));
            Assert.Equal(3, AchieveModel.GetStarnum(4, false));
            Assert.Equal(2, AchieveModel.GetStarnum(9, false));
            Assert.Equal(3, AchieveModel.GetStarnum(9, true));
            Assert.Equal(1, AchieveModel.GetAchieveQulity(4));
            Assert.Equal(2, AchieveModel.GetAchieveQulity(5));
            Assert.Equal(3, AchieveModel.GetAchieveQulity(8));
        }

        // the achievement wall (the role panel's Btn_show_achieve) takes no close and its toplist and help keep it
        // open: MyPanel2's default btn_close now hides it
        [Fact]
        public void WallClosesByItsCloseButton()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.achieve.model;
            var achieves = model.my_achieve_list;
            model.my_achieve_list = new List<PackAchieveStamp.one_achieve>(); // the server's info: none yet
            var panel = new AchieveWallPanel();
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("achievewallpanel.json", panel);
                Assert.Same(panel, PanelView.ClickHides(go, "btn_close"));
            }
            finally
            {
                PanelView.Hide(go);
                model.my_achieve_list = achieves;
            }
        }
    }
}
