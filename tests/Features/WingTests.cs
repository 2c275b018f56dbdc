extern alias server;
using System;
using System.Collections;
using System.Collections.Generic;
using PackWing;
using UnityEngine;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Wing: the server's wing info and figure switch reach WingModel through the opcode map, as the game joins it.
    // A wing item's tips (WingTipView, as an item box's tap opens it for a wing not owned; tables EquipCBBase, WingUpgrade).
    [Collection("UnityPlayerLoop")]
    public class WingTests
    {
        [Fact]
        public void ServerWingInfoAndFigureSwitchReachModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.wing.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.OnWingUpdate += on_update;
            try
            {
                // M2C_WING_GET_BASE_INFO's field names only hidden strings hold, so it cannot cross the wire:
                // it is handed to the opcode map as the decoder would hand it on
                var info = new M2C_WING_GET_BASE_INFO();
                info.level = 3;
                info.quality = 2;
                info.eat_exp = 40;
                info.total_exp = 340;
                info.figure = 7;
                info.is_show = true;
                info.fight_capacity = 900;
                info.figure_list = new List<uint> { 7, 8 };
                info.exp_figures = new Hashtable { { 12, 3600 } };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_WING_GET_BASE_INFO, info));
                Assert.Equal(1, updates);
                Assert.True(model.HasWing());
                Assert.Equal(3, model.RoleWingInfo.level);
                Assert.Equal(2, model.RoleWingInfo.quality);
                Assert.Equal(340, model.RoleWingInfo.total_exp);
                Assert.Equal(new List<int> { 7, 8 }, model.RoleWingInfo.figure_list);
                Assert.Contains(12, model.RoleWingInfo.all_figures); // a timed figure is owned too

                var sw = new M2C_WING_SWITH_FIGURE();
                sw.figure = 8;
                sw.is_show = false;
                int opcode = (int)OpCodes_S2C.M2C_WING_SWITH_FIGURE;
                object decoded = Wire.EncodeDecode(M2C_WING_SWITH_FIGURE.GetPBMsgInfo(), sw, opcode);
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, decoded));
                Assert.Equal(2, updates);
                Assert.Equal(8, model.RoleWingInfo.figure);
                Assert.False(model.RoleWingInfo.is_show);
                Assert.Equal(3, model.RoleWingInfo.level); // a switch keeps the wing's level
            }
            finally
            {
                model.OnWingUpdate -= on_update;
            }
        }

        [Fact]
        public void WingInfoOfQualityZeroMeansNoWingYet()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.wing.model;
            var info = new M2C_WING_GET_BASE_INFO();
            info.level = 0;
            info.quality = 0; // the role has not worn its first wing
            info.eat_exp = 0;
            info.total_exp = 0;
            info.figure = 0;
            info.is_show = false;
            info.fight_capacity = 0;
            info.figure_list = new List<uint>();
            Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_WING_GET_BASE_INFO, info));
            Assert.NotNull(model.RoleWingInfo);
            Assert.False(model.HasWing());
            Assert.Empty(model.figure_list); // the figures of an earlier answer are gone
        }

        [Fact]
        public void WingItemTipsShowItsWingUpgradeValues()
        {
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            string dir = System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2");
            DB.WingUpgradeList.Clear();
            DB.ParseAndInitCsvData("WingUpgrade", System.IO.File.ReadAllText(System.IO.Path.Combine(dir, "WingUpgrade.xml")));
            DB.EquipCBBaseList.Clear();
            DB.ParseAndInitCsvData("EquipCBBase", System.IO.File.ReadAllText(System.IO.Path.Combine(dir, "EquipCBBase.xml")));
            if (!DB.EquipBaseMap.HasKey(10121001))
                DB.EquipBaseMap.Add(10121001, DB.EquipCBBaseList[0]);
            var saved = PluginMM.wing.model.RoleWingInfo;
            PluginMM.wing.model.RoleWingInfo = null; // no wing of its own: the item's tips alone
            GameObject go = null;
            try
            {
                // as WingTipView.ShowBagWing(equip base) sets it up
                var panel = new WingTipView { canOperate = false, Prof = 1, itemid = 10121001, Level = 0, Quality = 3 };
                go = PanelView.Show("wingtipview.json", panel);
                Func<string, string> text = n => go.transform.Find("othertip/" + n).GetComponent<UnityEngine.UI.Text>().text;
                Assert.False(PanelView.Find(go, "mytip").activeSelf);
                Assert.Equal("wing 1", text("FightVal"));
                Assert.Equal("100", text("Fight")); // max_hp 200 / 2
                Assert.Equal("10/8", text("base_pro"));
                Assert.Equal("30/20 4 6", text("fightpro"));
                Assert.False(PanelView.Find(go, "btnForge").activeSelf); // not the role's own item
                Assert.Same(panel, PanelView.ClickHides(go, "btn_close")); // MyPanel2's default close: its way out
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.wing.model.RoleWingInfo = saved;
            }
        }

        // the wing page's merge list (WingListView, as its view_result / Button_wupin opens it with the bag's wings)
        // draws a row per wing: its item box carries the marks the box drawing looks up by name (it threw at item_icon)
        static GameObject MergeList(out WingListView panel)
        {
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.EquipCBBaseList.Clear();
            DB.ParseAndInitCsvData("EquipCBBase", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "EquipCBBase.xml")));
            if (!DB.EquipBaseMap.HasKey(10121001))
                DB.EquipBaseMap.Add(10121001, DB.EquipCBBaseList[0]);
            panel = new WingListView { ViewType = WingListViewType.MergeViewType };
            panel.itemlist = new List<entity.ChItemPackage> { new entity.ChItemPackage { equip_id = 10121001, ch_equip_id = 5, stack_num = 1 } };
            return PanelView.Show("winglistview.json", panel);
        }

        [Fact]
        public void MergeListDrawsTheBagsWings()
        {
            WingListView panel;
            GameObject go = null;
            try
            {
                go = MergeList(out panel);
                var row = go.transform.Find("ItemList").GetChild(1);
                Assert.Equal("wing 1", row.Find("Title").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Same(panel.itemlist[0], mygui_ext.GetData(row.Find("ConsumeButton").gameObject)); // its pick
                // the player who wants none of them leaves the list by its close button (MyPanel2's default btn_close):
                // the view had none, and only a pick hid it
                Assert.Same(panel, PanelView.ClickHides(go, "btn_close"));
            }
            finally
            {
                PanelView.Hide(go);
            }
        }

        // the role panel's wing page (WingUILogic on its shipped view, as the panel binds it) for a role with a wing of
        // quality 3 at level 2 (figure 7), on the shipped WingUpgrade and WingFigure rows
        static GameObject WingPage(WingUILogic page, out List<entity.ChWingUpgradeBase> rows, out entity.ChWing wing)
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            PanelView.Ready();
            rows = new List<entity.ChWingUpgradeBase>(DB.WingUpgradeList);
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            foreach (string table in new[] { "WingUpgrade", "WingFigure" })
                DB.ParseAndInitCsvData(table, System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", table + ".xml")));
            wing = PluginMM.wing.model.RoleWingInfo;
            PluginMM.wing.model.RoleWingInfo = new entity.ChWing { level = 2, quality = 3, eat_exp = 40, total_exp = 340, figure_list = new List<int> { 7 } };
            var panel = GoddessXianjiTests.ShippedView(repo, "mainrolepanel");
            PanelView.Bind(page, panel.transform.Find("avatar/WingLogic").gameObject);
            return panel;
        }

        static void CloseWingPage(GameObject panel, WingUILogic page, List<entity.ChWingUpgradeBase> rows, entity.ChWing wing)
        {
            typeof(mygui2.UILogic).GetMethod("Unbind1", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(page, null);
            UnityEngine.Object.DestroyImmediate(panel);
            DB.WingUpgradeList.Clear();
            DB.WingUpgradeList.AddRange(rows);
            PluginMM.wing.model.RoleWingInfo = wing;
            WingUILogic.MixItem = null;
        }

        // it draws the wing's exp to the next level; it threw at the wing's box (the view's wing boxes lacked the marks
        // WingUtils.SetWingBox looks up by name: level, feiyi_icon, name, num)
        [Fact]
        public void WingPageShowsTheRolesWing()
        {
            var page = new WingUILogic();
            List<entity.ChWingUpgradeBase> rows;
            entity.ChWing wing;
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character { prof = 1 };
            GameObject panel = null;
            try
            {
                panel = WingPage(page, out rows, out wing);
                try
                {
                    Assert.True(page.FindChild("chibang_zimu/root_param").activeSelf);
                    Assert.Equal("40/120", page.FindChild<UnityEngine.UI.Text>("chibang_zimu/Group_next/Slider_jindu/Number_Text").text); // 100 + 10 a level
                    Assert.Equal("2", page.FindChild<UnityEngine.UI.Text>("Horizontal/Group_wupin/chibang_zimu/root_zhaocai/default_top/level").text);
                }
                finally
                {
                    CloseWingPage(panel, page, rows, wing);
                }
            }
            finally
            {
                PluginMM.role.model.role = role;
            }
        }

        // a wing stone picked from the merge list (ShowWingPanel sets the page's MixItem) is merged by view_result
        // (C2M_WING_MERGE); the answer (M2C_WING_MERGE) drops the pick and redraws the page (OnMergeResp was never
        // called: the spent stone stayed picked, and view_result asked to merge it again)
        [Fact]
        public void MergeAnswerDropsTheSpentPick()
        {
            var page = new WingUILogic();
            List<entity.ChWingUpgradeBase> rows;
            entity.ChWing wing;
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character { prof = 1 };
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network();
            GoddessPartyTests.LoadItems(server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory)); // the wing stone 21021001
            WingUILogic.MixItem = new entity.ChItemPackage { equip_id = 21021001, ch_equip_id = 6, stack_num = 1 };
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => { if (text.Contains("C2M_WING_MERGE")) sent.Add(text); };
            var notice_go = PanelView.Notice();
            GameObject panel = null;
            try
            {
                panel = WingPage(page, out rows, out wing);
                try
                {
                    var result = page.FindChild<UnityEngine.UI.Text>("view_result");
                    Assert.Equal(Lang.GetString("224536"), result.text); // merge
                    UnityEngine.Application.logMessageReceived += on_log;
                    PanelView.Click(panel, "view_result");
                    Assert.Single(sent);
                    int opcode = (int)OpCodes_S2C.M2C_WING_MERGE;
                    Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_WING_MERGE.GetPBMsgInfo(), new M2C_WING_MERGE(), opcode)));
                    Assert.Null(WingUILogic.MixItem);
                    Assert.Equal(Lang.GetString("623452"), result.text);
                }
                finally
                {
                    CloseWingPage(panel, page, rows, wing);
                }
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.NoticeBack(notice_go);
                WingUILogic.MixItem = null;
                PluginMM.role.model.role = role;
                PluginApp.network = network;
            }
        }

        // A wing shared in chat: the tap on its link (the chat model's link event, as the chat bar hands on the link's
        // id) opens the wing's tips with the shared level, quality and profession (PackageControl's call passed them in
        // another order than WingTipView.ShowShareTip takes them)
        [Fact]
        public void SharedWingLinkOpensItsTipsWithItsLevelAndProfession()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var shown = (System.Collections.IList)typeof(mygui2.MyPanel2).GetField("_show_panel_list", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            PluginMM.chat_sys.model.TriggerChatLinkEvent(ChatSysModel.CHAT_LINK_WING + "?level=4&item_id=10121001&chequality=3&figureid=0&prof=2");
            WingTipView tip = null;
            foreach (object p in shown) if (p is WingTipView) tip = (WingTipView)p;
            Assert.NotNull(tip);
            shown.Remove(tip);
            Assert.Equal(4, tip.Level);
            Assert.Equal(3, tip.Quality);
            Assert.Equal(0, tip.figureid); // no figure: the tips show the wing item itself
            Assert.Equal(2, tip.Prof);
        }
    }
}
