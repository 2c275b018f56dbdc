extern alias server;
using System;
using System.Collections.Generic;
using PackGangBattleNew;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Gang battle (GangBattleNew): the server's battle info and its vs lists reach GangBattleNewModel through the
    // handlers it registers in OnAppInit, as the game joins it.
    [Collection("UnityPlayerLoop")]
    public class GangBattleTests
    {
        internal static gang_battle_info Info(int baoming_num, int need_num, int score)
        {
            var info = new gang_battle_info();
            info.status = 1;
            info.baoming_num = baoming_num;
            info.need_num = need_num;
            info.score = score;
            info.is_pk = false;
            info.baoming_start = 1000;
            info.pipei_start = 2000;
            info.pipei_fin = 3000;
            info.prepare_time = 4000;
            info.end_time = 5000;
            var m = new toplist_gang_member();
            m.nick = "Bob";
            m.prof = 1;
            m.gender = 1;
            m.order_by = 1;
            m.head_id = 0;
            info.members = new List<toplist_gang_member> { m };
            info.game_rank = -1;
            info.pk_rank = 3;
            info.update_time = 900;
            info.is_baoming = false;
            return info;
        }

        [Fact]
        public void BattleInfoAnswerReachesModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.gangbattlenew.model;
            var old_info = model.battle_info;
            int updates = 0;
            Action on_update = () => updates++;
            model.OnBattleInfoUpdate += on_update;
            try
            {
                var msg = new B2C_NEW_GANG_BATTLE_INFO();
                msg.battle_info = Info(4, 10, 120);
                int opcode = (int)OpCodes_S2C.B2C_NEW_GANG_BATTLE_INFO;
                object decoded = Wire.EncodeDecode(B2C_NEW_GANG_BATTLE_INFO.GetPBMsgInfo(), msg, opcode);

                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, decoded));
                Assert.Equal(1, updates);
                Assert.Equal(4, model.battle_info.baoming_num);
                Assert.Equal(10, model.battle_info.need_num);
                Assert.Equal(120, model.battle_info.score);
                Assert.Equal(3, model.battle_info.pk_rank);
                Assert.Equal("Bob", model.battle_info.members[0].nick);
                // the battle's time windows stand only with the battle config (its field names only hidden strings hold)
                Assert.False(model.IsInBaoming());
            }
            finally
            {
                model.OnBattleInfoUpdate -= on_update;
                model.battle_info = old_info;
            }
        }

        static gang_battle_vs Vs(int date)
        {
            var vs = new gang_battle_vs();
            vs.status = 0;
            vs.date = date;
            return vs;
        }

        static B2C_NEW_GANG_BATTLE_VS_LIST_LOCAL VsPage(int page, int totle_page, params gang_battle_vs[] list)
        {
            var msg = new B2C_NEW_GANG_BATTLE_VS_LIST_LOCAL();
            msg.update_time = 77;
            msg.one_page_num = 2;
            msg.totle_page = totle_page;
            msg.page = page;
            msg.vs_list = new List<gang_battle_vs>(list);
            return msg;
        }

        [Fact]
        public void VsListNextPageGoesAfterThePagesHeldAndFirstPageStartsOver()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.gangbattlenew.model;
            var old_list = model.battle_game_vslist_info;
            model.battle_game_vslist_info = null;
            try
            {
                uint opcode = (uint)OpCodes_S2C.B2C_NEW_GANG_BATTLE_VS_LIST_LOCAL;
                Assert.True(OpcodeMap.DispatchProbuf(opcode, VsPage(1, 2, Vs(1), Vs(2))));
                Assert.True(OpcodeMap.DispatchProbuf(opcode, VsPage(2, 2, Vs(3))));
                Assert.Equal(new int?[] { 1, 2, 3 }, model.battle_game_vslist_info.vs_list.ConvertAll(v => v.date).ToArray());
                Assert.Equal(2, model.battle_game_vslist_info.page);

                // page 1 again replaces what the list held
                Assert.True(OpcodeMap.DispatchProbuf(opcode, VsPage(1, 1, Vs(9))));
                Assert.Equal(new int?[] { 9 }, model.battle_game_vslist_info.vs_list.ConvertAll(v => v.date).ToArray());
            }
            finally
            {
                model.battle_game_vslist_info = old_list;
            }
        }
            // the gang panel's battle page `btn_routine_log` opens the log panel (gangbattlenewlogpanel.json): it asks for
        // the history and lists the answer, a date row, then a row for each gang with its score and change
        // the battle page's `btn_reward_now` opens GangBattleNewRewardPanel (gangbattlenewrewardpanel.json): it asks for the
        // reward config and its pages list the answer's rank rewards, each with its items (this game's, the season's)
        [Fact]
        public void RewardPanelListsTheRewardConfigWhenItArrives()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            GoddessPartyTests.LoadItems(server::GameServer.HttpServer.FindRepoRoot(System.AppContext.BaseDirectory));
            var model = PluginMM.gangbattlenew.model;
            var old_conf = model.battle_reward_config;
            if (PluginApp.network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            UnityEngine.GameObject go = null;
            try
            {
                GangBattleNewRewardPanel panel;
                go = PanelView.Show("gangbattlenewrewardpanel.json", out panel);
                var item = new equip_reward();
                item.equip_id = 21010101;
                item.equip_num = 2;
                var rank = new rank_reward_conf();
                rank.rank_b = 1;
                rank.rank_e = 3;
                rank.equips = new List<equip_reward> { item };
                var msg = new B2C_NEW_GANG_BATTLE_REWARD_CONF();
                msg.ver = 1;
                msg.gang_rank_rewards = new List<rank_reward_conf> { rank };
                msg.ch_rank_rewards = new List<rank_reward_conf> { rank };
                msg.saiji_pk_rank_reward = new List<rank_reward_conf>();
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_NEW_GANG_BATTLE_REWARD_CONF, msg));

                Func<string, UnityEngine.UI.List> frame = n => PanelView.Find(PanelView.Find(go, n), "Frame").GetComponent<UnityEngine.UI.List>();
                var list = frame("nowgame_reward_logic"); // this game's: the gang's and the members' ranks
                Assert.Equal(2, list.ItemCount);
                Assert.Equal(1, list.GetItem(0).transform.Find("ItemList").GetComponent<UnityEngine.UI.List>().ItemCount);
                Assert.Equal(0, frame("jie_reward_logic").ItemCount); // the season's: its pk ranks (none here)
            }
            finally
            {
                PanelView.Hide(go);
                model.battle_reward_config = old_conf;
            }
        }

        // the main UI's shenjian bar (gang battle scene, sort 19) names the flag's holder from M2C_NEW_GANG_BATTLE_SHENJIAN
        [Fact]
        public void ShenjianBarShowsTheFlagHolder()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.gangbattlenew.model;
            long old_create = model.next_sj_create_time, old_gone = model.next_sj_dispeare_time;
            string old_nick = model.sj_player_nick;
            UnityEngine.GameObject go = null;
            try
            {
                var msg = new M2C_NEW_GANG_BATTLE_SHENJIAN();
                msg.next_sj_create_time = 2000;
                msg.next_sj_dispeare_time = 1000;
                msg.sj_player_nick = "Bob";
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_NEW_GANG_BATTLE_SHENJIAN, msg));
                go = PanelView.Show("guildbattle_shenjian_bar_root.json", new GangBattleShenjianLogic());
                Assert.Equal("Bob", PanelView.Find(go, "nametext").GetComponent<UnityEngine.UI.Text>().text);
                // the flag changes hands while the bar shows: it redraws on the message
                msg.sj_player_nick = "Carol";
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_NEW_GANG_BATTLE_SHENJIAN, msg));
                Assert.Equal("Carol", PanelView.Find(go, "nametext").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(go);
                model.next_sj_create_time = old_create;
                model.next_sj_dispeare_time = old_gone;
                model.sj_player_nick = old_nick;
            }
        }

        [Fact]
        public void LogPanelAsksForTheHistoryAndListsTheAnswer()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.gangbattlenew.model;
            var old_log = model.battle_vs_log_info;
            if (PluginApp.network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            UnityEngine.Application.logMessageReceived += on_log;
            UnityEngine.GameObject go = null;
            try
            {
                GangBattleNewLogPanel panel;
                go = PanelView.Show("gangbattlenewlogpanel.json", out panel);
                Assert.Contains(sent, x => x.Contains("C2B_NEW_GANG_BATTLE_VS_HISTORY"));

                var gang = new gang_info_2_vslist();
                gang.gang_title = "Alpha";
                gang.score = 100;
                gang.new_score = 130;
                gang.rank = 1;
                var vs = Vs(20180305);
                vs.num = 2;
                vs.gang_info_1 = gang;
                var msg = new B2C_NEW_GANG_BATTLE_VS_HISTORY();
                msg.vs_list = new List<gang_battle_vs> { vs };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_NEW_GANG_BATTLE_VS_HISTORY, msg));

                var list = PanelView.Find(go, "list").GetComponent<UnityEngine.UI.List>();
                Assert.Equal(2, list.ItemCount);
                Func<string, string> text = n => list.GetItem(1).transform.Find(n).GetComponent<UnityEngine.UI.Text>().text;
                Assert.Equal("Alpha", text("group_lab"));
                Assert.Equal("130", text("score_lab"));
                Assert.Equal("30", text("score_change_lab"));
                Assert.False(list.GetItem(0).transform.Find("group_lab").gameObject.activeSelf);
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(go);
                model.battle_vs_log_info = old_log;
            }
        }
            // in the battle, the role's score (M2C_NEW_GANG_BATTLE_CH_INFO) and the camps (M2C_NEW_GANG_BATTLE_VS_INFO, once
        // started) show GangFinalScorePanel (gangfinalscorepanel.json): the camps, the role's own with its share
        [Fact]
        public void BattleStartShowsTheScorePanelWithTheCampsAndTheRoleOwnShare()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.gangbattlenew.model;
            var shown = new List<mygui2.MyPanel2>();
            Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            mygui2.MyPanel2.OnStartShowEvent += on_show;
            UnityEngine.GameObject go = null;
            try
            {
                var me = new M2C_NEW_GANG_BATTLE_CH_INFO();
                me.camp = 2;
                me.total_score = 30;
                me.stream_score = 12;
                me.rank = 4;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_NEW_GANG_BATTLE_CH_INFO, me));
                Func<int, string, int, camp_info> camp = (c, title, score) =>
                {
                    var ci = new camp_info();
                    ci.camp = c;
                    ci.gang_id = c;
                    ci.gang_title = title;
                    ci.area_id = 1;
                    ci.bind_score = 0;
                    ci.total_score = score;
                    return ci;
                };
                var vs = new M2C_NEW_GANG_BATTLE_VS_INFO();
                vs.prepare_time = 0;
                vs.start_time = 0;
                vs.end_time = 4000000000;
                vs.camp_infos = new List<camp_info> { camp(1, "Alpha", 100), camp(2, "Beta", 300) };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_NEW_GANG_BATTLE_VS_INFO, vs));
                Assert.Contains(shown, p => p is GangFinalScorePanel);

                GangFinalScorePanel panel;
                go = PanelView.Show("gangfinalscorepanel.json", out panel);
                var list = PanelView.Find(go, "Mid").transform.Find("item_list").GetComponent<UnityEngine.UI.List>();
                Assert.Equal(2, list.ItemCount);
                Assert.Equal("Alpha", list.GetItem(0).transform.Find("label_camp_title").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal("camp_section_mine", list.GetItem(1).name);
                Assert.Equal("300\n 75%", list.GetItem(1).transform.Find("total_score").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                PanelView.Hide(go);
                model.my_gameinfo = null;
                model.camplist = null;
            }
        }

        // the role's score update (M2C_NEW_GANG_BATTLE_CH_INFO) redraws the shown score panel: here the role's camp moves
        [Fact]
        public void RoleScoreUpdateRedrawsTheShownScorePanel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.gangbattlenew.model;
            UnityEngine.GameObject go = null;
            try
            {
                var me = new M2C_NEW_GANG_BATTLE_CH_INFO { camp = 2, total_score = 30, stream_score = 12, rank = 4 };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_NEW_GANG_BATTLE_CH_INFO, me));
                model.camplist = new List<camp_info> { new camp_info { camp = 1, gang_title = "Alpha", total_score = 100 }, new camp_info { camp = 2, gang_title = "Beta", total_score = 300 } };
                GangFinalScorePanel panel;
                go = PanelView.Show("gangfinalscorepanel.json", out panel);
                var list = PanelView.Find(go, "Mid").transform.Find("item_list").GetComponent<UnityEngine.UI.List>();
                Assert.Equal("camp_section_mine", list.GetItem(1).name);

                me.camp = 1; // the same total: no score added, no fly effect
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_NEW_GANG_BATTLE_CH_INFO, me));
                Assert.Equal("camp_section_mine", list.GetItem(0).name);
                Assert.Equal("camp_section", list.GetItem(1).name);
            }
            finally
            {
                PanelView.Hide(go);
                model.my_gameinfo = null;
                model.camplist = null;
            }
        }

        // the battle's score update (M2C_NEW_GANG_BATTLE_UPDATE) redraws the shown score panel (its handler was never
        // subscribed): the camps' new totals and the players' rank list
        [Fact]
        public void BattleUpdateRedrawsTheScorePanelsCampsAndRanks()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.gangbattlenew.model;
            UnityEngine.GameObject go = null;
            try
            {
                var me = new M2C_NEW_GANG_BATTLE_CH_INFO { camp = 2, total_score = 30, stream_score = 12, rank = 4 };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_NEW_GANG_BATTLE_CH_INFO, me));
                model.camplist = new List<camp_info> { new camp_info { camp = 1, gang_title = "Alpha", total_score = 100 }, new camp_info { camp = 2, gang_title = "Beta", total_score = 300 } };
                GangFinalScorePanel panel;
                go = PanelView.Show("gangfinalscorepanel.json", out panel);
                var ranks = PanelView.Find(go, "Left").transform.Find("item_list").GetComponent<UnityEngine.UI.List>();
                Assert.Equal(0, ranks.ItemCount);

                var up = new M2C_NEW_GANG_BATTLE_UPDATE();
                up.score_ranks = new List<ch_rank> { new ch_rank { gcid = 9, nick = "Bob", rank = 1, total_score = 80, stream_score = 50 } };
                up.camp_infos = new List<camp_info_base> { new camp_info_base { camp = 1, bind_score = 0, total_score = 500 } };
                int opcode = (int)OpCodes_S2C.M2C_NEW_GANG_BATTLE_UPDATE;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_NEW_GANG_BATTLE_UPDATE.GetPBMsgInfo(), up, opcode)));
                Assert.Equal("Bob", ranks.GetItem(0).transform.Find("player_name").GetComponent<UnityEngine.UI.Text>().text);
                var camps = PanelView.Find(go, "Mid").transform.Find("item_list").GetComponent<UnityEngine.UI.List>();
                Assert.Equal("500", camps.GetItem(0).transform.Find("total_score").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal("300\n 37%", camps.GetItem(1).transform.Find("total_score").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(go);
                model.my_gameinfo = null;
                model.camplist = null;
                model.ranklist = null;
            }
        }

        // The vs panel's PK page asks for its page of the list and redraws on the answer (its handler was never
        // subscribed): a first page of two ends in the "more" row.
        [Fact]
        public void PkVsListAnswerRedrawsTheVsPanelsPage()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.gangbattlenew.model;
            var old_list = model.battle_pk_vslist_info;
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            UnityEngine.GameObject go = null;
            try
            {
                model.battle_pk_vslist_info = null;
                go = PanelView.Show("gangbattlenewvspanel.json", new GangBattleNewVSPanel());
                var list = PanelView.Find(go, "pk_vs_logic").transform.Find("Rank_List").GetComponent<UnityEngine.UI.List>();
                Assert.Equal(0, list.ItemCount);
                var msg = new B2C_NEW_GANG_BATTLE_VS_LIST_PK();
                msg.update_time = 1;
                msg.page = 1;
                msg.one_page_num = 20;
                msg.totle_page = 2;
                msg.vs_list = new List<gang_battle_vs>();
                int opcode = (int)OpCodes_S2C.B2C_NEW_GANG_BATTLE_VS_LIST_PK;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(B2C_NEW_GANG_BATTLE_VS_LIST_PK.GetPBMsgInfo(), msg, opcode)));
                Assert.Equal(1, list.ItemCount);
                Assert.True(list.GetItem(0).transform.Find("Now_No_Gang_Tips").gameObject.activeSelf);
            }
            finally
            {
                PanelView.Hide(go);
                PluginApp.network = network;
                model.battle_pk_vslist_info = old_list;
            }
        }

        // The vs panel's local page (game_vs_logic) asks for the local list and draws it: a first page of two ends in the
        // "more" row (both pages asked for and drew the PK list: the local page's is_benfu was never set)
        [Fact]
        public void VsPanelLocalPageAsksForAndDrawsTheLocalList()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.gangbattlenew.model;
            var old_list = model.battle_game_vslist_info;
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            UnityEngine.Application.logMessageReceived += on_log;
            UnityEngine.GameObject go = null;
            try
            {
                model.battle_game_vslist_info = null;
                go = PanelView.Show("gangbattlenewvspanel.json", new GangBattleNewVSPanel());
                Assert.Contains(sent, x => x.Contains("C2B_NEW_GANG_BATTLE_VS_LIST_LOCAL"));
                var list = PanelView.Find(go, "game_vs_logic").transform.Find("Rank_List").GetComponent<UnityEngine.UI.List>();
                int opcode = (int)OpCodes_S2C.B2C_NEW_GANG_BATTLE_VS_LIST_LOCAL;
                var msg = VsPage(1, 2);
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(B2C_NEW_GANG_BATTLE_VS_LIST_LOCAL.GetPBMsgInfo(), msg, opcode)));
                Assert.Equal(1, list.ItemCount);
                Assert.True(list.GetItem(0).transform.Find("Now_No_Gang_Tips").gameObject.activeSelf);
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(go);
                PluginApp.network = network;
                model.battle_game_vslist_info = old_list;
            }
        }

        // The gang panel asks for C2B_NEW_GANG_BATTLE_INFO as it shows; its battle page shows nothing while the model has
        // no battle info, and its UpdateUI never heard OnBattleInfoUpdate: the page stayed empty until reopened. The
        // battle config's fields only hidden strings name: set on the model.
        [Fact]
        public void BattlePageRedrawsOnTheBattleInfoAnswer()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.gangbattlenew.model;
            var old_info = model.battle_info;
            var old_conf = model.battle_config;
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            List<entity.ShopEquip> saved;
            bool had = DB.ShopEquipDic.TryGetValue(1, out saved);
            DB.ShopEquipDic[1] = new List<entity.ShopEquip>(); // the panel's shop page (shop 1)
            model.battle_info = null;
            model.battle_config = new B2C_NEW_GANG_BATTLE_CONFIG { fun_open_time = 0, pk_open_time = 0, pk_need_socre = 500, pk_show_time = 0 };
            UnityEngine.GameObject go = null;
            try
            {
                GangPanel panel;
                go = PanelView.Show("gangpanel.json", out panel);
                var rank_info = PanelView.Find(PanelView.Find(go, "m_battle"), "top_battle_info");
                Assert.False(rank_info.activeSelf);
                var msg = new B2C_NEW_GANG_BATTLE_INFO();
                msg.battle_info = Info(4, 10, 120);
                int opcode = (int)OpCodes_S2C.B2C_NEW_GANG_BATTLE_INFO;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(B2C_NEW_GANG_BATTLE_INFO.GetPBMsgInfo(), msg, opcode)));
                Assert.True(rank_info.activeSelf);
                Assert.EndsWith(":120", rank_info.transform.Find("vourch_grade/Text").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(go);
                model.battle_info = old_info;
                model.battle_config = old_conf;
                PluginApp.network = network;
                if (had) DB.ShopEquipDic[1] = saved; else DB.ShopEquipDic.Remove(1);
            }
        }

        // the battle page's sign-up/enter button (btn_pk_area) after the battle's sign-up and fight windows (server times
        // in the battle info) asks for nothing and opens nothing
        [Fact]
        public void SignUpButtonOutsideTheBattleWindowsSendsNothing()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.gangbattlenew.model;
            var old_info = model.battle_info;
            var old_conf = model.battle_config;
            List<entity.ShopEquip> saved;
            bool had = DB.ShopEquipDic.TryGetValue(1, out saved);
            DB.ShopEquipDic[1] = new List<entity.ShopEquip>(); // the panel's shop page (shop 1)
            model.battle_config = new B2C_NEW_GANG_BATTLE_CONFIG { fun_open_time = 0, pk_open_time = 0, pk_need_socre = 500, pk_show_time = 0 };
            model.battle_info = Info(4, 10, 120); // windows 1000..5000, long past
            var sent = new List<string>();
            var unwatch = PanelView.WatchSends("C2B_NEW_GANG_BATTLE_", sent);
            var shown = new List<mygui2.MyPanel2>();
            global::Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("gangpanel.json", new GangPanel());
                sent.Clear();
                mygui2.MyPanel2.OnStartShowEvent += on_show;
                PanelView.Click(PanelView.Find(go, "m_battle"), "btn_pk_area");
                Assert.False(model.IsInBaoming());
                Assert.False(model.IsInFighting());
                Assert.Empty(sent);
                Assert.Empty(shown);
            }
            finally
            {
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                unwatch();
                PanelView.Hide(go);
                model.battle_info = old_info;
                model.battle_config = old_conf;
                if (had) DB.ShopEquipDic[1] = saved; else DB.ShopEquipDic.Remove(1);
            }
        }
    }
}
