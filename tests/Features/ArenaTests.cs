extern alias server;
using System.Collections.Generic;
using PackArena;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Arena: the server's rank and the opponents' ranks reach ArenaModel through the opcode map, as the game joins it.
    [Collection("UnityPlayerLoop")]
    public class ArenaTests
    {
        static ArenaChRank Rank(int cid, string nick, int rank)
        {
            var r = new ArenaChRank();
            r.cid = cid;
            r.nick = nick;
            r.rank = rank;
            r.old_rank = rank;
            r.level = 30;
            r.prof = 1;
            r.fight_capacity = 1000 * rank;
            return r;
        }

        [Fact]
        public void ServerRankAndOpponentsReachModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            PluginMM.role.model.role.id = 4242;
            var model = PluginMM.arena.model;
            int rank_updates = 0, other_updates = 0;
            global::Action on_rank = () => rank_updates++;
            global::Action on_other = () => other_updates++;
            model.EventRankUpdate += on_rank;
            model.EventOtherArenaUpdate += on_other;
            try
            {
                var info = new M2C_ARENA_INFO_GET();
                info.rank = 12;
                info.old_rank = 9;
                info.reward_exp = 3000;
                PanelView.Dispatch(M2C_ARENA_INFO_GET.GetPBMsgInfo(), info, OpCodes_S2C.M2C_ARENA_INFO_GET);
                Assert.Equal(1, rank_updates);
                Assert.Equal(12, model.rank);
                Assert.Equal(12, model.GetArenaRank(4242)); // the role's own rank is cached under its id
                Assert.Equal(3000, model.rank_reward_exp);
                Assert.True(model.RankDescMark);            // fell from 9 to 12: the honour list's red dot

                var ranks = new M2C_ARENA_EN_VIEW_RANKS_GET();
                ranks.arr_arena_rank = new List<ArenaChRank> { Rank(101, "Bob", 10), Rank(102, "Eve", 11), Rank(4242, "Me", 12) };
                PanelView.Dispatch(M2C_ARENA_EN_VIEW_RANKS_GET.GetPBMsgInfo(), ranks, OpCodes_S2C.M2C_ARENA_EN_VIEW_RANKS_GET);
                Assert.Equal(1, other_updates);
                Assert.Equal(3, model.OtherAneraRanks.Count);
                Assert.Equal("Eve", model.GetRobNick(102));
                Assert.Equal("", model.GetRobNick(999));
            }
            finally
            {
                model.EventRankUpdate -= on_rank;
                model.EventOtherArenaUpdate -= on_other;
                model.SetRankDesc(false);
                PluginMM.role.model.role = role;
            }
        }

        [Fact]
        public void PkStartForOpponentWithoutDetailDoesNotStartFight()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.arena.model;
            int starts = 0;
            global::Action<ChArenaDetail, int> on_start = (d, r) => starts++;
            model.EventStartPK += on_start;
            try
            {
                model.ArenaAttribDict.Remove(555);
                var msg = new M2C_ARENA_PK_START();
                msg.is_need_pk = true;
                msg.passive_pk_cid = 555;
                msg.passive_pk_rank = 3;
                PanelView.Dispatch(M2C_ARENA_PK_START.GetPBMsgInfo(), msg, OpCodes_S2C.M2C_ARENA_PK_START);
                Assert.Equal(0, starts); // the opponent's fight data never came: a tip, no fight
            }
            finally
            {
                model.EventStartPK -= on_start;
            }
        }

        // a scene with the auto-play button (the arena's main UI) shows it on the right bar, named by the auto-play state
        [Fact]
        public void RightBarShowsTheAutoPlayButtonWithItsName()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var bar = new mainui.ButtonBar_RightSide();
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("right_side_bar_root.json", bar);
                bar.SetButtonMode(MainButtonMode.AutoPlay);
                var btn = PanelView.Find(go, "btn_autoplay");
                Assert.True(btn.activeSelf);
                Assert.Equal(Lang.GetString(PluginMM.autoPlay.IsScenePlay ? Lang.Str_AutoPlay2 : Lang.Str_AutoPlay1), btn.GetComponentInChildren<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(go);
            }
        }

        static void Unguard()
        {
            var last = (Dictionary<object, int>)typeof(TimeUtils).GetField("_freq_last_times", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            last[ArenaConst.ARENA_PK_FREQ_KEY] = last[ArenaConst.ARENA_PK_TOP_FIVE_FREQ_KEY] = -100000;
        }

        // the arena main panel (arenamainpanel.json) lists the opponents; challenging the own row sends nothing (a tip),
        // another with endurance 2 or more sends C2M_ARENA_PK_START; the top-five challenge below its VIP level (VipBase
        // func 12) only tips, at it (is_open) asks the energy confirm
        [Fact]
        public void MainPanelChallengesOnlyAnotherRow()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            MatchEggTests.LoadVipTable();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            PluginMM.role.model.role.id = 4242;
            PluginMM.role.model.role.endurance = 5;
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            var shown = new List<mygui2.MyPanel2>();
            Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            UnityEngine.GameObject go = null;
            try
            {
                var info = new M2C_ARENA_INFO_GET();
                info.rank = 12;
                info.old_rank = 12;
                info.reward_exp = 3000;
                PanelView.Dispatch(M2C_ARENA_INFO_GET.GetPBMsgInfo(), info, OpCodes_S2C.M2C_ARENA_INFO_GET);
                var ranks = new M2C_ARENA_EN_VIEW_RANKS_GET();
                ranks.arr_arena_rank = new List<ArenaChRank> { Rank(101, "Bob", 10), Rank(4242, "Me", 12) };
                PanelView.Dispatch(M2C_ARENA_EN_VIEW_RANKS_GET.GetPBMsgInfo(), ranks, OpCodes_S2C.M2C_ARENA_EN_VIEW_RANKS_GET);
                ArenaMainPanel panel;
                go = PanelView.Show("arenamainpanel.json", out panel);
                Assert.Equal("Bob 30", PanelView.Find(PanelView.Find(go, "arena_item_1"), "ARENA_MAIN_PANEL_NICKNAME_LEVEL").GetComponent<UnityEngine.UI.Text>().text);
                UnityEngine.Application.logMessageReceived += on_log;
                var ped = new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current);
                ped.button = UnityEngine.EventSystems.PointerEventData.InputButton.Left;
                PanelView.Find(go, "arena_item_1").SetActive(true); // as the panel's show effect brings them in over frames
                PanelView.Find(go, "arena_item_2").SetActive(true);
                PanelView.Find(go, "arena_item_2").GetComponent<UnityEngine.UI.Toggle>().OnPointerClick(ped);
                Unguard();
                PanelView.Click(go, "ARENA_MAIN_PANEL_BATTLE_BTN");
                Assert.DoesNotContain(sent, x => x.Contains("C2M_ARENA_PK_START"));
                PanelView.Find(go, "arena_item_1").GetComponent<UnityEngine.UI.Toggle>().OnPointerClick(ped);
                Unguard(); // the challenge's one-second guard
                PanelView.Click(go, "ARENA_MAIN_PANEL_BATTLE_BTN");
                Assert.Single(sent, x => x.Contains("C2M_ARENA_PK_START"));
                PanelView.Click(go, "ARENA_MAIN_PANEL_TOP_FIVE_BTN");
                ranks.arr_arena_rank.Insert(0, Rank(100, "Ann", 1)); // the top five come: the selected first row, far above
                PanelView.Dispatch(M2C_ARENA_EN_VIEW_RANKS_GET.GetPBMsgInfo(), ranks, OpCodes_S2C.M2C_ARENA_EN_VIEW_RANKS_GET);
                Assert.True(PanelView.Find(go, "ARENA_MAIN_PANEL_BATTLE_TOP_FIVE_BTN").activeSelf);
                PanelView.Click(go, "ARENA_MAIN_PANEL_BATTLE_TOP_FIVE_BTN"); // VIP 0: func 12 not open, a tip
                Assert.Single(sent, x => x.Contains("C2M_ARENA_PK_START"));
                PluginMM.role.model.role.vip = 1; // VipBase is_open: func 12 opens at VIP 1, the energy confirm
                Unguard();
                mygui2.MyPanel2.OnStartShowEvent += on_show;
                PanelView.Click(go, "ARENA_MAIN_PANEL_BATTLE_TOP_FIVE_BTN");
                Assert.Contains(shown, x => x is CommonMessagePanel);
            }
            finally
            {
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(go);
                PluginMM.role.model.role = role;
                PluginApp.network = network;
            }
        }

        // the top-five view's battle button follows the selected row as a tap on a row does: rank 7 challenges rank 4
        // (less than five above) plainly; opening the view showed the paid top-five challenge whatever row was selected
        [Fact]
        public void TopFiveViewOffersThePlainChallengeToANearRow()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            PluginMM.role.model.role.id = 4242;
            UnityEngine.GameObject go = null;
            try
            {
                var info = new M2C_ARENA_INFO_GET();
                info.rank = 7;
                info.old_rank = 7;
                info.reward_exp = 3000;
                PanelView.Dispatch(M2C_ARENA_INFO_GET.GetPBMsgInfo(), info, OpCodes_S2C.M2C_ARENA_INFO_GET);
                var ranks = new M2C_ARENA_EN_VIEW_RANKS_GET();
                ranks.arr_arena_rank = new List<ArenaChRank> { Rank(101, "A", 1), Rank(102, "B", 2), Rank(103, "C", 3), Rank(104, "D", 4), Rank(105, "E", 5), Rank(106, "F", 6), Rank(4242, "Me", 7) };
                PanelView.Dispatch(M2C_ARENA_EN_VIEW_RANKS_GET.GetPBMsgInfo(), ranks, OpCodes_S2C.M2C_ARENA_EN_VIEW_RANKS_GET);
                ArenaMainPanel panel;
                go = PanelView.Show("arenamainpanel.json", out panel);
                PanelView.Click(go, "ARENA_MAIN_PANEL_TOP_FIVE_BTN"); // ranks 1-5, the fourth row (D, rank 4) still selected
                Assert.True(PanelView.Find(go, "ARENA_MAIN_PANEL_BATTLE_BTN").activeSelf);
                Assert.False(PanelView.Find(go, "ARENA_MAIN_PANEL_BATTLE_TOP_FIVE_BTN").activeSelf);
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.role.model.role = role;
                PluginApp.network = network;
            }
        }

        // the server's won arena fight (300 silver, 40 exp, the given item) as NetworkControl dispatches it: its win panel
        static BehaviorWinPanel DispatchWonFight(List<mygui2.MyPanel2> list, int equip_id, int equip_num)
        {
            var msg = new M2C_ARENA_PK_FINISH();
            msg.is_win = true;
            msg.is_uprank = false;
            msg.is_need_pk = true;
            msg.passive_pk_cid = 101;
            msg.passive_pk_nick = "Bob";
            msg.reward_silver = 300;
            msg.reward_exp = 40;
            msg.reward_equip_id = equip_id;
            msg.reward_equip_num = equip_num;
            PanelView.Dispatch(M2C_ARENA_PK_FINISH.GetPBMsgInfo(), msg, OpCodes_S2C.M2C_ARENA_PK_FINISH);
            return (BehaviorWinPanel)list.FindLast(x => x is BehaviorWinPanel);
        }

        // a won fight (M2C_ARENA_PK_FINISH, is_win) shows the win panel: its texts are the language table's "#{N}" ids
        // (stand-in rows in the server's base_lang, which the table reader once took for comments, so string.Format threw
        // on the bare key) and its win title (the won branch never set is_win)
        [Fact]
        public void WonFightShowsTheWinPanelTexts()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(System.AppContext.BaseDirectory);
            Lang.LoadString(System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "stubs", "GameServer", "data", "base_lang.txt")));
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            var list = (List<mygui2.MyPanel2>)typeof(mygui2.MyPanel2).GetField("_show_panel_list", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            UnityEngine.GameObject go = null;
            BehaviorWinPanel win = null;
            try
            {
                win = DispatchWonFight(list, 0, 0);
                go = PanelView.Show("behaviorwinpanel.json", win);
                Assert.Equal(Lang.GetString("#{638420}", 300), PanelView.Find(go, "text1").GetComponent<UnityEngine.UI.Text>().text);
                Assert.NotEqual("#{638420}", Lang.GetString("#{638420}"));
                Assert.True(PanelView.Find(go, "title_win").activeSelf);
            }
            finally
            {
                PanelView.Hide(go);
                list.Remove(win);
                PluginMM.role.model.role = role;
            }
        }

        // a won fight with an item (M2C_ARENA_PK_FINISH reward_equip_id) shows the win panel's three cards: the tapped one
        // turns to the item, the others to the arena's random packs (group 2: SceneBase 50001's rand_reward_pack_ids),
        // and the ok button shows; scene 50001 named no packs, so the tap threw and the panel could not be left
        [Fact]
        public void WonFightCardTurnsOverAndShowsOk()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(System.AppContext.BaseDirectory);
            Lang.LoadString(System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "stubs", "GameServer", "data", "base_lang.txt")));
            GoddessPartyTests.LoadItems(repo);
            DB.ParseAndInitCsvData("RandRewardPackBase", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "RandRewardPackBase.xml")));
            DB.ParseAndInitCsvData("SceneBase", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "SceneBase.xml")));
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            var list = (List<mygui2.MyPanel2>)typeof(mygui2.MyPanel2).GetField("_show_panel_list", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            UnityEngine.GameObject go = null;
            BehaviorWinPanel win = null;
            try
            {
                win = DispatchWonFight(list, 21010101, 1);
                go = PanelView.Show("behaviorwinpanel.json", win);
                var ok = PanelView.Find(go, "Button_ok");
                for (int i = 0; i < 60 && !ok.activeSelf; i++) // the cards take taps once their appear effect ends
                {
                    UnityEngine.StandInLoop.Frame(0.05f);
                    Task.UpdateAll();
                    System.Threading.Thread.Sleep(50);
                    PanelView.Click(go, "item 0");
                }
                Assert.True(ok.activeSelf);
            }
            finally
            {
                PanelView.Hide(go);
                list.Remove(win);
                PluginMM.role.model.role = role;
            }
        }

        // the luck ranks (M2C_ARENA_LUCK_RANKS_GET) the arena asks for as it opens its main panel mark the shown rows
        // with a lucky rank when they come, also when fewer than the seven rows show (own rank in the top five, or a
        // short list): the mark was drawn only with all seven rows shown, so a short list showed no luck until reopened
        [Fact]
        public void LuckRanksMarkTheShownRowsWhenTheyCome()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.arena.model;
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            PluginMM.role.model.role.id = 4242;
            model.luck_info = null;
            UnityEngine.GameObject go = null;
            try
            {
                var info = new M2C_ARENA_INFO_GET();
                info.rank = 12;
                info.old_rank = 12;
                info.reward_exp = 3000;
                PanelView.Dispatch(M2C_ARENA_INFO_GET.GetPBMsgInfo(), info, OpCodes_S2C.M2C_ARENA_INFO_GET);
                var ranks = new M2C_ARENA_EN_VIEW_RANKS_GET();
                ranks.arr_arena_rank = new List<ArenaChRank> { Rank(101, "Bob", 10), Rank(102, "Cat", 11), Rank(4242, "Me", 12) };
                PanelView.Dispatch(M2C_ARENA_EN_VIEW_RANKS_GET.GetPBMsgInfo(), ranks, OpCodes_S2C.M2C_ARENA_EN_VIEW_RANKS_GET);
                ArenaMainPanel panel;
                go = PanelView.Show("arenamainpanel.json", out panel);
                var mark = PanelView.Find(PanelView.Find(go, "arena_item_2"), "ARENA_MAIN_PANEL_BACKGROUND_1");
                Assert.False(mark.activeSelf);

                var luck = new M2C_ARENA_LUCK_RANKS_GET();
                var lucky = new ArenaLuckRank();
                lucky.rank = 11;
                lucky.jie_id = 2;
                lucky.reward_gold = 60;
                luck.front_luck_ranks = new List<ArenaLuckRank>();
                luck.now_luck_ranks = new List<ArenaLuckRank> { lucky };
                PanelView.Dispatch(M2C_ARENA_LUCK_RANKS_GET.GetPBMsgInfo(), luck, OpCodes_S2C.M2C_ARENA_LUCK_RANKS_GET);

                Assert.True(mark.activeSelf);
                Assert.False(PanelView.Find(PanelView.Find(go, "arena_item_1"), "ARENA_MAIN_PANEL_BACKGROUND_1").activeSelf);
            }
            finally
            {
                PanelView.Hide(go);
                model.luck_info = null;
                PluginMM.role.model.role = role;
                PluginApp.network = network;
            }
        }

        // the luck panel (ArenaLuckPanel) on the activity's first turn: the luck ranks come with no previous turn's list,
        // and the current turn's ranks show (sorting the missing list threw before the panel drew)
        [Fact]
        public void LuckPanelShowsTheCurrentTurnWithoutAPreviousOne()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.arena.model;
            model.luck_info = null;
            UnityEngine.GameObject go = null;
            try
            {
                var luck = new M2C_ARENA_LUCK_RANKS_GET();
                var lucky = new ArenaLuckRank();
                lucky.rank = 11;
                lucky.jie_id = 2;
                lucky.reward_gold = 60;
                luck.now_luck_ranks = new List<ArenaLuckRank> { lucky };
                PanelView.Dispatch(M2C_ARENA_LUCK_RANKS_GET.GetPBMsgInfo(), luck, OpCodes_S2C.M2C_ARENA_LUCK_RANKS_GET);
                go = PanelView.Show("arenaluckpanel.json", new ArenaLuckPanel());
                var row = PanelView.Find(PanelView.Find(go, "NOW_TURN"), "RESULT_ITEM1");
                Assert.Equal("11", PanelView.Find(row, "RESULT_RANK").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal("+60", PanelView.Find(row, "RESULT_GOLD").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(go);
                model.luck_info = null;
            }
        }
    }
}
