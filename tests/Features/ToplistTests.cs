extern alias server;
using System;
using System.Collections.Generic;
using System.IO;
using PackToplist;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Toplist: the server's ranking list reaches ToplistModel through the opcode map, as the game joins it.
    [Collection("UnityPlayerLoop")]
    public class ToplistTests
    {
        internal static ToplistMember Member(ulong gcid, byte rank, string nick, short level)
        {
            var m = new ToplistMember();
            m.gcid = gcid;
            m.rank = rank;
            m.ch_nick = nick;
            m.level = level;
            m.oldrank = 999;
            m.prof = 1;
            return m;
        }

        internal static B2C_TOPLIST_GET Page(int sort_id, int start_rank, int total_num, params ToplistMember[] members)
        {
            var msg = new B2C_TOPLIST_GET();
            msg.sort_id = sort_id;
            msg.start_rank = start_rank;
            msg.num = members.Length;
            msg.total_num = total_num;
            msg.my_rank = 2;
            msg.next_up_time = 0;
            msg.toplist = new List<ToplistMember>(members);
            return msg;
        }

        internal static void Dispatch(B2C_TOPLIST_GET msg)
        {
            PanelView.Dispatch(B2C_TOPLIST_GET.GetPBMsgInfo(), msg, OpCodes_S2C.B2C_TOPLIST_GET);
        }

        [Fact]
        public void ServerToplistReachesModelAndControl()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.toplist.model;
            model.toplist_data.Remove(1);
            int updates = 0;
            Action on_update = () => updates++;
            model.ToplistUpdateEvent += on_update;
            try
            {
                Dispatch(Page(1, 1, 3, Member(11, 1, "Bob", 30), Member(12, 2, "Alice", 1)));

                Assert.Equal(1, updates);
                B2C_TOPLIST_GET data = PluginMM.toplist.GetToplistInfo(1, true);
                Assert.NotNull(data);
                Assert.Equal(3, data.total_num);
                Assert.Equal(2, data.my_rank);
                Assert.Equal(new[] { "Bob", "Alice" }, data.toplist.ConvertAll(m => m.ch_nick).ToArray());
                Assert.Equal(30, (int)data.toplist[0].level);
                Assert.True(model.ToplistUpMTimeList.ContainsKey(1)); // fresh: the panel asks again only after 15 minutes
            }
            finally
            {
                model.ToplistUpdateEvent -= on_update;
                model.toplist_data.Remove(1);
            }
        }

        [Fact]
        public void LaterPageJoinsTheListByRank()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.toplist.model;
            model.toplist_data.Remove(2);
            try
            {
                Dispatch(Page(2, 1, 3, Member(11, 1, "Bob", 30), Member(12, 2, "Alice", 1)));
                // the "more" request's answer: rank 3 on, appended to the list already held
                Dispatch(Page(2, 3, 3, Member(13, 3, "Carol", 20)));
                var held = model.toplist_data[2];
                Assert.Equal(new[] { "Bob", "Alice", "Carol" }, held.toplist.ConvertAll(m => m.ch_nick).ToArray());
                Assert.Equal(3, held.start_rank);

                // a first page again replaces the list
                Dispatch(Page(2, 1, 1, Member(14, 1, "Dan", 40)));
                Assert.Equal(new[] { "Dan" }, model.toplist_data[2].toplist.ConvertAll(m => m.ch_nick).ToArray());
            }
            finally
            {
                model.toplist_data.Remove(2);
            }
        }
        // the voucher charge rank (sort 153, the top charge panel's list) is filled out to 50 ranks, an empty rank as an
        // unranked row; the row held for an empty rank no longer drops the member who holds the next one
        [Fact]
        public void VoucherRankKeepsTheMembersAfterAnEmptyRank()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.toplist.model;
            model.toplist_data.Remove(153);
            try
            {
                Dispatch(Page(153, 1, 2, Member(11, 2, "Bob", 30), Member(12, 3, "Alice", 1)));
                var list = model.toplist_data[153].toplist;
                Assert.Equal(50, list.Count);
                Assert.Equal(new ulong[] { 0, 11, 12, 0 }, list.GetRange(0, 4).ConvertAll(m => m.gcid).ToArray());
            }
            finally
            {
                model.toplist_data.Remove(153);
            }
        }
        // the common toplist panel (ToplistCommonPanel, e.g. the tollgate list's rank_btn: sort 7), built from its view:
        // it asks for its sort, shows the server's rows with their tollgate stars, a "more" row while the page is short,
        // and that row's btn_ok asks for the next page; the network, not yet connected, names what it was handed
        [Fact]
        public void CommonPanelShowsItsSortAndItsMoreRowAsksForTheNextPage()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            var model = PluginMM.toplist.model;
            model.toplist_data.Remove(7);
            model.ToplistUpMTimeList.Remove(7);
            UnityEngine.GameObject go = null;
            try
            {
                string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
                if (!DB.GangBadgeMap.HasKey(7))
                    DB.ParseAndInitCsvData("GangBadge", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "GangBadge.xml")));
                var panel = new ToplistCommonPanel();
                panel.cur_top_sort_id = 7; // as ToplistControl.ShowToplistCommonPanel(7) sets it
                UnityEngine.Application.logMessageReceived += on_log;
                go = PanelView.Show("toplistcommonpanel.json", panel);
                Assert.Contains(sent, x => x.Contains("C2B_TOPLIST_GET"));

                var bob = Member(11, 1, "Bob", 30);
                bob.tollgate_star = 42;
                Dispatch(Page(7, 1, 3, bob));
                var content = PanelView.Find(go, "Content").transform;
                Assert.Equal("Bob", PanelView.Find(content.GetChild(1).gameObject, "nick_text").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal("42", PanelView.Find(content.GetChild(1).gameObject, "score_text").GetComponent<UnityEngine.UI.Text>().text);
                var more = content.GetChild(2).gameObject; // 1 of 3 shown: the "more" row
                Assert.True(PanelView.Find(more, "btn_ok").activeSelf);
                Assert.False(PanelView.Find(more, "nick_text").activeSelf);

                sent.Clear();
                PanelView.Click(more, "btn_ok");
                Assert.Contains(sent, x => x.Contains("C2B_TOPLIST_GET"));
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(go);
                model.toplist_data.Remove(7);
                PluginApp.network = network;
            }
        }

        // a list already held when a toplist panel shows (the mount equip page asks for sort 13 before its btn_help
        // opens the common panel; the main panel reopened): the show scrolls to the first row, which needs the ScrollRect
        // above the List, then shows the own rank
        [Fact]
        public void PanelsShownWithTheirListHeldScrollAndShowTheOwnRank()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var model = PluginMM.toplist.model;
            UnityEngine.GameObject go = null;
            try
            {
                string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
                if (!DB.GangBadgeMap.HasKey(7))
                    DB.ParseAndInitCsvData("GangBadge", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "GangBadge.xml")));
                Dispatch(Page(7, 1, 1, Member(11, 1, "Bob", 30)));
                var panel = new ToplistCommonPanel();
                panel.cur_top_sort_id = 7;
                go = PanelView.Show("toplistcommonpanel.json", panel);
                Assert.NotEqual("", PanelView.Find(go, "push_text").GetComponent<UnityEngine.UI.Text>().text);
                PanelView.Hide(go);

                Dispatch(Page(1, 1, 1, Member(11, 1, "Bob", 30)));
                go = PanelView.Show("toplistmainpanel.json", new ToplistMainPanel());
                var self_info = PanelView.Find(go, "self_info");
                Assert.NotEqual("", PanelView.Find(self_info, "rank_num").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(go);
                model.toplist_data.Remove(7);
                model.toplist_data.Remove(1);
                PluginApp.network = network;
            }
        }

        // the main panel's top-1 page (ToplistTop1Logic, function 901): it asks for every list's first, lists them in the
        // lists' order, shows the selected one's role and asks for its info; another pick shows that role
        [Fact]
        public void Top1PageListsEachListsFirstAndShowsThePickedRole()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            PluginMM.role.model.role.level = 1; // the open condition: level 1
            int op = (int)OpCodes_S2C.M2C_OPENFUNC_BASE_INFO;
            var funcs = new PackOpenFunc.M2C_OPENFUNC_BASE_INFO();
            funcs.arr_open_func = new List<PackOpenFunc.OpenFuncInfo> { new PackOpenFunc.OpenFuncInfo { open_func_id = 901, condition = 1 } };
            Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(PackOpenFunc.M2C_OPENFUNC_BASE_INFO.GetPBMsgInfo(), funcs, op)));
            PluginMM.toplist.model.top1_list_up_mtime = TimeUtils.GetServerTimeMs() - 16 * 60000; // due: asked again after 15 minutes
            UnityEngine.GameObject go = null;
            try
            {
                UnityEngine.Application.logMessageReceived += on_log;
                go = PanelView.Show("toplistmainpanel.json", new ToplistMainPanel());
                Assert.Contains(sent, x => x.Contains("C2B_TOPLIST_GET_ALL_TOP1"));

                var top1 = new B2C_TOPLIST_GET_ALL_TOP1();
                top1.arr_top1 = new List<Top1Entity> { new Top1Entity { sort_id = 2, top = Member(11, 1, "Bob", 30) },
                    new Top1Entity { sort_id = 1, top = Member(12, 1, "Carol", 20) } };
                int top1_op = (int)OpCodes_S2C.B2C_TOPLIST_GET_ALL_TOP1;
                sent.Clear();
                Assert.True(OpcodeMap.DispatchProbuf((uint)top1_op, Wire.EncodeDecode(B2C_TOPLIST_GET_ALL_TOP1.GetPBMsgInfo(), top1, top1_op)));
                var list = PanelView.Find(go, "bg_scrollview_template").transform;
                Assert.Equal("Carol", PanelView.Find(list.GetChild(1).gameObject, "lbl_name").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal("Bob", PanelView.Find(list.GetChild(2).gameObject, "lbl_name").GetComponent<UnityEngine.UI.Text>().text);
                var role_name = PanelView.Find(go, "lbl_role_name").GetComponent<UnityEngine.UI.Text>();
                Assert.Equal("Carol", role_name.text);
                Assert.Contains(sent, x => x.Contains("C2B_CHARACTERS_VIEW_OTHER"));

                var ped = new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current);
                ped.button = UnityEngine.EventSystems.PointerEventData.InputButton.Left;
                list.GetChild(2).GetComponent<UnityEngine.UI.Toggle>().OnPointerClick(ped);
                Assert.Equal("Bob", role_name.text);

                // the picked role's info arrives: its level and its fighting pet show (the handler was never subscribed)
                string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
                GoddessPartyTests.LoadItems(repo);
                if (!DB.PetBaseMap.HasKey(1002))
                    DB.ParseAndInitCsvData("PetBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "PetBase.xml")));
                var role_msg = new PackViewCharacter.B2C_CHARACTERS_VIEW_OTHER();
                role_msg.character_simple = new PackViewCharacter.ChSimple { gcid = 11, id = 1, nick = "Bob", prof = 1, level = 30 };
                role_msg.item_simple = new PackViewCharacter.ChItemSimple { size = 0, full_jl_level = 0, reach_jewel_lev = 0, reach_strong_lev = 0 };
                role_msg.item_simple.items = new List<PackChItemBar.ChItemBar>();
                role_msg.item_simple.item_strongs = new List<PackChItemBar.ChItemStrong>();
                role_msg.title_id = 0;
                role_msg.bs_now_suit_id = 0;
                role_msg.fight_chPet = new PackChPet.ChPet { id = 21, pet_id = 1002 };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_CHARACTERS_VIEW_OTHER, role_msg)); // as decoded (OtherRoleTests)
                Assert.Equal("Bob  Lv30", role_name.text);
                Assert.True(PanelView.Find(go, "bg_ride_pet").activeSelf);
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(go);
                funcs.arr_open_func.Clear();
                OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(PackOpenFunc.M2C_OPENFUNC_BASE_INFO.GetPBMsgInfo(), funcs, op));
                PluginApp.network = network;
                PluginMM.role.model.role = role;
            }
        }

        // the top-1 page opened a second time (the panel closed and opened again) asks the first role's info as often per
        // answer as the first time: its handlers go with the page (OnTerm)
        [Fact]
        public void ReopenedTop1PageAsksTheRolesInfoAsOftenAsTheFirstTime()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            int asks = 0;
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => { if (text.Contains("C2B_CHARACTERS_VIEW_OTHER")) asks++; };
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            PluginMM.role.model.role.level = 1;
            int op = (int)OpCodes_S2C.M2C_OPENFUNC_BASE_INFO;
            var funcs = new PackOpenFunc.M2C_OPENFUNC_BASE_INFO();
            funcs.arr_open_func = new List<PackOpenFunc.OpenFuncInfo> { new PackOpenFunc.OpenFuncInfo { open_func_id = 901, condition = 1 } };
            Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(PackOpenFunc.M2C_OPENFUNC_BASE_INFO.GetPBMsgInfo(), funcs, op)));
            var top1 = new B2C_TOPLIST_GET_ALL_TOP1();
            top1.arr_top1 = new List<Top1Entity> { new Top1Entity { sort_id = 1, top = Member(41, 1, "Dora", 20) } };
            int top1_op = (int)OpCodes_S2C.B2C_TOPLIST_GET_ALL_TOP1;
            var panel = new ToplistMainPanel();
            UnityEngine.GameObject go = null;
            try
            {
                UnityEngine.Application.logMessageReceived += on_log;
                go = PanelView.Show("toplistmainpanel.json", panel);
                asks = 0;
                Assert.True(OpcodeMap.DispatchProbuf((uint)top1_op, Wire.EncodeDecode(B2C_TOPLIST_GET_ALL_TOP1.GetPBMsgInfo(), top1, top1_op)));
                int first = asks;
                Assert.True(first > 0);
                go = PanelView.Reopen("toplistmainpanel.json", panel, go);
                asks = 0;
                Assert.True(OpcodeMap.DispatchProbuf((uint)top1_op, Wire.EncodeDecode(B2C_TOPLIST_GET_ALL_TOP1.GetPBMsgInfo(), top1, top1_op)));
                Assert.Equal(first, asks); // was twice as many: the first opening's handlers asked too
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(go);
                funcs.arr_open_func.Clear();
                OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(PackOpenFunc.M2C_OPENFUNC_BASE_INFO.GetPBMsgInfo(), funcs, op));
                PluginApp.network = network;
                PluginMM.role.model.role = role;
            }
        }

        // the toplist's fengbei page (FengbeiLogic, ToplistMainPanel's field; its tab "Fenbei", TAB_NAME_FENBEI) in the
        // panel built from its view: the tab shows the page, which asks for its list (sort 0); it redraws on the
        // server's toplist and on the top role's appearance (both handlers were never subscribed): the first role is
        // named, then shown
        [Fact]
        public void FengbeiTabShowsItsPageRedrawnOnTheToplistAndTheRolesAppearance()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            PluginMM.toplist.model.toplist_data.Remove(0);
            PluginMM.toplist.model.ToplistUpMTimeList.Remove(0);
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("toplistmainpanel.json", new ToplistMainPanel());
                var page = PanelView.Find(go, "fengbei");
                Assert.False(page.activeSelf);
                UnityEngine.Application.logMessageReceived += on_log;
                var ped = new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current);
                ped.button = UnityEngine.EventSystems.PointerEventData.InputButton.Left;
                PanelView.Find(go, ToplistMainPanel.TAB_NAME_FENBEI).GetComponent<UnityEngine.UI.Toggle>().OnPointerClick(ped);
                Assert.True(page.activeSelf);
                Assert.Contains(sent, x => x.Contains("C2B_TOPLIST_GET"));
                var empty = PanelView.Find(page, "no_more_data");
                var role_go = PanelView.Find(page, "role");
                Assert.True(empty.activeSelf);
                Dispatch(Page(0, 1, 1, Member(11, 1, "Bob", 30)));
                Assert.False(empty.activeSelf);
                Assert.Equal("Bob Lv.30", PanelView.Find(PanelView.Find(role_go, "firstinfo"), "name0").GetComponent<UnityEngine.UI.Text>().text);
                Assert.False(role_go.activeSelf); // its appearance asked for
                var appear = new PackCenterToplist.B2C_TOPLIST_CENTER_FC_CHARACTER_APPEAR();
                appear.appear = new PackCenterToplist.CenterCharacterAppear { avatar = 1, weaponid = 0, wing_base_id = 0, gender = 1, prof = 1 };
                int opcode = (int)OpCodes_S2C.B2C_TOPLIST_CENTER_FC_CHARACTER_APPEAR;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(PackCenterToplist.B2C_TOPLIST_CENTER_FC_CHARACTER_APPEAR.GetPBMsgInfo(), appear, opcode)));
                Assert.True(role_go.activeSelf);
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(go);
                PluginMM.toplist.model.toplist_data.Remove(0);
                PluginMM.toplist.model.ToplistUpMTimeList.Remove(0);
                PluginApp.network = network;
            }
        }

        // the fengbei tab shows its page in place of the ranking page, and the toplist tab brings the ranking back (the
        // ranking page stayed shown under the fengbei page: only the fengbei tab switched its page)
        [Fact]
        public void FengbeiTabTakesTheRankingPagesPlace()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("toplistmainpanel.json", new ToplistMainPanel());
                UnityEngine.StandInLoop.Frame(0.02f); // its tab group starts: the first tab is selected
                var ranking = PanelView.Find(go, "toplist_logic");
                Assert.True(ranking.activeSelf);
                var ped = new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current);
                ped.button = UnityEngine.EventSystems.PointerEventData.InputButton.Left;
                PanelView.Find(go, ToplistMainPanel.TAB_NAME_FENBEI).GetComponent<UnityEngine.UI.Toggle>().OnPointerClick(ped);
                Assert.True(PanelView.Find(go, "fengbei").activeSelf);
                Assert.False(ranking.activeSelf);
                PanelView.Find(go, ToplistMainPanel.TAB_NAME_TOPLIST).GetComponent<UnityEngine.UI.Toggle>().OnPointerClick(ped);
                Assert.True(ranking.activeSelf);
                Assert.False(PanelView.Find(go, "fengbei").activeSelf);
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.toplist.model.toplist_data.Remove(0);
                PluginMM.toplist.model.ToplistUpMTimeList.Remove(0);
                PluginApp.network = network;
            }
        }

        // the toplist panel (the right menu's menu_toplist), built from its view: the achievement tab (sort 14) asks for
        // the achievement toplist (C2B_ACHIEVESTAMP_TOPLIST), and the answer's rows show their names and scores
        [Fact]
        public void AchievementTabShowsTheAchievementToplist()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            var model = PluginMM.toplist.model;
            UnityEngine.GameObject go = null;
            try
            {
                string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
                if (!DB.GangBadgeMap.HasKey(7)) // a row without a gang shows the default badge
                    DB.ParseAndInitCsvData("GangBadge", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "GangBadge.xml")));
                go = PanelView.Show("toplistmainpanel.json", new ToplistMainPanel());
                UnityEngine.Application.logMessageReceived += on_log;
                var ped = new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current);
                ped.button = UnityEngine.EventSystems.PointerEventData.InputButton.Left;
                PanelView.Find(go, "toplist_sort_group_14").GetComponent<UnityEngine.UI.Toggle>().OnPointerClick(ped);
                Assert.Contains(sent, x => x.Contains("C2B_ACHIEVESTAMP_TOPLIST"));

                var bob = Member(11, 1, "Bob", 30);
                bob.score = 88;
                var msg = new PackAchieveStamp.B2C_ACHIEVESTAMP_TOPLIST();
                msg.toplist = new List<ToplistMember> { bob };
                msg.next_up_time = 0;
                int opcode = (int)OpCodes_S2C.B2C_ACHIEVESTAMP_TOPLIST;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(PackAchieveStamp.B2C_ACHIEVESTAMP_TOPLIST.GetPBMsgInfo(), msg, opcode)));
                var row = PanelView.Find(go, "member_item 0");
                Assert.Equal("Bob", PanelView.Find(row, "name").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal("88", PanelView.Find(row, "label_value").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(go);
                model.toplist_data.Remove(14);
                model.ToplistUpMTimeList.Remove(14);
                PluginApp.network = network;
            }
        }

        // the toplist panel's later tabs, built from its view: the kill-player tab (sort 10, ToplistDefs'
        // TOPLIST_SORT_ID_KILL_PLAYER) shows its rows' names and kill counts, and the first tab (sort 1, the kill force
        // list) their kill force (the panel's sort kinds did not match the server's sort ids: tabs 10 and 12 drew no
        // names and kept the previous tab's, the others showed another list's value)
        [Fact]
        public void LaterTabsShowTheirOwnListsValues()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var model = PluginMM.toplist.model;
            UnityEngine.GameObject go = null;
            try
            {
                string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
                if (!DB.GangBadgeMap.HasKey(7))
                    DB.ParseAndInitCsvData("GangBadge", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "GangBadge.xml")));
                go = PanelView.Show("toplistmainpanel.json", new ToplistMainPanel());
                var bob = Member(11, 1, "Bob", 30);
                bob.kill_force = 77;
                Dispatch(Page(1, 1, 1, bob));
                var row = PanelView.Find(go, "vl_client_list").transform.GetChild(1).gameObject;
                Assert.Equal("77", PanelView.Find(row, "label_value").GetComponent<UnityEngine.UI.Text>().text);

                var ped = new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current);
                ped.button = UnityEngine.EventSystems.PointerEventData.InputButton.Left;
                PanelView.Find(go, "toplist_sort_group_10").GetComponent<UnityEngine.UI.Toggle>().OnPointerClick(ped);
                var carol = Member(12, 1, "Carol", 20);
                carol.kill_player_num = 5;
                Dispatch(Page(10, 1, 1, carol));
                row = PanelView.Find(go, "vl_client_list").transform.GetChild(1).gameObject;
                Assert.Equal("Carol", PanelView.Find(row, "name").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal("5", PanelView.Find(row, "label_value").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(go);
                model.toplist_data.Remove(1);
                model.toplist_data.Remove(10);
                model.ToplistUpMTimeList.Remove(1);
                model.ToplistUpMTimeList.Remove(10);
                PluginApp.network = network;
            }
        }

        // the snowman rank (the snowman page's btn_snowlist asks for it and shows the common panel's sort 53): its answer
        // builds the list the panel draws, and the panel redraws on it (nothing heard the christmas model's rank update,
        // as for the wine and red goddess ranks)
        [Fact]
        public void CommonPanelRedrawsOnTheSnowmanRank()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var model = PluginMM.toplist.model;
            model.toplist_data.Remove(53);
            var main_data = PluginMM.mainRole.GetType().GetField("_main_data", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            object old_main = main_data.GetValue(PluginMM.mainRole);
            main_data.SetValue(PluginMM.mainRole, new ObjData { appear = new RoleAppearData() }); // as the scene's main role gives it
            UnityEngine.GameObject go = null;
            try
            {
                var panel = new ToplistCommonPanel();
                panel.cur_top_sort_id = 53;
                go = PanelView.Show("toplistcommonpanel.json", panel);
                var rank = new PackChristmas.B2C_CHRISTMAS_SNOWMAN_RANK();
                rank.rank_detail = new List<PackChristmas.SnowmanRankInfo> { new PackChristmas.SnowmanRankInfo { rank = 1, nick = "Bob", score = 30, prof = 1, gcid = 11 } };
                rank.score_my = 5;
                rank.my_rank = 0;
                PanelView.Dispatch(PackChristmas.B2C_CHRISTMAS_SNOWMAN_RANK.GetPBMsgInfo(), rank, OpCodes_S2C.B2C_CHRISTMAS_SNOWMAN_RANK);
                var content = PanelView.Find(go, "Content").transform;
                Assert.Equal("Bob", PanelView.Find(content.GetChild(1).gameObject, "nick_text").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(go);
                model.toplist_data.Remove(53);
                main_data.SetValue(PluginMM.mainRole, old_main);
                PluginApp.network = network;
            }
        }

        // the red goddess page's toplist_btn asks for its toplist and shows the common panel's sort 34: the toplist answer
        // (B2C_OPE_ACTIVITY_RED_GODD_TOPLIST_GET, raising OnGoldInfoUpdate) coming after the role's rank now draws the list
        // (the panel heard only the rank answer, so it kept the list it had)
        [Fact]
        public void CommonPanelRedrawsOnTheRedGoddessToplist()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var model = PluginMM.toplist.model;
            model.toplist_data.Remove(34);
            PluginMM.redgoddess.model.toplist_arr = null;
            var main_data = PluginMM.mainRole.GetType().GetField("_main_data", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            object old_main = main_data.GetValue(PluginMM.mainRole);
            main_data.SetValue(PluginMM.mainRole, new ObjData { appear = new RoleAppearData() }); // as the scene's main role gives it
            UnityEngine.GameObject go = null;
            try
            {
                string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
                if (!DB.GangBadgeMap.HasKey(7)) // a row without a gang shows the default badge
                    DB.ParseAndInitCsvData("GangBadge", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "GangBadge.xml")));
                var panel = new ToplistCommonPanel();
                panel.cur_top_sort_id = 34;
                go = PanelView.Show("toplistcommonpanel.json", panel);
                var my = new PackRedGodd.B2C_OPE_ACTIVITY_RED_GODD_TOP_MY_TOTAL_SCORE { redegg_top_my_total = 5, rank = 0 };
                // handed on as decoded: the messages' field names are hidden strings, the codec cannot encode them
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_OPE_ACTIVITY_RED_GODD_TOP_MY_TOTAL_SCORE, my));
                var top = new PackRedGodd.B2C_OPE_ACTIVITY_RED_GODD_TOPLIST_GET { last_updated = 1 };
                top.toplist = new List<PackOpeActivity.EggGoldTopMember> { new PackOpeActivity.EggGoldTopMember { id = 11, nick = "Bob", prof = 1, gang_title = "", gang_type = 0, level = 30, rank = 1, score = 30, oldrank = 1, gang_badge_id = 0 } };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_OPE_ACTIVITY_RED_GODD_TOPLIST_GET, top));
                var content = PanelView.Find(go, "Content").transform;
                Assert.Equal("Bob", PanelView.Find(content.GetChild(1).gameObject, "nick_text").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(go);
                model.toplist_data.Remove(34);
                PluginMM.redgoddess.model.toplist_arr = null;
                main_data.SetValue(PluginMM.mainRole, old_main);
                PluginApp.network = network;
            }
        }

        // the VIP voucher toplist page's btn_moreinfo shows the common panel's sort 30, which asks for the voucher toplist as
        // it shows (C2B_OPE_ACTIVITY_VOUCHER_TOPLIST_GET); its answer (VoucherToplistUpEvent) now draws the list (the panel
        // heard only the role's own voucher total, as it hears the consume toplist's list for sort 33)
        [Fact]
        public void CommonPanelRedrawsOnTheVoucherToplist()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var model = PluginMM.toplist.model;
            model.toplist_data.Remove(30);
            var role_model = PluginMM.role.model;
            var saved_role = role_model.role;
            role_model.role = new entity.Character();
            var main_data = PluginMM.mainRole.GetType().GetField("_main_data", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            object old_main = main_data.GetValue(PluginMM.mainRole);
            main_data.SetValue(PluginMM.mainRole, new ObjData { appear = new RoleAppearData() }); // as the scene's main role gives it
            UnityEngine.GameObject go = null;
            try
            {
                string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
                if (!DB.GangBadgeMap.HasKey(7)) // a row without a gang shows the default badge
                    DB.ParseAndInitCsvData("GangBadge", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "GangBadge.xml")));
                var panel = new ToplistCommonPanel();
                panel.cur_top_sort_id = 30;
                go = PanelView.Show("toplistcommonpanel.json", panel);
                var top = new PackOpeActivity.B2C_OPE_ACTIVITY_VOUCHER_TOPLIST_GET { last_updated = 1 };
                top.voucher_toplist = new List<PackOpeActivity.VoucherTopMember> { new PackOpeActivity.VoucherTopMember { id = 11, nick = "Bob", prof = 1, gang_title = "", gang_type = 0, level = 30, rank = 1, pid = 11, total_gold = 30, oldrank = 1, gang_badge_id = 0 } };
                // handed on as decoded: the messages' field names are hidden strings, the codec cannot encode them
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_OPE_ACTIVITY_VOUCHER_TOPLIST_GET, top));
                var content = PanelView.Find(go, "Content").transform;
                Assert.Equal("Bob", PanelView.Find(content.GetChild(1).gameObject, "nick_text").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(go);
                model.toplist_data.Remove(30);
                role_model.role = saved_role;
                main_data.SetValue(PluginMM.mainRole, old_main);
                PluginApp.network = network;
            }
        }

        // the fengbei worship panel (Fengbei_mobaiPanel, its shipped view) asks for the top role's info
        // (C2B_TOPLIST_CENTER_FC_MONUMENT) as it shows; its answer (OnGetFirstInfo, which nothing subscribed) now fills
        // the role's text
        [Fact]
        public void MobaiPanelDrawsTheTopRolesInfoOnItsAnswer()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var counters = PluginMM.counter.model.counters;
            counters[74] = new PackCounters.counter { base_id = 74, count = 0, now_storeup_count = 1 };
            UnityEngine.GameObject root = null;
            try
            {
                root = PanelView.Show("fengbei_mobaipanel.json", new Fengbei_mobaiPanel());
                var text = PanelView.Find(root, "text3").GetComponent<UnityEngine.UI.Text>();
                Assert.Equal("", text.text);
                Assert.True(OpcodeMap.DispatchMessage((uint)OpCodes_S2C.B2C_TOPLIST_CENTER_FC_MONUMENT, true,
                    new System.Collections.Hashtable { { "prof", 1 }, { "family_name", "" } }));
                Assert.NotEqual("", text.text);
            }
            finally
            {
                PanelView.Hide(root);
                counters.Remove(74);
                PluginApp.network = network;
            }
        }
    }
}
