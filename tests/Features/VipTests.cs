extern alias server;
using System;
using System.Collections.Generic;
using PackVip;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // VIP: the server's VIP gift info reaches VipModel through the opcode map, as the game joins it, and the
    // voucher panel's VIP tab shows its red dot while a gift of the role's VIP levels is not bought.
    [Collection("UnityPlayerLoop")]
    public class VipTests
    {
        const string RED_DOT = "voucher_flag_LEFT_FLAGS_VIP_GIT_PACK_REDDOT";

        static void Dispatch(List<int> bought)
        {
            var info = new vip_info();
            info.buyed_vip_gift = bought;
            var msg = new M2C_VIP_CH_VIP_INFO();
            msg.ch_vip_info = info;
            PanelView.Dispatch(M2C_VIP_CH_VIP_INFO.GetPBMsgInfo(), msg, OpCodes_S2C.M2C_VIP_CH_VIP_INFO);
        }

        [Fact]
        public void VipGiftInfoReachesModelAndRedDotFollowsUnboughtGifts()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.vip.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.EventVipGiftUpdate += on_update;
            try
            {
                int level = PluginMM.vip.VipLevel;
                Dispatch(new List<int>());
                Assert.Equal(1, updates);
                Assert.Empty(model.BuyedVipGift.buyed_vip_gift);
                Assert.True(mygui2.UILogic.HasFlag(RED_DOT)); // the gift of the role's own level is not bought

                var all = new List<int>();
                for (int i = 0; i <= level; i++) all.Add(i);
                Dispatch(all);
                Assert.Equal(2, updates);
                Assert.Equal(all, model.BuyedVipGift.buyed_vip_gift);
                Assert.False(mygui2.UILogic.HasFlag(RED_DOT)); // every gift up to the role's level bought
            }
            finally
            {
                model.EventVipGiftUpdate -= on_update;
            }
        }

        // the voucher panel adds its month card page in its show, once it is placed on its canvas (its view's root
        // waits inactive until then): the page is bound once to its node, and the VIP page's list fills as it shows;
        // its arrows step through the levels' gifts
        [Fact]
        public void VoucherPanelAddsItsMonthCardPageOnceAsItShows()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            MatchEggTests.LoadVipTable();
            GoddessPartyTests.LoadItems(server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory));
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var panel = new VoucherPanel();
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("voucherpanel.json", panel);
                Assert.True(panel.Visible);
                var page = (OpeActCardLogic)typeof(VoucherPanel).GetField("m_month_card", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(panel);
                Assert.True(page.LocalVisible); // bound to the panel's menu_month_card node
                Assert.NotNull(PanelView.Find(go, "vip_tequan_item 0"));
                Func<string> gift_num = () => PanelView.Find(PanelView.Find(go, "list_vipshuxing").GetComponent<UnityEngine.UI.List>().GetItem(0),
                    "item_stack_num").GetComponent<UnityEngine.UI.Text>().text;
                Assert.Equal("2", gift_num()); // the next level's (VIP 1) gift
                PanelView.Click(go, "btn_right"); // VIP 2's privileges and gift
                Assert.Equal("3", gift_num());
                PanelView.Click(go, "btn_left");
                Assert.Equal("2", gift_num());
                PanelView.Click(go, "btn_left"); // VIP 0: no level below it
                Assert.False(PanelView.Find(go, "btn_left").activeSelf);
                Assert.Same(panel, PanelView.ClickHides(go, "btn_close")); // MyPanel2's default close: the panel has none of its own
            }
            finally
            {
                PanelView.Hide(go);
                PluginApp.network = network;
            }
        }
    

        class CardPage : OpeActCardLogic
        {
            public void BindTo(UnityEngine.GameObject go) { Bind1(go); }
        }

        static void CardInfo(int status, int fetched_time)
        {
            var card = new PackRewardSpecial.ChRewardSpecial();
            card.id = 101;
            card.status = status;
            card.period_expire = TimeUtils.GetServerTimeSec() + 10 * 86400;
            card.fetched_time = fetched_time;
            card.en_fetch_num = 1;
            card.fetched_num = 0;
            card.en_fetch_stime = TimeUtils.GetServerTimeSec() - 86400;
            var data = new PackRewardSpecial.RewardSpecialData();
            data.sort_id = 1;
            data.rewards = new List<PackRewardSpecial.ChRewardSpecial> { card };
            data.last_updated = 1;
            data.sum_gold = 0;
            var msg = new PackRewardSpecial.M2C_REWARD_SPECIAL_INFO_GET();
            msg.arr_data = new List<PackRewardSpecial.RewardSpecialData> { data };
            PanelView.Dispatch(PackRewardSpecial.M2C_REWARD_SPECIAL_INFO_GET.GetPBMsgInfo(), msg, OpCodes_S2C.M2C_REWARD_SPECIAL_INFO_GET);
        }

        // The voucher panel's month card page (OpeActCardLogic, its view monthcard_lite.json) redraws on the special
        // rewards (its handlers were never subscribed): a held card's day fetched turns its button from fetch (506316)
        // to fetched (506315).
        [Fact]
        public void MonthCardPageRedrawsOnTheSpecialRewards()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            foreach (string table in new[] { "RewardSpecialBase" }) // row 101, its daily item
                DB.ParseAndInitCsvData(table, System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", table + ".xml")));
            PanelView.LoadEquipment();
            var root = PanelView.Load("monthcard_lite.json"); // the page's view, as its loader builds it under menu_month_card
            var text = PanelView.Find(root, "btn_buy").GetComponent<UnityEngine.UI.Text>();
            try
            {
                CardInfo(1, 0);
                new CardPage().BindTo(root);
                root.SetActive(true);
                Assert.Equal("506316", text.text);
                CardInfo(2, TimeUtils.GetServerTimeSec());
                Assert.Equal("506315", text.text);
                // the month card info (its level's picture; MonthCardUpdateEvent never subscribed) redraws it too
                var logs = new List<string>();
                UnityEngine.Application.LogCallback on_log = (msg, trace, type) => logs.Add(msg);
                UnityEngine.Application.logMessageReceived += on_log;
                var mcard = new PackRewardSpecial.M2C_REWARD_SPECIAL_MONTH_CARD_INFO();
                mcard.mcard_level = 2;
                mcard.mcard_2_daily_golds = new List<int> { 10, 20, 30 };
                int op = (int)OpCodes_S2C.M2C_REWARD_SPECIAL_MONTH_CARD_INFO;
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(PackRewardSpecial.M2C_REWARD_SPECIAL_MONTH_CARD_INFO.GetPBMsgInfo(), mcard, op)));
                UnityEngine.Application.logMessageReceived -= on_log;
                Assert.Contains(logs, l => l.Contains("month_card_lv_2"));
            }
            finally
            {
                PluginMM.reward_special.model.month_card_info = null;
                PanelView.Hide(root);
            }
        }

        // the voucher panel's gift tab shows its gift page: a row per VipBase gift (levels above 9 wait for VIP 6),
        // whose buy button takes taps only for the role's own VIP levels
        [Fact]
        public void VoucherPanelGiftTabListsTheVipGifts()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            MatchEggTests.LoadVipTable();
            GoddessPartyTests.LoadItems(server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory));
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("voucherpanel.json", new VoucherPanel());
                Assert.False(PanelView.Find(go, "gift").activeSelf);
                PanelView.Find(go, "menu_gift").GetComponent<UnityEngine.UI.Toggle>().isOn = true;
                Assert.True(PanelView.Find(go, "gift").activeSelf);
                Assert.False(PanelView.Find(go, "vip").activeSelf);
                var rows = new List<UnityEngine.GameObject>();
                foreach (UnityEngine.Transform t in PanelView.Find(go, "panel_gift").transform)
                    if (t.gameObject.activeSelf) rows.Add(t.gameObject);
                Assert.Equal(10, rows.Count); // levels 0 to 9 for a VIP 0 role
                Assert.True(PanelView.Find(rows[0], "button_buy").GetComponent<UnityEngine.UI.Button>().interactable);
                Assert.False(PanelView.Find(rows[1], "button_buy").GetComponent<UnityEngine.UI.Button>().interactable);
            }
            finally
            {
                PanelView.Hide(go);
                PluginApp.network = network;
            }
        }
    

        // the fashion month card tab shows its page: the fashion of the shop's list on the role's model, the month
        // card's gold (the voucher mall good of its sort) and, without the card, the buy button; the role's own state
        // the page asks for redraws it (its handlers were never subscribed): a card held greys the buy button
        [Fact]
        public void VoucherPanelFashionMonthTabShowsTheShopsFashion()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            MatchEggTests.LoadVipTable();
            GoddessPartyTests.LoadItems(repo);
            if (!DB.EquipBaseMap.HasKey(10130001))
            {
                PanelView.LoadEquipment();
            }
            if (!DB.ShiZhuangShopMap.HasKey(1))
                DB.ParseAndInitCsvData("ShiZhuangShop", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "ShiZhuangShop.xml")));
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            if (App.sdk == null)
                App.sdk = new DefaultSdk(); // as App's start makes it (its price reads it)
            var mall = new PackVoucherMall.VoucherMall();
            mall.id = 901;
            mall.sort_id = (int)ShopType.ShopType_YueShiZhuang;
            mall.get_gold = 300;
            mall.voucher_amount = 30;
            var info = new PackVoucherMall.M2C_VOUCHER_MALL_INFO_GET();
            info.arr_voucher_mall = new List<PackVoucherMall.VoucherMall> { mall };
            info.last_updated = 1;
            int opcode = (int)OpCodes_S2C.M2C_VOUCHER_MALL_INFO_GET;
            Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(PackVoucherMall.M2C_VOUCHER_MALL_INFO_GET.GetPBMsgInfo(), info, opcode)));
            var shop = new PackShiZhuangShop.B2C_SHIZHUANGSHOP_GLOBAL();
            shop.shopItemIds = new List<int> { 1 };
            opcode = (int)OpCodes_S2C.B2C_SHIZHUANGSHOP_GLOBAL;
            Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(PackShiZhuangShop.B2C_SHIZHUANGSHOP_GLOBAL.GetPBMsgInfo(), shop, opcode)));
            UnityEngine.GameObject go = null, month_go = null;
            var shown = new List<mygui2.MyPanel2>();
            Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            try
            {
                go = PanelView.Show("voucherpanel.json", new VoucherPanel());
                PanelView.Find(go, "menu_shizhuang").GetComponent<UnityEngine.UI.Toggle>().isOn = true;
                Assert.True(PanelView.Find(go, "shizhaung").activeSelf);
                Assert.Equal(DB.EquipBaseMap[10130001].title, PanelView.Find(go, "text_guige").GetComponent<UnityEngine.UI.Text>().text);
                Assert.True(PanelView.Find(go, "panelqianggou").GetComponent<UnityEngine.UI.Button>().interactable); // no card yet
                var self = new PackShiZhuangShop.M2C_SHIZHUANGSHOP_SELF(); // the role's own state, asked for as the page shows
                self.hasMonthCard = true;
                self.had_buy_itemIds = new List<int>();
                self.expire_sec = 0;
                self.buy_times = 1;
                opcode = (int)OpCodes_S2C.M2C_SHIZHUANGSHOP_SELF;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(PackShiZhuangShop.M2C_SHIZHUANGSHOP_SELF.GetPBMsgInfo(), self, opcode)));
                Assert.False(PanelView.Find(go, "panelqianggou").GetComponent<UnityEngine.UI.Button>().interactable); // redrawn: held
                // a held card's `shangxian` opens the card's month table (ShiZhuangMonthPanel): twelve months, the
                // bound-gold rebate growing by 50 a month from 100
                mygui2.MyPanel2.OnStartShowEvent += on_show;
                PanelView.Click(go, "shangxian");
                var month = Assert.IsType<ShiZhuangMonthPanel>(Assert.Single(shown));
                Assert.Equal(901, month.info.id);
                month_go = PanelView.Show("shizhuangmonthpanel.json", month);
                var rows = PanelView.Find(month_go, "rulelist").GetComponent<UnityEngine.UI.List>();
                Assert.Equal(12, rows.ItemCount);
                Assert.Equal(Lang.GetString("25005", 12, 300, 650), PanelView.Find(rows.GetItem(11), "title").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                if (month_go != null)
                    UnityEngine.Object.DestroyImmediate(month_go);
                PanelView.Hide(go);
                PluginApp.network = network;
                PluginMM.shop.model.shizhuangitems = null;
                PluginMM.shop.model.haveMonthCard = false;
                PluginMM.shop.model.monthcard_num = 0;
            }
        }
    }
}
