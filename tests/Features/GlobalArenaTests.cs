extern alias server;
using System.Collections.Generic;
using PackGlobalArena;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Global arena: the PK server's arena info and fight log reach globalArenaModel through the opcode map, as the game joins it.
    [Collection("UnityPlayerLoop")]
    public class GlobalArenaTests
    {
        static ArenaPKLog Log(string nick, int score, int is_win)
        {
            var l = new ArenaPKLog();
            l.nick = nick;
            l.score = score;
            l.is_win = is_win;
            l.created = 1700000000;
            return l;
        }

        [Fact]
        public void ServerInfoAndHistoryReachModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.globalarena.model;
            int info_updates = 0, history_updates = 0;
            global::Action on_info = () => info_updates++;
            global::Action on_history = () => history_updates++;
            model.OnArenaInfoUpdate += on_info;
            model.OnArenaHistoryGet += on_history;
            try
            {
                var info = new PKM2C_GLOBAL_ARENA_GET_INFO();
                info.score_radius = 0.5f;
                info.score_base = 30;
                info.total_honour = 120;
                PanelView.Dispatch(PKM2C_GLOBAL_ARENA_GET_INFO.GetPBMsgInfo(), info, OpCodes_S2C.PKM2C_GLOBAL_ARENA_GET_INFO);
                Assert.Equal(1, info_updates);
                Assert.Equal(30, model.score_base);
                Assert.Equal(0.5f, model.score_radius);
                Assert.Equal(120, model.total_honour);

                var history = new PKM2C_GLOBAL_ARENA_GET_HISTORY();
                history.arr_pk_log = new List<ArenaPKLog> { Log("Bob", 12, 1), Log("Eve", 0, 0) };
                PanelView.Dispatch(PKM2C_GLOBAL_ARENA_GET_HISTORY.GetPBMsgInfo(), history, OpCodes_S2C.PKM2C_GLOBAL_ARENA_GET_HISTORY);
                Assert.Equal(1, history_updates);
                Assert.Equal(2, model.history_list.Count);
                Assert.Equal("Bob", model.history_list[0].nick);
                Assert.Equal(12, model.history_list[0].score);
                Assert.Equal(0, model.history_list[1].is_win);
            }
            finally
            {
                model.OnArenaInfoUpdate -= on_info;
                model.OnArenaHistoryGet -= on_history;
            }
        }

        [Fact]
        public void PkStartForUnknownOpponentDoesNotStartFight()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var msg = new PKM2C_GLOBAL_ARENA_PK_START();
            msg.passive_arena_id = 99; // no opponent of that id came with the arena info
            PanelView.Dispatch(PKM2C_GLOBAL_ARENA_PK_START.GetPBMsgInfo(), msg, OpCodes_S2C.PKM2C_GLOBAL_ARENA_PK_START);
            Assert.False(PluginMM.globalarena.OnPressBack()); // not in a fight: back is not taken as leaving it
        }
            // The sign-up panel built from its shipped view: its reward button opens the reward panel of the global
        // arena's toplist (101).
        [Fact]
        public void SignPanelRewardButtonOpensTheArenaRewards()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var shown = new List<mygui2.MyPanel2>();
            global::Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            UnityEngine.GameObject go = null;
            try
            {
                globalarenasignPanel panel;
                go = PanelView.Show("globalarenasignpanel.json", out panel);
                mygui2.MyPanel2.OnStartShowEvent += on_show;
                PanelView.Click(go, "BTN_JIANGLI");
                var reward = Assert.Single(shown) as globalarenarewardPanel;
                Assert.NotNull(reward);
                Assert.Equal(101, reward.toplistid);
            }
            finally
            {
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                PanelView.Hide(go);
            }
        }

        static global_arena Arena(int id, int score)
        {
            var a = new global_arena();
            a.id = id;
            a.rank = id;
            a.score = score;
            a.ch_detail = new PackArena.ChArenaDetail();
            a.ch_detail.fight_capacity = 800;
            a.ch_detail.gcid = 0; // no role to stand in the room
            return a;
        }

        // The main panel (globalarenamainpanel.json) never took the model's info updates (its handler was not
        // subscribed): a refresh answer now redraws its opponents and own score. The opponents' and counters' fields only
        // hidden strings name, so the update is handed on decoded and the refresh counter (54) placed in the model.
        [Fact]
        public void MainPanelRedrawsOnTheRefreshAnswer()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var counter = new PackCounters.counter();
            counter.base_id = 54;
            counter.count = 1;
            counter.now_storeup_count = 5;
            PluginMM.counter.model.counters[54] = counter; // as the counter model keeps the server's counters
            var go = PanelView.Show("globalarenamainpanel.json", new globalarenamainPanel());
            try
            {
                var rows = PanelView.Find(go, "list").GetComponent<UnityEngine.UI.List>();
                Assert.Equal(0, rows.ItemCount);
                var foe = Arena(2, 90);
                foe.ch_detail.nick = "Bob";
                foe.ch_detail.level = 30;
                var update = new PKM2C_GLOBAL_ARENA_UPDATE();
                update.my_arena = Arena(1, 100);
                update.arenas = new List<global_arena> { foe };
                update.total_honour = 77;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.PKM2C_GLOBAL_ARENA_UPDATE, update));
                Assert.Equal(1, rows.ItemCount);
                Assert.Equal("Bob Lv30", rows.GetItem(0).transform.Find("before/name").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PluginMM.counter.model.counters.Remove(54);
                PluginMM.globalarena.model.my_arenainfo = null;
                PluginMM.globalarena.model.target_arenalist = null;
                PanelView.Hide(go);
            }
        }

        // The main panel's BTN_CHANGESHOP buys the zhushen token (21010098) at its mall price (ShopEquip 30004, stand-in):
        // too little gold shows the shop's tip, enough opens the number input (whose Button1 sends C2B_SHOP_BUY).
        [Fact]
        public void MainPanelBuysTheTokenOnlyWithTheGold()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(System.AppContext.BaseDirectory);
            GoddessPartyTests.LoadItems(repo);
            if (!DB.ShopEquipMap.HasKey(30004))
                DB.ParseAndInitCsvData("ShopEquip", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "ShopEquip.xml")));
            var shown = new List<mygui2.MyPanel2>();
            global::Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            var go = PanelView.Show("globalarenamainpanel.json", new globalarenamainPanel()); // (it makes the role when none)
            int gold = PluginMM.role.model.role.gold;
            mygui2.MyPanel2.OnStartShowEvent += on_show;
            try
            {
                PluginMM.role.model.role.gold = 10;
                PanelView.Click(go, "BTN_CHANGESHOP");
                Assert.Empty(shown);
                PluginMM.role.model.role.gold = 500;
                PanelView.Click(go, "BTN_CHANGESHOP");
                var input = Assert.Single(shown) as CommonNumberInputPanel;
                Assert.NotNull(input);
            }
            finally
            {
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                PluginMM.role.model.role.gold = gold;
                PanelView.Hide(go);
            }
        }

        // a won fight (PKM2C_GLOBAL_ARENA_PK_FINISH, is_win) shows the win panel with its win title; a kept score, the rank
        [Fact]
        public void WonFightShowsTheWinTitle()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            var opponents = (Dictionary<int, PackArena.ChArenaDetail>)typeof(globalArenaModel).GetField("m_ArenaAttribDict", flags).GetValue(PluginMM.globalarena.model);
            opponents[7] = new PackArena.ChArenaDetail { nick = "Bob", fight_capacity = 100 }; // as the arena info's opponents give (hidden fields)
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            var list = (List<mygui2.MyPanel2>)typeof(mygui2.MyPanel2).GetField("_show_panel_list", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            UnityEngine.GameObject go = null;
            BehaviorWinPanel win = null;
            try
            {
                var msg = new PKM2C_GLOBAL_ARENA_PK_FINISH();
                msg.passive_arena_id = 7;
                msg.is_win = true;
                msg.is_changed = false;
                msg.is_need_pk = true;
                msg.reward_equip_id = 0;
                msg.reward_equip_num = 0;
                msg.reward_honour = 5;
                msg.is_uprank = false;
                msg.score = 3;
                msg.is_score_change = false;
                msg.rank = 2;
                PanelView.Dispatch(PKM2C_GLOBAL_ARENA_PK_FINISH.GetPBMsgInfo(), msg, OpCodes_S2C.PKM2C_GLOBAL_ARENA_PK_FINISH);
                win = (BehaviorWinPanel)list.FindLast(x => x is BehaviorWinPanel); // the one this answer showed
                go = PanelView.Show("behaviorwinpanel.json", win);
                Assert.True(PanelView.Find(go, "title_win").activeSelf);
                Assert.False(PanelView.Find(go, "title_lose").activeSelf);
                Assert.Equal("当前您排名第2", PanelView.Find(go, "info").GetComponent<UnityEngine.UI.Text>().text); // the rank, not the score 3
            }
            finally
            {
                PanelView.Hide(go);
                list.Remove(win);
                opponents.Remove(7);
                PluginMM.role.model.role = role;
            }
        }

        // Cross-server PK: the server's join answer (M2C_PKSERVER_JOIN_IN) enters the PK game and logs the role in there
        // (one carrying `err` enters nothing);
        // the PK server's forced leave then logs out of the game and leaves the PK server.
        [Fact]
        public void PkServerJoinLogsInAndItsForcedLeaveLeaves()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var login_ch = PluginMM.plugin_loader.model.login_ch;
            if (login_ch == null)
                PluginMM.plugin_loader.model.login_ch = new entity.Character(); // as the login's role
            var state_field = typeof(GlobalPkControl).GetField("__state", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            var state = state_field.GetValue(PluginMM.globak_pk);
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            UnityEngine.Application.logMessageReceived += on_log;
            try
            {
                var refused = new System.Collections.Hashtable { { "err", 1 }, { "game_id", 16 }, { "room_id", 16 } };
                Assert.True(OpcodeMap.DispatchMessage((uint)OpCodes_S2C.M2C_PKSERVER_JOIN_IN, false, refused)); // `err`: not ok
                Assert.False(PluginMM.globak_pk.IsEntered);
                Assert.DoesNotContain(sent, x => x.Contains("C2B_CHARACTER_CHARACTER_LOGIN"));
                var join = new System.Collections.Hashtable { { "game_id", 16 }, { "room_id", 16 } };
                Assert.True(OpcodeMap.DispatchMessage((uint)OpCodes_S2C.M2C_PKSERVER_JOIN_IN, true, join));
                Assert.True(PluginMM.globak_pk.IsEntered);
                Assert.Contains(sent, x => x.Contains("C2B_CHARACTER_CHARACTER_LOGIN"));
                Assert.DoesNotContain(sent, x => x.Contains("C2M_SCENE_LEAVE_PK_SERVER"));

                PanelView.Dispatch(PackPKServer.PKM2C_NOTICE_LEAVE_PK_SERVER.GetPBMsgInfo(), new PackPKServer.PKM2C_NOTICE_LEAVE_PK_SERVER(), OpCodes_S2C.PKM2C_NOTICE_LEAVE_PK_SERVER);
                Assert.False(PluginMM.globak_pk.IsEntered);
                Assert.Contains(sent, x => x.Contains("C2PKB_SCENE_LOGOUT"));
                Assert.Contains(sent, x => x.Contains("C2M_SCENE_LEAVE_PK_SERVER"));
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PluginMM.plugin_loader.model.login_ch = login_ch;
                state_field.SetValue(PluginMM.globak_pk, state);
                PluginApp.network = network;
            }
        }
    }
}
