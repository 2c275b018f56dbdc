using System;
using System.Collections.Generic;
using PackShenYuWar;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Shengyu war: the server's top-5 score list and the own score reach ShengYuModel through the handlers it
    // registers in OnAppInit, as the socket hands them on; ShengYuControl marks the first three with the war's title.
    [Collection("UnityPlayerLoop")]
    public class ShengyuTests
    {
        static ShenYuWarRoleScore Score(string key, int rank, int aoi_id)
        {
            var s = new ShenYuWarRoleScore();
            s.unique_key = key;
            s.rank = rank;
            s.nick = "Bob" + rank;
            s.score = 1000 - rank * 100;
            s.aoi_id = aoi_id;
            return s;
        }

        [Fact]
        public void ScoreListReachesModelAndRanksTheFirstThree()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.sheng_yu.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.EventScoreListUpdate += on_update;
            try
            {
                var top5 = new PKM2C_SHENYUWAR_TOP5_SCORE();
                top5.top5score = new List<ShenYuWarRoleScore> { Score("k1", 1, 501), Score("k4", 4, 504) };
                PanelView.Dispatch(PKM2C_SHENYUWAR_TOP5_SCORE.GetPBMsgInfo(), top5, OpCodes_S2C.PKM2C_SHENYUWAR_TOP5_SCORE);
                var self = new PKM2C_SHENYUWAR_SELF_SCORE();
                self.rank = 4;
                self.score = 600;
                PanelView.Dispatch(PKM2C_SHENYUWAR_SELF_SCORE.GetPBMsgInfo(), self, OpCodes_S2C.PKM2C_SHENYUWAR_SELF_SCORE);

                Assert.Equal(1, updates);
                Assert.Equal(2, model.ScoreList.top5score.Count);
                Assert.Equal("Bob1", model.GetRankData(501).nick);
                Assert.Null(model.GetRankData(999));
                Assert.Equal(600, model.SelfScore.score);
            }
            finally
            {
                model.EventScoreListUpdate -= on_update;
                model.Clear();
            }
        }

        // The war's score panel (shengyuscorepanel.json) shows no row before the top five come (its list's item
        // prototype starts hidden, as a list's does), then a row per score.
        [Fact]
        public void ScorePanelShowsRowsOnlyForTheTopFive()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.sheng_yu.model;
            model.Clear();
            var go = PanelView.Show("shengyuscorepanel.json", new ShengyuScorePanel());
            try
            {
                var rows = PanelView.Find(go, "rank_list").transform;
                int shown = 0;
                for (int i = 0; i < rows.childCount; i++)
                    if (rows.GetChild(i).gameObject.activeSelf) shown++;
                Assert.Equal(0, shown);
                var info = new PKM2C_SHENYUWAR_BASE_INFO();
                info.unique_keys = new List<string>();
                info.left_bazhu_num = 2;
                info.next_bazhu_timestamp = 0;
                PanelView.Dispatch(PKM2C_SHENYUWAR_BASE_INFO.GetPBMsgInfo(), info, OpCodes_S2C.PKM2C_SHENYUWAR_BASE_INFO);
                var top5 = new PKM2C_SHENYUWAR_TOP5_SCORE();
                top5.top5score = new List<ShenYuWarRoleScore> { Score("k1", 1, 501) };
                PanelView.Dispatch(PKM2C_SHENYUWAR_TOP5_SCORE.GetPBMsgInfo(), top5, OpCodes_S2C.PKM2C_SHENYUWAR_TOP5_SCORE);
                Assert.Equal(1, rows.GetComponent<UnityEngine.UI.List>().ItemCount);
            }
            finally
            {
                PanelView.Hide(go);
                model.Clear();
            }
        }

        [Fact]
        public void LeavingTheWarClearsItsScores()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.sheng_yu.model;
            var top5 = new PKM2C_SHENYUWAR_TOP5_SCORE();
            top5.top5score = new List<ShenYuWarRoleScore> { Score("k1", 1, 501) };
            PanelView.Dispatch(PKM2C_SHENYUWAR_TOP5_SCORE.GetPBMsgInfo(), top5, OpCodes_S2C.PKM2C_SHENYUWAR_TOP5_SCORE);
            Assert.NotNull(model.GetRankData(501));

            PluginMM.sheng_yu.LeaveScene();

            Assert.Null(model.ScoreList);
            Assert.Null(model.GetRankData(501));
        }
            static ShenYuWarEndRankInfo EndRank(string nick, int rank, string gang)
        {
            var r = new ShenYuWarEndRankInfo();
            r.unique_key = nick;
            r.rank = rank;
            r.prof = 1;
            r.nick = nick;
            r.score = 1000 - rank * 100;
            r.gangname = gang;
            r.killedtotal = r.killcommon = r.killbazhu = r.killhuangguang = r.killfire = r.continuekill = 0;
            r.badge_id = r.viplv = 0;
            return r;
        }

        // The war's end ranks (PKM2C_SHENYUWAR_END_RANKS) open the result panel; built from its shipped view it lists
        // them by rank, a player without a gang as such; its help button opens the result help panel.
        [Fact]
        public void EndRanksOpenResultPanelSortedByRank()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.sheng_yu.model;
            var shown = new List<mygui2.MyPanel2>();
            Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            mygui2.MyPanel2.OnStartShowEvent += on_show;
            UnityEngine.GameObject go = null;
            try
            {
                var end = new PKM2C_SHENYUWAR_END_RANKS();
                end.ranks = new List<ShenYuWarEndRankInfo> { EndRank("Alice", 2, ""), EndRank("Bob", 1, "Alpha") };
                PanelView.Dispatch(PKM2C_SHENYUWAR_END_RANKS.GetPBMsgInfo(), end, OpCodes_S2C.PKM2C_SHENYUWAR_END_RANKS);
                Assert.Contains(shown, p => p is ShengyuResultPanel);

                ShengyuResultPanel panel;
                go = PanelView.Show("shengyuresultpanel.json", out panel);
                var list = PanelView.Find(go, "item_list").GetComponent<UnityEngine.UI.List>();
                Assert.Equal(2, list.ItemCount);
                Assert.Equal("Bob", list.GetItem(0).transform.Find("nick").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal("Alpha", list.GetItem(0).transform.Find("gangname").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal(Lang.GetString("shengyu_result_no_gang"), list.GetItem(1).transform.Find("gangname").GetComponent<UnityEngine.UI.Text>().text);
                PanelView.Click(go, "btn_help");
                Assert.Contains(shown, p => p is ShengyuResultHelpPanel);
            }
            finally
            {
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                PanelView.Hide(go);
                model.Clear();
            }
        }

        // the enter panel (ShengyuEnterPanel, opened by a daily task whose function is 208 once the PK server connects):
        // a class button asks for the war's time and the class's title, then asks to join the war's room
        [Fact]
        public void EnterPanelJoinsTheRoomOfTheRolesClass()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            if (PluginApp.network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            UnityEngine.Application.logMessageReceived += on_log;
            int now = TimeUtils.GetServerTimeSec();
            var time = new B2C_SHENYUWAR_TIME();
            time.prepare_time = now - 60;
            time.start_time = now - 30;
            time.finish_time = now + 7200;
            PanelView.Dispatch(B2C_SHENYUWAR_TIME.GetPBMsgInfo(), time, OpCodes_S2C.B2C_SHENYUWAR_TIME);
            var titles = new PackTitle.M2C_TITLE_GET_INFO();
            titles.active_num = 0;
            titles.list = new List<PackTitle.title_info>();
            ShengyuEnterPanel panel;
            var go = PanelView.Show("shengyuenterpanel.json", out panel);
            try
            {
                PanelView.Click(go, "sl_LightprintBtn"); // no war title: a tip, no request
                Assert.DoesNotContain(sent, x => x.Contains("C2B_CHARACTER_CREATE_PK_GAME"));
                var title = new PackTitle.title_info();
                title.id = 1604;
                title.expire = title.is_show = title.is_active = 0;
                titles.list.Add(title);
                PanelView.Dispatch(PackTitle.M2C_TITLE_GET_INFO.GetPBMsgInfo(), titles, OpCodes_S2C.M2C_TITLE_GET_INFO);
                PanelView.Click(go, "sl_IllusionistBtn"); // the other class's title
                Assert.DoesNotContain(sent, x => x.Contains("C2B_CHARACTER_CREATE_PK_GAME"));
                PanelView.Click(go, "sl_LightprintBtn");
                Assert.Contains(sent, x => x.Contains("C2B_CHARACTER_CREATE_PK_GAME"));
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(go);
                titles.list.Clear();
                PanelView.Dispatch(PackTitle.M2C_TITLE_GET_INFO.GetPBMsgInfo(), titles, OpCodes_S2C.M2C_TITLE_GET_INFO);
                PluginMM.sheng_yu.model.TimeInfo = null;
            }
        }

        // The toplist panel's shengyu page binds to its node; with no top three from the server it shows its empty state.
        [Fact]
        public void ToplistShengyuPageShowsItsEmptyStateWithoutTopThree()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            if (PluginApp.network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            PluginMM.sheng_yu.model.TopList = null;
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("toplistmainpanel.json", new ToplistMainPanel());
                Assert.True(PanelView.Find(go, "role_no").activeSelf);
                Assert.False(PanelView.Find(go, "Role_Live").activeSelf);
            }
            finally
            {
                PanelView.Hide(go);
            }
        }
    }
}
