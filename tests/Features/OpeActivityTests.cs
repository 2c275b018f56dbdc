extern alias server;
using System;
using System.Collections;
using System.Collections.Generic;
using PackOpeActivity;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Operations activities: the server's in-scene reach progress reaches OpeActivityCommModel through the opcode map,
    // as the game joins it (the activity menu's answer cannot be encoded: its field names only hidden strings hold).
    [Collection("UnityPlayerLoop")]
    public class OpeActivityTests
    {
        static int Dispatch(PBBase.IPBData msg, PBBase.CPBMessageInfo info, OpCodes_S2C code)
        {
            int opcode = (int)code;
            object decoded = Wire.EncodeDecode(info, msg, opcode);
            int updates = 0;
            Action on_update = () => updates++;
            PluginMM.ope_act_comm.model.InActReachInfoUpdate += on_update;
            try
            {
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, decoded));
            }
            finally
            {
                PluginMM.ope_act_comm.model.InActReachInfoUpdate -= on_update;
            }
            return updates;
        }

        static void ReachInfo(int item_id, int count, int uptime)
        {
            var msg = new M2C_OPE_ACTIVITY_IN_REACH_INFO();
            msg.reach_infos = new Hashtable { { item_id, count } };
            msg.reach_uptimes = new Hashtable { { item_id, uptime } };
            Assert.Equal(1, Dispatch(msg, M2C_OPE_ACTIVITY_IN_REACH_INFO.GetPBMsgInfo(), OpCodes_S2C.M2C_OPE_ACTIVITY_IN_REACH_INFO));
        }

        [Fact]
        public void ServerReachInfoReplacesTheModelsProgress()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.ope_act_comm.model;
            ReachInfo(6000001, 3, 100);
            Assert.Equal(3, model.inact_reach_infos_dic[6000001]);
            Assert.Equal(100, model.inact_reach_uptimes_dic[6000001]);

            ReachInfo(6000002, 1, 200); // a full answer replaces what was held
            Assert.False(model.inact_reach_infos_dic.ContainsKey(6000001));
            Assert.Equal(1, model.inact_reach_infos_dic[6000002]);
        }

        [Fact]
        public void ReachUpdateChangesOneItemAndStampsItWithServerTime()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            TimeUtils.SetServerTime(TimeUtils.GetClientTimeMs(), DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), 0);
            TimeUtils.UpdateFrame();
            var model = PluginMM.ope_act_comm.model;
            ReachInfo(6000003, 2, 100);

            var up = new M2C_OPE_ACTIVITY_IN_REACH_INFO_UP();
            up.act_item_id = 6000004;
            up.reach_num = 5;
            Assert.Equal(1, Dispatch(up, M2C_OPE_ACTIVITY_IN_REACH_INFO_UP.GetPBMsgInfo(), OpCodes_S2C.M2C_OPE_ACTIVITY_IN_REACH_INFO_UP));
            Assert.Equal(2, model.inact_reach_infos_dic[6000003]); // the others stay
            Assert.Equal(5, model.inact_reach_infos_dic[6000004]);
            Assert.True(Math.Abs(TimeUtils.GetServerTimeSec() - model.inact_reach_uptimes_dic[6000004]) <= 2);
        }
        // the level-reached limited gift (LimitedLevelChargePanel): the server's B2C_OPE_ACTIVITY_CH_UPLEV_ACT_OPENED opens
        // it; built from its view, it asks for the menus and activities and, with no enjoinable level gift among the menus
        // (their answer cannot be pushed), shows the ended tip and stays empty
        // the activities' base data, handed on as decoded (hidden field names), ends by asking for the pre-show popup:
        // its pref key is never set, and the prefs read under the null key threw, so the popup was never asked for
        [Fact]
        public void BaseDataAsksForThePreShowPopup()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var logs = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => logs.Add(text);
            UnityEngine.Application.logMessageReceived += on_log;
            try
            {
                var msg = new B2C_OPE_ACTIVITY_BASE_DATA();
                msg.last_updated = 1;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_OPE_ACTIVITY_BASE_DATA, msg));
                Assert.Contains(logs, x => x.Contains("C2B_ACT_POPUP_MAIN"));
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PluginApp.network = network;
            }
        }

        // the server's publish of finished activities (B2C_OPE_ACTIVITY_PUBLISH_FINISH) with a menu and no activity
        // items, after the activities were asked for, takes its menu with its item's period (handed on as decoded: the
        // menus' field names are hidden strings); it threw on the missing item list before reading anything
        [Fact]
        public void PublishWithoutItemsTakesItsMenus()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var role = PluginMM.role.model.role;
            if (role == null)
                PluginMM.role.model.role = new entity.Character();
            var model = PluginMM.ope_act_comm.model;
            int now = TimeUtils.GetServerTimeSec();
            model.ope_act_item_bases_dic[907101] = new entity.OpeActivityItem { id = 907101, activity_id = 9071,
                c__stime_sec = now - 100, c__etime_sec = now + 86400 };
            try
            {
                model.SendGetOpeActivityAll(); // as the game asks after its first scene
                var msg = new B2C_OPE_ACTIVITY_PUBLISH_FINISH();
                msg.ope_menus = new List<OpeActivityMenuSimple> { new OpeActivityMenuSimple { id = 5071, panel_type_id = 3, one_act_item_id = 907101 } };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_OPE_ACTIVITY_PUBLISH_FINISH, msg));
                var menu = Assert.Single(model.ope_act_menus.FindAll(m => m.id == 5071));
                Assert.Equal(now + 86400, menu.etime);
            }
            finally
            {
                model.OnRestart(); // as the game's restart empties the activities
                PluginMM.role.model.role = role;
                PluginApp.network = network;
            }
        }

        [Fact]
        public void LevelActOpenedShowsTheLimitedLevelGiftPanel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            if (mygui2.UIChain.PanelList == null)
                mygui2.UIChain.Init(); // as BaseApp's start: the shown panel hides through it
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var shown = new List<mygui2.MyPanel2>();
            Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            var logs = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => logs.Add(type == UnityEngine.LogType.Exception ? "exception " + text : text);
            UnityEngine.GameObject go = null;
            mygui2.MyPanel2.OnStartShowEvent += on_show;
            try
            {
                var msg = new B2C_OPE_ACTIVITY_CH_UPLEV_ACT_OPENED();
                msg.act_item_id = 6000001;
                int opcode = (int)OpCodes_S2C.B2C_OPE_ACTIVITY_CH_UPLEV_ACT_OPENED;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(B2C_OPE_ACTIVITY_CH_UPLEV_ACT_OPENED.GetPBMsgInfo(), msg, opcode)));
                Assert.Contains(shown, p => p is LimitedLevelChargePanel);

                UnityEngine.Application.logMessageReceived += on_log;
                // the shown panel on its view: with no gift to join it hides itself in its show, which unbinds it from
                // its view, and nothing follows (the view's enable event went on to the unbound panel and threw)
                var panel = (LimitedLevelChargePanel)shown.Find(p => p is LimitedLevelChargePanel);
                go = PanelView.Show("limitedlevelchargepanel.json", panel, true); // bound hidden, then shown, as MyPanel2's show does
                Assert.Contains(logs, x => x.Contains("C2B_OPE_ACTIVITY_MENUS_GET"));
                Assert.Equal("", PanelView.Find(go, "txt_title").GetComponent<UnityEngine.UI.Text>().text);
                Assert.False(panel.Visible);
                Assert.DoesNotContain(logs, x => x.StartsWith("exception"));
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                PanelView.Hide(go);
                PluginApp.network = network;
            }
        }

        // the operations panel's equip roulette page (RouteZBLogic, panel type 29; no view: OpeActivityPanel hangs its
        // pages under a node and loads their views by names only hidden strings hold) on the children its code looks
        // up: its show asks for the roulette's reward log and puts its mask on the first of its 20 boxes
        class RouteZBPage : RouteZBLogic
        {
            public void BindTo(UnityEngine.GameObject go) { Bind1(go); }
        }

        [Fact]
        public void RouteZBPageShowsItsMaskOnTheFirstBox()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var root = PanelView.Node(null, "route_zb");
            PanelView.Node(root, "rane_012/SceneImage").AddComponent<UnityEngine.UI.RawImage>();
            var mask = PanelView.Node(root, "rane_012/Mask");
            for (int i = 1; i <= 20; i++)
                PanelView.Node(root, string.Format("rane_012/Scroll View/Grid/bg0{0}/bg02", i));
            PanelView.Node(root, "rane_012/Scroll View/Grid/bg01/bg02").transform.position = new UnityEngine.Vector3(5, 6, 0);
            var logs = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => logs.Add(text);
            UnityEngine.Application.logMessageReceived += on_log;
            try
            {
                new RouteZBPage().BindTo(root);
                root.SetActive(true);
                Assert.Contains(logs, x => x.Contains("C2B_SOHP_GET_RANDOM_LOG"));
                Assert.Equal(new UnityEngine.Vector3(5, 6, 0), mask.transform.position);
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                UnityEngine.Object.DestroyImmediate(root);
                RouteZBLogic.Showing = false;
                PluginApp.network = network;
            }
        }

        // the operations panel's reward list page (OpeItemListLogic; no view: OpeActivityPanel hangs its pages under a
        // node and loads their views by names only hidden strings hold) on the children its code looks up: its get
        // button sends C2M_OPEACTIVE_GET_REWARD; the answer marks the reward got and raises OnOpeUpdate, which
        // updateveiw never heard, so the button stayed until the page was reopened (the reward is the shipped
        // OpeActiveDetail row 990001, of activity 990)
        class ItemListPage : OpeItemListLogic
        {
            public void BindTo(UnityEngine.GameObject go) { Bind1(go); }
        }

        [Fact]
        public void RewardListPageRedrawsOnTheRewardAnswer()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            PanelView.Ready();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network();
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            PluginMM.role.model.role.level = 5;
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            GoddessPartyTests.LoadItems(repo); // the reward's item
            DB.ParseAndInitCsvData("OpeActiveDetail", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "OpeActiveDetail.xml")));
            DB.OpeActiveDict[990] = DB.OpeActiveDetailList.FindAll(x => x.ope_active_type == 990); // as DB's init groups them
            var root = PanelView.Node(null, "ope_item_list");
            var item = PanelView.Node(root, opeActivityConst.ope_item_list_comp + "/item");
            item.AddComponent<UnityEngine.EventSystems.UIState>();
            PanelView.Node(item, opeActivityConst.ope_desc_comp).AddComponent<UnityEngine.UI.Text>();
            PanelView.Node(item, opeActivityConst.ope_list + "/equip").AddComponent<UnityEngine.EventSystems.UIState>();
            PanelView.Node(item, opeActivityConst.ope_list + "/equip/item_icon"); // the reward's equip box
            var rewards = PanelView.Node(item, opeActivityConst.ope_list).AddComponent<UnityEngine.UI.List>();
            rewards.item_proto_id = "equip";
            rewards.list_uni_id = "ope_item_rewards"; // its own cache of items, apart from the page's list
            PanelView.Node(item, opeActivityConst.ope_reward_get_button).AddComponent<UnityEngine.UI.Button>();
            PanelView.Node(item, opeActivityConst.ope_have_get_comp);
            var list = item.transform.parent.gameObject.AddComponent<UnityEngine.UI.List>();
            list.item_proto_id = "item";
            root.AddComponent<UnityEngine.UI.ScrollRect>(); // the list moves to the next reward with it
            var page = new ItemListPage();
            page.opeinfo = new OpeActivityMenu { id = 6000990 };
            try
            {
                page.BindTo(root);
                root.SetActive(true);
                Assert.True(list.GetItem(0).transform.Find(opeActivityConst.ope_reward_get_button).gameObject.activeSelf); // level reached: the reward to get
                Assert.Equal(1, list.GetItem(0).transform.Find(opeActivityConst.ope_list).GetComponent<UnityEngine.UI.List>().ItemCount); // the row's one item
                // (the answer's field names only hidden strings hold: handed on as decoded)
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_OPEACTIVE_GET_REWARD,
                    new PackOpeActive.M2C_OPEACTIVE_GET_REWARD { ope_active_type = 990, ope_active_id = 990001 }));
                Assert.False(list.GetItem(0).transform.Find(opeActivityConst.ope_reward_get_button).gameObject.activeSelf);
                Assert.True(list.GetItem(0).transform.Find(opeActivityConst.ope_have_get_comp).gameObject.activeSelf); // got
            }
            finally
            {
                root.SetActive(false);
                UnityEngine.Object.DestroyImmediate(root);
                DB.OpeActiveDict.Remove(990);
                PluginMM.opeActivity.model.GetRewardList.Remove(990);
                PluginMM.role.model.role = role;
                PluginApp.network = network;
            }
        }

        // the operations panel listens to the menus' answer from its init (its handlers were never subscribed): the
        // menus the server sends after the panel asked for them on show come into its menu list. Handed on as decoded:
        // the answer's field names are hidden strings, the codec cannot encode them
        [Fact]
        public void MenusAnswerFillsTheShownPanelsMenuList()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("opeactivitypanel.json", new OpeActivityPanel());
                var menu = new PackOpeActivity.OpeActivityMenu();
                menu.id = 5001;
                menu.title = "codes";
                menu.panel_type_id = 3; // the activation code page
                menu.stime = 0;
                menu.etime = int.MaxValue;
                menu.order_by = 1;
                menu.func_open_id = 0;
                var msg = new B2C_OPE_ACTIVITY_MENUS_GET();
                msg.last_updated = 1;
                msg.arr_ope_act_menu = new List<PackOpeActivity.OpeActivityMenu> { menu };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_OPE_ACTIVITY_MENUS_GET, msg));
                var item = PanelView.Find(PanelView.Find(go, "menulist"), "menuitem5001");
                Assert.NotNull(item);
                Assert.Equal("codes", PanelView.Find(item, "tx").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(go);
                PluginApp.network = network;
                PluginMM.ope_act_comm.model.ope_act_menus.Clear();
            }
        }

        // an opener naming an activity by its base id (showActivityPanel(5)) selects that activity's menu item,
        // named "menuitem" + its menu id (base + 6000000), not the first; it set the bare base id, which no item has
        [Fact]
        public void OpenerByBaseIdSelectsThatActivitysMenu()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            UnityEngine.GameObject go = null;
            try
            {
                var msg = new B2C_OPE_ACTIVITY_MENUS_GET();
                msg.last_updated = 1;
                msg.arr_ope_act_menu = new List<PackOpeActivity.OpeActivityMenu>();
                foreach (int id in new[] { 6000001, 6000005 })
                    msg.arr_ope_act_menu.Add(new PackOpeActivity.OpeActivityMenu { id = id, title = "a" + id, panel_type_id = 3,
                        stime = 0, etime = int.MaxValue, order_by = id, func_open_id = 0 });
                go = PanelView.Show("opeactivitypanel.json", new OpeActivityPanel());
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_OPE_ACTIVITY_MENUS_GET, msg));
                PluginMM.opeActivity.model.GetOpeInfo_bybaseid(5).is_fetch_finished = true;
                PluginMM.opeActivity.showActivityPanel(5);
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_OPE_ACTIVITY_MENUS_GET, msg));
                var list = PanelView.Find(go, "menulist");
                Assert.True(PanelView.Find(list, "menuitem6000005").GetComponent<UnityEngine.UI.Toggle>().isOn);
                Assert.False(PanelView.Find(list, "menuitem6000001").GetComponent<UnityEngine.UI.Toggle>().isOn);
            }
            finally
            {
                PanelView.Hide(go);
                PluginApp.network = network;
                PluginMM.ope_act_comm.model.ope_act_menus.Clear();
                OpeActivityPanel.SelectPageId = OpeActivityPanel.PRE_STRING + "6000001";
            }
        }

        // the consume toplist page (OpeConsumeToplistLogic, panel type 21; no view: OpeActivityPanel hangs its pages
        // under a node and loads their views by names only hidden strings hold) on the children its code looks up
        // listens from its init (its handlers were never subscribed): my consumed gold's answer, the join info (handed
        // on as decoded: hidden field names) and the consume toplist's answer (my rank) redraw its reward text
        class ConsumeTopPage : OpeConsumeToplistLogic
        {
            public void BindTo(UnityEngine.GameObject go) { Bind1(go); }
        }

        [Fact]
        public void ConsumeToplistPageRedrawsOnItsModelsAnswers()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var role = PluginMM.role.model.role;
            if (role == null)
                PluginMM.role.model.role = new entity.Character();
            var model = PluginMM.ope_act_comm.model;
            model.ope_act_bases_dic[9021] = new entity.OpeActivity { id = 9021 };
            model.ope_act_item_bases_dic[902101] = new entity.OpeActivityItem { id = 902101, activity_id = 9021,
                c__voucher_etime = (int)(TimeUtils.GetServerTimeMs() / 1000) + 3600, ext_value1 = 1, ext_value2 = 1 };
            var root = PanelView.Node(null, "consume_top");
            root.SetActive(false);
            PanelView.Node(root, "Panel_Right/cost_gold_btn");
            PanelView.Node(root, "Panel_Right/empty_toplist_btn");
            PanelView.Node(root, "Panel_Right/get_voucher_panel/countdown_text").AddComponent<UnityEngine.UI.Text>();
            var text = PanelView.Node(root, "Panel_Right/reward_text").AddComponent<UnityEngine.UI.Text>();
            PanelView.Node(root, "get_btn").AddComponent<UnityEngine.UI.Button>();
            var uptime = typeof(OpeActivityCommModel).GetField("_ope_act_base_data_uptime", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            object old_uptime = uptime.GetValue(model);
            uptime.SetValue(model, 1); // as the activities' answer stamps it (its field names are hidden strings)
            var main_data = PluginMM.mainRole.GetType().GetField("_main_data", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            object old_main = main_data.GetValue(PluginMM.mainRole);
            main_data.SetValue(PluginMM.mainRole, new ObjData { appear = new RoleAppearData() }); // as the scene's main role gives it
            var page = new ConsumeTopPage();
            page.cur_opeinfo = new OpeActivityMenu { id = 9021 };
            try
            {
                page.BindTo(root);
                root.SetActive(true);
                var total = new B2C_OPE_ACTIVITY_CTOP_MY_TOTAL_GOLD();
                total.ctop_my_total = 777;
                text.text = "";
                int opcode = (int)OpCodes_S2C.B2C_OPE_ACTIVITY_CTOP_MY_TOTAL_GOLD;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(B2C_OPE_ACTIVITY_CTOP_MY_TOTAL_GOLD.GetPBMsgInfo(), total, opcode)));
                Assert.NotEmpty(text.text); // (its text keys have no rows here)
                text.text = "";
                var join = new B2C_OPE_ACTIVITY_JOIN_INFO();
                join.ch_activity_items = new List<ChOpeActivityItem>();
                join.last_updated = 1;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_OPE_ACTIVITY_JOIN_INFO, join));
                Assert.NotEmpty(text.text);
                string unranked = text.text;
                var bob = new ConsumeTopMember { id = PluginMM.role.model.role.id + 1, nick = "Bob", prof = 1, gang_title = "", gang_type = 0,
                    rank = 1, total_gold = 900 };
                var me = new ConsumeTopMember { id = PluginMM.role.model.role.id, nick = "Alice", prof = 1, gang_title = "", gang_type = 0,
                    rank = 2, total_gold = 777 };
                var top = new B2C_OPE_ACTIVITY_CONSUME_TOPLIST_GET { last_updated = 1, toplist_max_rank = 2, up_interval = 1,
                    consume_toplist = new List<ConsumeTopMember> { bob, me } };
                opcode = (int)OpCodes_S2C.B2C_OPE_ACTIVITY_CONSUME_TOPLIST_GET;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(B2C_OPE_ACTIVITY_CONSUME_TOPLIST_GET.GetPBMsgInfo(), top, opcode)));
                Assert.NotEqual(unranked, text.text); // rank 1 (item 902101's) is the nearest to win: its gold shows
            }
            finally
            {
                UnityEngine.Object.DestroyImmediate(root);
                model.ope_act_bases_dic.Remove(9021);
                model.ope_act_item_bases_dic.Remove(902101);
                uptime.SetValue(model, old_uptime);
                main_data.SetValue(PluginMM.mainRole, old_main);
                model.consume_toplist_dic.Clear();
                PluginMM.role.model.role = role;
                PluginApp.network = network;
            }
        }

        // the forge page (OpeActLianJinLogic; no view: OpeActivityPanel hangs its pages under a node and loads their
        // views by names only hidden strings hold) on the children its code looks up: hidden while its activity is
        // unknown, it redraws on the join info (handed on as decoded; its handler was never subscribed) and shows the
        // activity's intro
        class LianJinPage : OpeActLianJinLogic
        {
            public void BindTo(UnityEngine.GameObject go) { Bind1(go); }
            public void Close() { Unbind1(); } // as the operations-activity panel's hide unbinds its pages
        }

        [Fact]
        public void LianJinPageRedrawsOnTheJoinInfo()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            PanelView.Ready();
            var model = PluginMM.ope_act_comm.model;
            var root = PanelView.Node(null, "lianjin");
            root.SetActive(false);
            var head = PanelView.Node(root, "Group/head_info");
            var intro = PanelView.Node(head, "lb_intro").AddComponent<UnityEngine.UI.Text>();
            var menus = PanelView.Node(root, "Group/info/MaskInfo/MenuList");
            var item = PanelView.Node(menus, "item");
            item.SetActive(false); // a list prototype
            item.AddComponent<UnityEngine.EventSystems.UIState>();
            item.AddComponent<UnityEngine.UI.Toggle>().group = menus.AddComponent<UnityEngine.UI.ToggleGroup>();
            menus.AddComponent<UnityEngine.UI.List>().item_proto_id = "item";
            var page = new LianJinPage();
            page.cur_opeinfo = new OpeActivityMenu { id = 9031 };
            model.ope_act_bases_dic.Remove(9031);
            var network = PluginApp.network;
            var role = PluginMM.role.model.role;
            if (role == null)
                PluginMM.role.model.role = new entity.Character();
            try
            {
                page.BindTo(root);
                root.SetActive(true);
                Assert.False(head.activeSelf);
                model.ope_act_bases_dic[9031] = new entity.OpeActivity { id = 9031, intro = "forge",
                    c__etime_sec = TimeUtils.GetServerTimeSec() + 30 * 86400 };
                var join = new B2C_OPE_ACTIVITY_JOIN_INFO();
                join.ch_activity_items = new List<ChOpeActivityItem>();
                join.last_updated = 1;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_OPE_ACTIVITY_JOIN_INFO, join));
                Assert.True(head.activeSelf);
                Assert.Equal("forge", intro.text);
                // the activities' language pack (JSON) gives the intro from its parts: the page redraws on it (its
                // handler was never subscribed either)
                Assert.True(OpcodeMap.DispatchMessage((uint)OpCodes_S2C.B2C_OPE_ACTIVITY_LANG_PACK, true,
                    new Hashtable { { "act_intro9031", "[{\"content\":\"forge 2\"}]" } }));
                Assert.Equal("forge 2", intro.text);
                // and on a change of the bag's goods (OnPackageItemUpdate, never subscribed either; handed on as decoded:
                // the update's field names are hidden strings)
                intro.text = "";
                if (network == null)
                    PluginApp.network = new Network(); // as PluginApp's start makes it: the bag's listeners ask for their data
                foreach (int t in new[] { 2, 6, 9, 10, 12, 13, 17, 19 }) // the classes the red flags read, as the bag's first answer makes them
                    PluginMM.packageControl.model.packageTypeDic[t] = new List<entity.ChItemPackage>();
                GoddessPartyTests.LoadItems(server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory));
                var up = new PackChItemPackage.M2C_CHITEM_PACKAGE_UPDATE();
                up.items = new List<PackChItemPackage.ItemPackage> { new PackChItemPackage.ItemPackage { order_by = 1, equip_id = 21010101, ch_equip_id = -1, stack_num = 2 } };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHITEM_PACKAGE_UPDATE, up));
                Assert.Equal("forge 2", intro.text);
                // a first forge's answer is left to the page (OpeActJoinFinishEvent, never subscribed): for another
                // item than the one it joined, its goods show on CommonRewardPanel
                var shown = new List<mygui2.MyPanel2>();
                global::Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
                mygui2.MyPanel2.OnStartShowEvent += on_show;
                var joined = new B2C_OPE_ACTIVITY_JOIN_ACTIVITY { activity_item_id = 77, join_times = 1, is_lianjin = true,
                    rand_rewarded_equips = new Hashtable { { 21010101, 2 } } };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_OPE_ACTIVITY_JOIN_ACTIVITY, joined));
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                var panel = Assert.Single(shown.FindAll(p => p is CommonRewardPanel)) as CommonRewardPanel;
                Assert.Equal(21010101, Assert.Single(panel.Itemlist).equip_id);
                // under a week left the intro counts down: the whole days labelled as days (they showed as seconds)
                model.ope_act_bases_dic[9031].c__etime_sec = TimeUtils.GetServerTimeSec() + 3 * 86400 + 100;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_OPE_ACTIVITY_JOIN_INFO, join));
                typeof(mygui2.DynTextBehaviour).GetMethod("Update", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(intro.GetComponent<mygui2.DynTextBehaviour>(), null);
                Assert.Contains("3<color=#f79f0e>天</color>00:01:", intro.text);
                // the page opened a second time (the panel closed and opened again) shows that answer's goods once: its
                // handlers go with the page (OnTerm)
                page.Close();
                page.BindTo(root);
                shown.Clear();
                mygui2.MyPanel2.OnStartShowEvent += on_show;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_OPE_ACTIVITY_JOIN_ACTIVITY, joined));
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                Assert.Single(shown.FindAll(p => p is CommonRewardPanel)); // was 2
            }
            finally
            {
                mygui2.UIManager.HidePanel("CommonRewardPanel");
                UnityEngine.Object.DestroyImmediate(root);
                model.ope_act_bases_dic.Remove(9031);
                model._lang_pack = new Hashtable();
                PluginMM.packageControl.model.OnRestart();
                PluginApp.network = network;
                PluginMM.role.model.role = role;
            }
        }

        // the download-the-game page (DownloadApkLogic; no view: OpeActivityPanel hangs its pages under a node and
        // loads their views by names only hidden strings hold) on the children its code looks up: `button_reward` joins
        // its activity item, and the join info's update (B2C_OPE_ACTIVITY_JOIN_INFO_UP; ChOpeActivityUpEvent was never
        // subscribed) turns the download button into the fetched label
        class DownloadApkPage : DownloadApkLogic
        {
            public void BindTo(UnityEngine.GameObject go) { Bind1(go); }
        }

        [Fact]
        public void DownloadApkPageRedrawsOnTheJoinUpdate()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            PanelView.Ready();
            var model = PluginMM.ope_act_comm.model;
            var root = PanelView.Node(null, "download_apk");
            root.SetActive(false);
            PanelView.Node(root, "top_panel/iconlist").AddComponent<UnityEngine.UI.List>();
            PanelView.Node(root, "bannar/index@fix/content_all/content_obj_item/tip_panel/tip_update_info/content");
            var download = PanelView.Node(root, "bottom_panel/button_download");
            PanelView.Node(root, "bottom_panel/button_reward");
            var got = PanelView.Node(root, "bottom_panel/got_label");
            int now = TimeUtils.GetServerTimeSec();
            model.ope_act_bases_dic[9051] = new entity.OpeActivity { id = 9051, intro = "" };
            model.ope_act_item_bases_dic[905101] = new entity.OpeActivityItem { id = 905101, activity_id = 9051,
                activity_item_sort_id = 2, exchange_special_cond_sort_id = 45, c__stime_sec = now - 100, c__etime_sec = now + 86400,
                character_level_min = 999, c__reward_equips = new List<entity.EquipItem>() };
            model.ch_act_items_dic[905101] = new ChOpeActivityItem { activity_item_id = 905101, join_times = 0 };
            var role = PluginMM.role.model.role;
            if (role == null)
                PluginMM.role.model.role = new entity.Character();
            var page = new DownloadApkPage();
            try
            {
                page.BindTo(root);
                root.SetActive(true);
                Assert.True(download.activeSelf);
                var up = new B2C_OPE_ACTIVITY_JOIN_INFO_UP { last_updated = 1,
                    ch_activity_item = new ChOpeActivityItem { activity_item_id = 905101, join_times = 1 } };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_OPE_ACTIVITY_JOIN_INFO_UP, up));
                Assert.False(download.activeSelf);
                Assert.True(got.activeSelf);
            }
            finally
            {
                UnityEngine.Object.DestroyImmediate(root);
                model.ope_act_bases_dic.Remove(9051);
                model.ope_act_item_bases_dic.Remove(905101);
                model.ch_act_items_dic.Remove(905101);
                PluginMM.role.model.role = role;
            }
        }

        // the recharge rebate page (VoucherRebateLogic; no view: OpeActivityPanel hangs its pages under a node and
        // loads their views by names only hidden strings hold; on the children its code looks up): `Im_Yes` asks for
        // the rebate, and the answer (M2C_VOUCHER_REBATE_GET_AWARD; VoucherRebateInfoChangeEvent was never subscribed)
        // redraws it: the button turns fetched and stops taking taps
        class RebatePage : VoucherRebateLogic
        {
            public void BindTo(UnityEngine.GameObject go) { Bind1(go); }
        }

        [Fact]
        public void RebatePageRedrawsOnTheFetchedRebate()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            PanelView.Ready();
            var root = PanelView.Node(null, "rebate");
            root.SetActive(false);
            PanelView.Node(root, "Gold_Text").AddComponent<UnityEngine.UI.Text>();
            PanelView.Node(root, "OpenMoney_Text").AddComponent<UnityEngine.UI.Text>();
            var yes = PanelView.Node(root, "Im_Yes").AddComponent<UnityEngine.UI.Button>();
            var yes_text = yes.gameObject.AddComponent<UnityEngine.UI.Text>();
            var info = new PackVoucherRebate.M2C_VOUCHER_REBATE_INFO();
            info.rebate_gold = 300;
            info.has_get = 0;
            info.amount_one = 1;
            info.amount_two = 2;
            Dispatch(info, PackVoucherRebate.M2C_VOUCHER_REBATE_INFO.GetPBMsgInfo(), OpCodes_S2C.M2C_VOUCHER_REBATE_INFO);
            try
            {
                new RebatePage().BindTo(root);
                root.SetActive(true);
                Assert.True(yes.interactable);
                Assert.Equal("LAGK_Get", yes_text.text);
                var fetched = new PackVoucherRebate.M2C_VOUCHER_REBATE_GET_AWARD();
                Dispatch(fetched, PackVoucherRebate.M2C_VOUCHER_REBATE_GET_AWARD.GetPBMsgInfo(), OpCodes_S2C.M2C_VOUCHER_REBATE_GET_AWARD);
                Assert.False(yes.interactable);
                Assert.Equal("LAGK_Finished", yes_text.text);
            }
            finally
            {
                UnityEngine.Object.DestroyImmediate(root);
                PluginMM.opeActivity.model.voucher_rebate_info = null;
            }
        }

        // the top bar's `btn-fuli` (function 234) opens the welfare group's operations panel (OpeActPanelFULI, group 53,
        // its own view): the welfare title, and of the menus' answer only the welfare group's menus
        [Fact]
        public void FuliPanelListsOnlyTheWelfareGroupsMenus()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var shown = new List<mygui2.MyPanel2>();
            Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            UnityEngine.GameObject go = null;
            OpeActPanelFULI panel = null;
            try
            {
                mygui2.MyPanel2.OnStartShowEvent += on_show;
                PluginMM.opeActivity.ShowActPanelByGroupId(53, 0); // MenuBar_Top's click on TopMenuType.Fuli
                panel = Assert.IsType<OpeActPanelFULI>(Assert.Single(shown));
                go = PanelView.Show("opeactpanelfuli.json", panel);
                Assert.Equal(Lang.GetString("act_ope_menu_fuli"), PanelView.Find(go, "tx").GetComponent<UnityEngine.UI.Text>().text);
                var msg = new B2C_OPE_ACTIVITY_MENUS_GET();
                msg.last_updated = 1;
                msg.arr_ope_act_menu = new List<PackOpeActivity.OpeActivityMenu> { Menu(5001, 0), Menu(5002, 53) };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_OPE_ACTIVITY_MENUS_GET, msg)); // decoded: hidden field names
                Assert.Null(PanelView.Find(go, "menuitem5001"));
                Assert.NotNull(PanelView.Find(go, "menuitem5002"));
            }
            finally
            {
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                PanelView.Hide(go);
                PluginApp.network = network;
                PluginMM.ope_act_comm.model.ope_act_menus.Clear();
            }
        }

        // the voucher top list page (OpeVoucherToplistLogic, in VTopActPanel: the wing group's top-menu panel, its view
        // vtopactpanel.json; the top menu's button hangs on the activity menus, hidden strings): its bottom tip redraws
        // on my charged gold's answer (its handlers of the model's events were never subscribed)
        [Fact]
        public void VoucherToplistPageRedrawsOnMyChargedGold()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var role = PluginMM.role.model.role;
            if (role == null)
                PluginMM.role.model.role = new entity.Character();
            var model = PluginMM.ope_act_comm.model;
            var uptime = typeof(OpeActivityCommModel).GetField("_ope_act_base_data_uptime", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            object old_uptime = uptime.GetValue(model);
            var panel = new VTopActPanel(2);
            panel.ope_vtop_logic.cur_opeinfo = new OpeActivityMenu { id = 9041 }; // as OpeActivityControl sets it
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("vtopactpanel.json", panel);
                var sel = PanelView.Find(go, "Toggle").GetComponent<UnityEngine.UI.List>().AddItem().GetComponent<UnityEngine.UI.Toggle>();
                sel.SetData(new entity.OpeActivityItem { id = 904101, activity_id = 9041,
                    c__voucher_etime = TimeUtils.GetServerTimeSec() + 3600 });
                sel.isOn = true;
                var tip = PanelView.Find(go, "countText_time").GetComponent<UnityEngine.UI.Text>();
                model.ope_act_bases_dic[9041] = new entity.OpeActivity { id = 9041 };
                uptime.SetValue(model, 1); // as the activities' answer stamps it (its field names are hidden strings)
                var total = new B2C_OPE_ACTIVITY_VTOP_MY_TOTAL_GOLD { vtop_my_total = 300 };
                int opcode = (int)OpCodes_S2C.B2C_OPE_ACTIVITY_VTOP_MY_TOTAL_GOLD;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(B2C_OPE_ACTIVITY_VTOP_MY_TOTAL_GOLD.GetPBMsgInfo(), total, opcode)));
                Assert.Equal(300, model.vtop_my_total_vgold);
                Assert.NotEmpty(tip.text); // (its text keys have no rows here)
            }
            finally
            {
                PanelView.Hide(go);
                model.ope_act_bases_dic.Remove(9041);
                uptime.SetValue(model, old_uptime);
                PluginMM.role.model.role = role;
                PluginApp.network = network;
            }
        }

        static PackOpeActivity.OpeActivityMenu Menu(int id, int group_id)
        {
            var menu = new PackOpeActivity.OpeActivityMenu();
            menu.id = id;
            menu.title = "m" + id;
            menu.panel_type_id = 3; // the activation code page
            menu.ope_gourp_id = group_id;
            menu.stime = 0;
            menu.etime = int.MaxValue;
            menu.order_by = 1;
            menu.func_open_id = 0;
            return menu;
        }

        // the gold-egg and red goddess pages' reward button (opeGetPetLogic.updateRewardBtn): a rank reward that can be
        // fetched (GetEnJoinTimes > 0, as the red dots count it) shows the button; a fetched one the got mark. It
        // collected the items that could not be joined, so the button lit for them and hid for a fetchable one (the two
        // buttons alone: their pages are operations-activity pages, whose views only hidden strings name)
        [Fact]
        public void GoldEggRewardButtonLitForAFetchableReward()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.ope_act_comm.model;
            var role = PluginMM.role.model.role;
            if (role == null)
                PluginMM.role.model.role = new entity.Character();
            var btn = PanelView.Node(null, "reward_button");
            var got = PanelView.Node(null, "have_give");
            var rewards = new List<entity.EquipItem>();
            var item = new entity.OpeActivityItem { id = 906101, activity_id = 9061, activity_item_sort_id = 3, exchange_reward_sort_id = 1,
                c__reward_equips = new List<entity.EquipItem> { new entity.EquipItem { equip_id = 21010101, stack_num = 1 } } };
            model.ope_act_bases_dic[9061] = new entity.OpeActivity { id = 9061 };
            model.ope_act_item_bases_dic[906101] = item;
            model.ch_act_items_dic[906101] = new ChOpeActivityItem { activity_item_id = 906101, join_times = 0 };
            model.en_join_times_dic[906101] = 1;
            try
            {
                opeGetPetLogic.updateRewardBtn(item, btn, rewards, got);
                Assert.True(btn.activeSelf);
                Assert.False(got.activeSelf);
                Assert.Single(rewards);
                model.en_join_times_dic[906101] = 0;
                model.ch_act_items_dic[906101].join_times = 1;
                opeGetPetLogic.updateRewardBtn(item, btn, rewards, got);
                Assert.False(btn.activeSelf);
                Assert.True(got.activeSelf);
            }
            finally
            {
                UnityEngine.Object.DestroyImmediate(btn);
                UnityEngine.Object.DestroyImmediate(got);
                model.ope_act_bases_dic.Remove(9061);
                model.ope_act_item_bases_dic.Remove(906101);
                model.ch_act_items_dic.Remove(906101);
                model.en_join_times_dic.Remove(906101);
                PluginMM.role.model.role = role;
            }
        }
    }
}
