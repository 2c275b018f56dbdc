extern alias server;
using System;
using System.Collections.Generic;
using PackDirectionalGift;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Directional gift: the server's gift offer reaches DirectionalGiftModel through the opcode map, and
    // DirectionalGiftControl shows the main UI's gift button while a gift waits to be bought or fetched.
    [Collection("UnityPlayerLoop")]
    public class DirectionalGiftTests
    {
        static DirectionalGiftInfo Gift(int id, int? purchased, int? rewarded)
        {
            var g = new DirectionalGiftInfo();
            g.gift_id = id;
            g.purchased_time = purchased;
            g.reward_time = rewarded;
            g.ext_value1 = "";
            g.voucher_amount = 600; // cents
            return g;
        }

        static void Dispatch(int end_time, params DirectionalGiftInfo[] gifts)
        {
            var msg = new B2C_DIRECTIONAL_GIFT_INFO();
            msg.end_time = end_time;
            msg.next_open_time = 0;
            msg.is_first = true; // the first notice of the day opens no panel
            msg.gift_info = new List<DirectionalGiftInfo>(gifts);
            PanelView.Dispatch(B2C_DIRECTIONAL_GIFT_INFO.GetPBMsgInfo(), msg, OpCodes_S2C.B2C_DIRECTIONAL_GIFT_INFO);
        }

        [Fact]
        public void GiftOfferReachesModelAndShowsTheGiftButtonWhileAGiftWaits()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            TimeUtils.SetServerTime(TimeUtils.GetClientTimeMs(), DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), 0);
            TimeUtils.UpdateFrame();
            int now = TimeUtils.GetServerTimeSec();
            var menu = PluginMM.mainui.top_menu2;
            try
            {
                Dispatch(now + 3600, Gift(1, null, null), Gift(2, now - 60, null));
                var info = PluginMM.direct_gift.model.GiftInfo;
                Assert.Equal(2, info.gift_info.Count);
                Assert.Equal(now - 60, info.gift_info[1].purchased_time);
                Assert.True(menu.IsLogicOpen(TopMenuType2.jxlb));

                // the offer is over: only a bought gift not yet fetched keeps the button
                Dispatch(now - 10, Gift(1, null, null), Gift(2, now - 60, now - 30));
                Assert.False(menu.IsLogicOpen(TopMenuType2.jxlb));
                Dispatch(now - 10, Gift(1, null, null), Gift(2, now - 60, null));
                Assert.True(menu.IsLogicOpen(TopMenuType2.jxlb));
            }
            finally
            {
                menu.SetLogicOpen(TopMenuType2.jxlb, false);
                PluginMM.direct_gift.model.GiftInfo = null;
            }
        }

        // a restart (role or account switch) drops the gift offer: the next role's main UI shows no gift button
        [Fact]
        public void RestartDropsTheOfferAndItsGiftButton()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            TimeUtils.SetServerTime(TimeUtils.GetClientTimeMs(), DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), 0);
            TimeUtils.UpdateFrame();
            int now = TimeUtils.GetServerTimeSec();
            var menu = PluginMM.mainui.top_menu2;
            try
            {
                Dispatch(now + 3600, Gift(1, null, null));
                Assert.True(menu.IsLogicOpen(TopMenuType2.jxlb));
                PluginMM.direct_gift.OnRestart();
                Assert.Null(PluginMM.direct_gift.model.GiftInfo);
                Assert.False(menu.IsLogicOpen(TopMenuType2.jxlb));
            }
            finally
            {
                menu.SetLogicOpen(TopMenuType2.jxlb, false);
                PluginMM.direct_gift.model.GiftInfo = null;
            }
        }

        // the panel's tables, as the game's start loads them
        static void LoadPanelTables()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.DirectionalGiftList.Clear();
            DB.DirectionalGiftMap.Clear();
            DB.ParseAndInitCsvData("DirectionalGift", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "DirectionalGift.xml")));
            PanelView.LoadEquipment();
        }

        // the panel built from its view lists the two gifts; a bought gift's button asks for its award, an unbought
        // one goes to the payment stand-in (unpaid) and sends nothing
        [Fact]
        public void PanelListsTheGiftsAndABoughtGiftsButtonAsksForItsAward()
        {
            LoadPanelTables();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            if (App.sdk == null)
                App.sdk = new DefaultSdk(); // as App's start makes it (the price and the payment read it)
            TimeUtils.SetServerTime(TimeUtils.GetClientTimeMs(), DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), 0);
            TimeUtils.UpdateFrame();
            int now = TimeUtils.GetServerTimeSec();
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            UnityEngine.GameObject go = null;
            try
            {
                Dispatch(now + 3600, Gift(1, null, null), Gift(2, now - 60, null));
                go = PanelView.Show("directionalgiftpanel.json", new DirectionalGiftPanel());
                var first = PanelView.Find(go, "DirectGift_1");
                var second = PanelView.Find(go, "DirectGift_2");
                Assert.Equal("gift 2", PanelView.Find(second, "Title").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal(2, PanelView.Find(first, "IconList").GetComponent<UnityEngine.UI.List>().ItemCount);
                Assert.EndsWith("$6", PanelView.Find(PanelView.Find(first, "_btn_getvc"), "Text").GetComponent<UnityEngine.UI.Text>().text);
                UnityEngine.Application.logMessageReceived += on_log;
                PanelView.Click(first, "_btn_getvc");
                Assert.DoesNotContain(sent, x => x.Contains("C2B_DIRECTIONAL_GIFT_AWARD"));
                PanelView.Click(second, "_btn_getvc");
                Assert.Contains(sent, x => x.Contains("C2B_DIRECTIONAL_GIFT_AWARD"));
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(go);
                PluginMM.mainui.top_menu2.SetLogicOpen(TopMenuType2.jxlb, false);
                PluginMM.direct_gift.model.GiftInfo = null;
                PluginApp.network = network;
            }
        }

        // a gift whose award was already fetched shows a greyed `_btn_getvc` (DirectionalGiftPanel_1) that takes no
        // taps and sends nothing
        [Fact]
        public void AFetchedGiftsButtonSendsNothing()
        {
            LoadPanelTables();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            TimeUtils.SetServerTime(TimeUtils.GetClientTimeMs(), DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), 0);
            TimeUtils.UpdateFrame();
            int now = TimeUtils.GetServerTimeSec();
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            UnityEngine.GameObject go = null;
            try
            {
                Dispatch(now + 3600, Gift(1, now - 100, now - 50), Gift(2, now - 100, null));
                go = PanelView.Show("directionalgiftpanel.json", new DirectionalGiftPanel());
                var btn = PanelView.Find(PanelView.Find(go, "DirectGift_1"), "_btn_getvc");
                Assert.False(btn.GetComponent<UnityEngine.UI.Button>().interactable);
                Assert.Equal("DirectionalGiftPanel_1", PanelView.Find(btn, "Text").GetComponent<UnityEngine.UI.Text>().text);
                UnityEngine.Application.logMessageReceived += on_log;
                PanelView.Click(PanelView.Find(go, "DirectGift_1"), "_btn_getvc");
                Assert.DoesNotContain(sent, x => x.Contains("C2B_DIRECTIONAL_GIFT_AWARD"));
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(go);
                PluginMM.mainui.top_menu2.SetLogicOpen(TopMenuType2.jxlb, false);
                PluginMM.direct_gift.model.GiftInfo = null;
                PluginApp.network = network;
            }
        }

        // the offer over with a bought gift not yet fetched: the top menu's timer (MenuBar_Top2's per-second update of
        // `btn-jxlb`) keeps the button the model opened for it (it closed it at the end time, so the bought gift could not
        // be fetched)
        [Fact]
        public void TopMenuKeepsTheGiftButtonAfterTheEndWhileABoughtGiftWaits()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            TimeUtils.SetServerTime(TimeUtils.GetClientTimeMs(), DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), 0);
            TimeUtils.UpdateFrame();
            int now = TimeUtils.GetServerTimeSec();
            var game_menu = PluginMM.mainui.top_menu2;
            var menu = new mainui.MenuBar_Top2();
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("top_menu_bar_root.json", menu);
                PluginMM.mainui.top_menu2 = menu;
                Dispatch(now - 10, Gift(1, null, null), Gift(2, now - 60, null));
                Assert.True(menu.IsLogicOpen(TopMenuType2.jxlb));
                typeof(mainui.MenuBar_Top2).GetMethod("UpdateJxlb", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(menu, null);
                Assert.True(menu.IsLogicOpen(TopMenuType2.jxlb));
            }
            finally
            {
                PluginMM.mainui.top_menu2 = game_menu;
                PanelView.Hide(go);
                PluginMM.direct_gift.model.GiftInfo = null;
            }
        }
    }
}
