extern alias server;
using System;
using System.Collections.Generic;
using System.IO;
using PackVoucherGiftGroup;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Special gift: the server's gift group of sort 1 (B2C_VOUCHER_GIFT_GROUP_INFO) reaches VoucherModel, which keeps
    // it, and VoucherControl opens the top menu's special-gift button; SpecialGiftPanel, built from its shipped view
    // (specialgiftpanel.json), lists the rewards (RewardSpecialBase 601) and the gift's free items (VoucherGiftGroup),
    // and its buttons open the recharge, ask for the free award, or close it.
    [Collection("UnityPlayerLoop")]
    public class SpecialGiftTests
    {
        static void GroupInfo(int sort_id, int end_time)
        {
            var gift = new VoucherGiftGroupInfo();
            gift.gift_id = 1;
            gift.ext_value1 = "";
            gift.voucher_amount = 300;
            var msg = new B2C_VOUCHER_GIFT_GROUP_INFO();
            msg.end_time = end_time;
            msg.sort_id = sort_id;
            msg.gift_info = new List<VoucherGiftGroupInfo> { gift };
            // handed on as decoded; the gift's statuses are left out, as unset
            Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_VOUCHER_GIFT_GROUP_INFO, msg));
        }

        [Fact]
        public void SortOnesGiftOpensTheTopButtonAndThePanelsButtonsWork()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string data = Path.Combine(server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory), "003_Assets", "data", "producedata2");
            foreach (string type in new[] { "RewardSpecialBase", "VoucherGiftGroup" })
                DB.ParseAndInitCsvData(type, File.ReadAllText(Path.Combine(data, type + ".xml")));
            PanelView.LoadEquipment();
            TimeUtils.SetServerTime(TimeUtils.GetClientTimeMs(), DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), 0);
            TimeUtils.UpdateFrame();
            int now = TimeUtils.GetServerTimeSec();
            if (mygui2.UIChain.PanelList == null)
                mygui2.UIChain.Init(); // as BaseApp's start, so the voucher panel shown here can be hidden again
            var menu = PluginMM.mainui.top_menu2;
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            PluginMM.role.model.role.prof = 1;
            var sent = new List<string>();
            var unwatch = PanelView.WatchSends("C2B_VOUCHER_GIFT_GROUP_AWARD", sent);
            var shown = new List<mygui2.MyPanel2>();
            Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            string select_id = VoucherPanel.selectID;
            UnityEngine.GameObject go = null;
            mygui2.MyPanel2.OnStartShowEvent += on_show;
            try
            {
                GroupInfo(2, now + 3600); // another sort: not the special gift
                Assert.False(menu.IsLogicOpen(TopMenuType2.specialgift));
                GroupInfo(1, now + 3600);
                Assert.True(menu.IsLogicOpen(TopMenuType2.specialgift));

                var panel = new SpecialGiftPanel();
                typeof(mygui2.MyPanel2).GetField("_show", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(panel, true); // as its Show (its close is a plain Hide)
                go = PanelView.Show("specialgiftpanel.json", panel);
                // profession 1's weapon and 601's item; the gift's two free items
                Assert.Equal(2, go.transform.Find("Panel_Left/Scoreboard/Scorollview/List").GetComponent<UnityEngine.UI.List>().ItemCount);
                Assert.Equal(2, go.transform.Find("Panel_Left/Scorollview/List").GetComponent<UnityEngine.UI.List>().ItemCount);
                Assert.Equal("special gift 1", PanelView.Find(go, "Label_Gift").GetComponent<UnityEngine.UI.Text>().text);

                PanelView.Click(go, "Btn_Get"); // free award not yet open (status 0): the recharge
                Assert.Contains(shown, p => p is VoucherPanel);
                Assert.Empty(sent);

                // status 1 (the award waits), set here
                PluginMM.voucher.model._special_gift_info.gift_info[0].free_reward_status = 1;
                PanelView.Click(go, "Btn_Get");
                Assert.Single(sent);
                Assert.Contains("gift_id = 1", sent[0]);
                PanelView.Click(go, "Btn_Close");
                Assert.False(panel.IsShow);
            }
            finally
            {
                unwatch();
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                PanelView.Hide(go);
                mygui2.UIManager.HidePanel("VoucherPanel");
                VoucherPanel.selectID = select_id;
                menu.SetLogicOpen(TopMenuType2.specialgift, false);
                PluginMM.voucher.model.OnRestart();
                PluginMM.role.model.role = role;
            }
        }

        // the gift's statuses come in its message's fields 4-6, which were registered under names no member has (the
        // codec could neither write nor read them): a gift whose free award is taken (status 2) closes the top button
        [Fact]
        public void TakenFreeAwardThroughTheCodecClosesTheTopButton()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            TimeUtils.SetServerTime(TimeUtils.GetClientTimeMs(), DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), 0);
            TimeUtils.UpdateFrame();
            int now = TimeUtils.GetServerTimeSec();
            var menu = PluginMM.mainui.top_menu2;
            try
            {
                GroupInfo(1, now + 3600);
                Assert.True(menu.IsLogicOpen(TopMenuType2.specialgift));
                var gift = new VoucherGiftGroupInfo { gift_id = 1, ext_value1 = "", voucher_amount = 300, purchased_time = now - 60, free_reward_status = 2 };
                var msg = new B2C_VOUCHER_GIFT_GROUP_INFO { end_time = now + 3600, sort_id = 1, gift_info = new List<VoucherGiftGroupInfo> { gift } };
                int op = (int)OpCodes_S2C.B2C_VOUCHER_GIFT_GROUP_INFO;
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(B2C_VOUCHER_GIFT_GROUP_INFO.GetPBMsgInfo(), msg, op)));
                Assert.Equal(2, PluginMM.voucher.model._special_gift_info.gift_info[0].free_reward_status);
                Assert.False(menu.IsLogicOpen(TopMenuType2.specialgift));
            }
            finally
            {
                menu.SetLogicOpen(TopMenuType2.specialgift, false);
                PluginMM.voucher.model.OnRestart();
            }
        }
    }
}
