extern alias server;
using System;
using System.Collections.Generic;
using System.IO;
using PackOpenFunc;
using PackRewardSpecial;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Recharge: the first-charge reward's state (special reward 601) as the server sends it decides whether the main
    // UI's top menu offers the first charge or the recharge, through VoucherControl as the game joins it.
    [Collection("UnityPlayerLoop")]
    public class RechargeTests
    {
        static ChRewardSpecial FirstCharge(int status)
        {
            var c = new ChRewardSpecial();
            c.id = entity.RewardSpecialDefs.REWARD_SPECIAL_ID_FRIST_VOUCHER;
            c.status = status;
            c.period_expire = 0;
            c.fetched_time = 0;
            c.en_fetch_num = 1;
            c.fetched_num = 0;
            c.en_fetch_stime = 0;
            return c;
        }

        static void InfoGet(int status)
        {
            var data = new RewardSpecialData();
            data.sort_id = entity.RewardSpecialDefs.REWARD_SPECIAL_SORT_FRIST_VOUCHER;
            data.rewards = new List<ChRewardSpecial> { FirstCharge(status) };
            data.last_updated = 1;
            data.sum_gold = 0;
            var msg = new M2C_REWARD_SPECIAL_INFO_GET();
            msg.arr_data = new List<RewardSpecialData> { data };
            PanelView.Dispatch(M2C_REWARD_SPECIAL_INFO_GET.GetPBMsgInfo(), msg, OpCodes_S2C.M2C_REWARD_SPECIAL_INFO_GET);
        }

        [Fact]
        public void FirstChargeStateSwitchesTheTopMenuBetweenFirstChargeAndRecharge()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.ParseAndInitCsvData("RewardSpecialBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "RewardSpecialBase.xml")));
            var menu = PluginMM.mainui.top_menu;
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            PluginMM.role.model.role.level = 1;
            try
            {
                PanelView.OpenFuncs(5); // recharge (function 84) not open: neither shows
                InfoGet(1);
                Assert.False(menu.IsLogicOpen(TopMenuType.ShouChong));
                Assert.False(menu.IsLogicOpen(TopMenuType.ChongZhi));

                PanelView.OpenFuncs(5, 84);
                InfoGet(1); // the first charge's reward waits: the first-charge button
                Assert.True(menu.IsLogicOpen(TopMenuType.ShouChong));

                var upd = new M2C_REWARD_SPECIAL_INFO_UPDATE();
                upd.sort_id = entity.RewardSpecialDefs.REWARD_SPECIAL_SORT_FRIST_VOUCHER;
                upd.rewards = new List<ChRewardSpecial> { FirstCharge(2) }; // fetched: the recharge button instead
                int opcode = (int)OpCodes_S2C.M2C_REWARD_SPECIAL_INFO_UPDATE;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_REWARD_SPECIAL_INFO_UPDATE.GetPBMsgInfo(), upd, opcode)));
                Assert.False(menu.IsLogicOpen(TopMenuType.ShouChong));
                Assert.True(menu.IsLogicOpen(TopMenuType.ChongZhi));
            }
            finally
            {
                PluginMM.role.model.role = role;
                PluginMM.voucher.OnRestart();
                PluginMM.func_open.model.OnRestart();
            }
        }

        // the first-charge panel built from its view: with the reward waiting its button fetches it, before the first
        // charge it opens the recharge (the voucher panel)
        [Fact]
        public void FirstChargeButtonFetchesAWaitingRewardOrOpensTheRecharge()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.ParseAndInitCsvData("RewardSpecialBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "RewardSpecialBase.xml")));
            PanelView.LoadEquipment();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            if (mygui2.UIChain.PanelList == null)
                mygui2.UIChain.Init(); // as BaseApp's start, so a voucher panel another test showed can be hidden again
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            var shown = new List<mygui2.MyPanel2>();
            Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            UnityEngine.GameObject go = null;
            string select_id = VoucherPanel.selectID;
            mygui2.MyPanel2.OnStartShowEvent += on_show;
            try
            {
                InfoGet(1);
                go = PanelView.Show("firstchargepanel.json", new FirstChargePanel());
                Assert.Equal(2, PanelView.Find(go, "wq_list").GetComponent<UnityEngine.UI.List>().ItemCount); // weapon + item
                UnityEngine.Application.logMessageReceived += on_log;
                PanelView.Click(go, "wq_button_ch");
                Assert.Contains(sent, x => x.Contains("C2M_REWARD_SPECIAL_FETCH"));
                Assert.DoesNotContain(shown, p => p is VoucherPanel);
                sent.Clear();
                InfoGet(0); // not charged yet
                PanelView.Click(go, "wq_button_ch");
                Assert.DoesNotContain(sent, x => x.Contains("C2M_REWARD_SPECIAL_FETCH"));
                Assert.Contains(shown, p => p is VoucherPanel);
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                PanelView.Hide(go);
                mygui2.UIManager.HidePanel("VoucherPanel");
                VoucherPanel.selectID = select_id;
                PluginMM.voucher.OnRestart();
                PluginApp.network = network;
            }
        }

        // charge-continue (consecutive recharge days): the server's state opens the recharge kind within its time and
        // level range, and a reachable day's award counts as waiting; the consume kind stays apart
        [Fact]
        public void ChargeContinueOpensWithinItsTimeAndLevelsAndSeesWaitingAwards()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            TimeUtils.SetServerTime(TimeUtils.GetClientTimeMs(), DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), 0);
            TimeUtils.UpdateFrame();
            int now = TimeUtils.GetServerTimeSec();
            var model = PluginMM.chargeconu.model;
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            PluginMM.role.model.role.level = 20;
            try
            {
                var msg = new PackLianXuVC.M2C_LIANXU_V_C_MAIN();
                msg.sort_id = ChargeContinueModel.CHARGE_TYPE;
                msg.day_num = 1;
                msg.cur_num = 60;
                msg.lianxu_day = 1;
                msg.begin_time = now - 60;
                msg.end_time = now + 3600;
                msg.character_level_min = 10;
                msg.character_level_max = 30;
                msg.distance_day = 0;
                var day = new PackLianXuVC.LianXuVCDayAward();
                day.total_day_num = 1;
                day.status = 1;
                day.equips = new List<PackActive.equip_info>();
                msg.awards = new List<PackLianXuVC.LianXuVCDayAward> { day };
                msg.data = new List<PackLianXuVC.LianXuVCDetail>();
                int opcode = (int)OpCodes_S2C.M2C_LIANXU_V_C_MAIN;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(PackLianXuVC.M2C_LIANXU_V_C_MAIN.GetPBMsgInfo(), msg, opcode)));
                Assert.True(model.IsOpen(ChargeContinueModel.CHARGE_TYPE));
                Assert.True(model.HaveRewardCanGet(ChargeContinueModel.CHARGE_TYPE));
                Assert.False(model.IsOpen(ChargeContinueModel.CONSUME_TYPE));

                PluginMM.role.model.role.level = 31; // above the level range
                Assert.False(model.IsOpen(ChargeContinueModel.CHARGE_TYPE));
            }
            finally
            {
                PluginMM.role.model.role = role;
                model.OnRestart();
            }
        }

        // the charge-continue page (ChargeContinueLogic, an operations-activity page; no view: OpeActivityPanel hangs
        // its pages under a node only a hidden string names) on the children its code looks up: it now reads its model
        // (the field was never set) and redraws on the model's answers (never subscribed): the fetched day shows its
        // fetched mark instead of its button
        [Fact]
        public void ChargeContinuePageRedrawsAFetchedDay()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            PanelView.Ready(); // as BaseApp's start: bundles and the lists' item cache
            var model = PluginMM.chargeconu.model;
            var root = PanelView.Node(null, "charge_page");
            foreach (string text in new[] { "TimeOut", "DayNum", "day_name" })
                PanelView.Node(root, text).AddComponent<UnityEngine.UI.Text>();
            PanelView.Node(root, "bar").AddComponent<UnityEngine.UI.ClipSlider>();
            var item = PanelView.Node(root, "List/item");
            item.AddComponent<UnityEngine.EventSystems.UIState>();
            foreach (string text in new[] { "DayNum", "Num" })
                PanelView.Node(item, text).AddComponent<UnityEngine.UI.Text>();
            PanelView.Node(item, "List/equip").AddComponent<UnityEngine.EventSystems.UIState>();
            PanelView.Node(item, "List").AddComponent<UnityEngine.UI.List>().item_proto_id = "equip";
            PanelView.Node(item, "shiren");
            PanelView.Node(item, "Got");
            item.transform.parent.gameObject.AddComponent<UnityEngine.UI.List>().item_proto_id = "item";
            PanelView.Node(root, "Days/day").AddComponent<UnityEngine.EventSystems.UIState>();
            PanelView.Node(root, "Days").AddComponent<UnityEngine.UI.List>().item_proto_id = "day";
            var main = new PackLianXuVC.M2C_LIANXU_V_C_MAIN();
            main.sort_id = ChargeContinueModel.CHARGE_TYPE;
            main.day_num = 1;
            main.cur_num = 60;
            main.lianxu_day = 1;
            main.distance_day = 7;
            main.begin_time = TimeUtils.GetServerTimeSec() - 60;
            main.end_time = TimeUtils.GetServerTimeSec() + 3600;
            main.character_level_min = 1;
            main.character_level_max = 100;
            main.awards = new List<PackLianXuVC.LianXuVCDayAward>();
            var day = new PackLianXuVC.LianXuVCDetail();
            day.cond_num = 60;
            day.status = 1; // reached, not fetched
            day.equips = new List<PackActive.equip_info>();
            main.data = new List<PackLianXuVC.LianXuVCDetail> { day };
            try
            {
                int opcode = (int)OpCodes_S2C.M2C_LIANXU_V_C_MAIN;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(PackLianXuVC.M2C_LIANXU_V_C_MAIN.GetPBMsgInfo(), main, opcode)));
                var page = new GamePlugins.ChargeContinueLogic();
                page.sortid = ChargeContinueModel.CHARGE_TYPE;
                PanelView.Bind(page, root); // shows it: the page is active
                var shown = PanelView.Find(root, "item60");
                Assert.True(shown.transform.Find("Got").gameObject.activeSelf);
                var fetched = new PackLianXuVC.M2C_LIANXU_V_C_DAY_AWARD();
                fetched.sort_id = ChargeContinueModel.CHARGE_TYPE;
                fetched.data = new PackLianXuVC.LianXuVCDetail();
                fetched.data.cond_num = 60;
                fetched.data.status = 2;
                fetched.data.equips = new List<PackActive.equip_info>();
                opcode = (int)OpCodes_S2C.M2C_LIANXU_V_C_DAY_AWARD;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(PackLianXuVC.M2C_LIANXU_V_C_DAY_AWARD.GetPBMsgInfo(), fetched, opcode)));
                shown = PanelView.Find(root, "item60");
                Assert.True(shown.transform.Find("shiren").gameObject.activeSelf);
                Assert.False(shown.transform.Find("Got").gameObject.activeSelf);
            }
            finally
            {
                UnityEngine.Object.DestroyImmediate(root);
                model.OnRestart();
            }
        }

        // the cash-back page (VoucherBackLogic, an operations-activity page; no view: OpeActivityPanel hangs its pages
        // under a node and loads their views by names only hidden strings hold) asks for the cash back as it shows; a
        // new answer now redraws the shown page (never subscribed): the gold back and the fetch button
        [Fact]
        public void CashBackPageDrawsTheServersAnswer()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            if (PluginApp.network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var root = PanelView.Node(null, "cash_back_page");
            PanelView.Node(root, "img20_1");
            foreach (string text in new[] { "txt8_1", "Text_time" })
                PanelView.Node(root, text).AddComponent<UnityEngine.UI.Text>();
            var gold = PanelView.Node(root, "Text_get").AddComponent<UnityEngine.UI.ArtText>();
            var fetch = PanelView.Node(root, "Btn_receive").AddComponent<UnityEngine.UI.Button>();
            var msg = new PackVoucherCashBack.B2C_VOUCHER_CASH_BACK_INFO();
            msg.act_begin_time = TimeUtils.GetServerTimeSec() - 60;
            msg.act_end_time = TimeUtils.GetServerTimeSec() + 3600;
            msg.gold_num = 100;
            msg.award_status = 0; // not yet
            int opcode = (int)OpCodes_S2C.B2C_VOUCHER_CASH_BACK_INFO;
            try
            {
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(PackVoucherCashBack.B2C_VOUCHER_CASH_BACK_INFO.GetPBMsgInfo(), msg, opcode)));
                PanelView.Bind(new VoucherBackLogic(), root); // shows it (asks again): the page is active
                Assert.False(fetch.interactable);
                msg.gold_num = 300;
                msg.award_status = 1; // to fetch
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(PackVoucherCashBack.B2C_VOUCHER_CASH_BACK_INFO.GetPBMsgInfo(), msg, opcode)));
                Assert.Equal("300", gold.text);
                Assert.True(fetch.interactable);
            }
            finally
            {
                UnityEngine.Object.DestroyImmediate(root);
                PluginMM.voucherback.model.data = null;
            }
        }

        // the voucher panel hides its other/third charge menus as it shows; the server's other-pay switch shows them
        // again on the area builds that have them (the handler was never subscribed; a Thai build here, by the test's
        // own call)
        [Fact]
        public void OtherPaySwitchShowsTheThirdChargeMenuOnAThaiBuild()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            MatchEggTests.LoadVipTable(); // the VIP page, shown as the panel binds, draws the VIP levels and their items
            GoddessPartyTests.LoadItems(server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory));
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            string ly_name = BuilderConfig.ly_name;
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("voucherpanel.json", new VoucherPanel());
                var menu = PanelView.Find(go, "menu_third_charge");
                Assert.False(menu.activeSelf); // hidden as the panel shows
                BuilderConfig.ly_name = "th";
                var msg = new PackVoucherMall.M2C_VOUCHER_MALL_OTHER_PAY_ONOFF();
                msg.is_other_on = true;
                int opcode = (int)OpCodes_S2C.M2C_VOUCHER_MALL_OTHER_PAY_ONOFF;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(PackVoucherMall.M2C_VOUCHER_MALL_OTHER_PAY_ONOFF.GetPBMsgInfo(), msg, opcode)));
                Assert.True(menu.activeSelf);
            }
            finally
            {
                BuilderConfig.ly_name = ly_name;
                PanelView.Hide(go);
                PluginApp.network = network;
            }
        }

        // the voucher panel hides its double mark as it shows and asks for the goods; on a Taiwan build the answer's
        // double flag shows it (updateTwDouble never heard VoucherModel's OnTwThirdDouble; a tw_kimi build by the test's call)
        [Fact]
        public void GoodsAnswerShowsTheDoubleMarkOnATaiwanBuild()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            MatchEggTests.LoadVipTable(); // the VIP page, shown as the panel binds, draws the VIP levels and their items
            GoddessPartyTests.LoadItems(server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory));
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            if (App.sdk == null)
                App.sdk = new DefaultSdk(); // as App's start makes it (the goods' answer reads it)
            string ly_name = BuilderConfig.ly_name;
            UnityEngine.GameObject go = null;
            try
            {
                BuilderConfig.ly_name = "tw_kimi";
                go = PanelView.Show("voucherpanel.json", new VoucherPanel());
                var mark = PanelView.Find(go, "icon_double");
                Assert.False(mark.activeSelf); // hidden as the panel shows
                var info = new PackVoucherMall.M2C_VOUCHER_MALL_INFO_GET();
                info.arr_voucher_mall = new List<PackVoucherMall.VoucherMall>();
                info.last_updated = 1;
                info.is_has_tw_3_sbf = true;
                int opcode = (int)OpCodes_S2C.M2C_VOUCHER_MALL_INFO_GET;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(PackVoucherMall.M2C_VOUCHER_MALL_INFO_GET.GetPBMsgInfo(), info, opcode)));
                Assert.True(mark.activeSelf);
            }
            finally
            {
                BuilderConfig.ly_name = ly_name;
                PluginMM.voucher.model.tw_3th_double = false;
                PanelView.Hide(go);
                PluginApp.network = network;
            }
        }

        // the server's special-reward update (M2C_REWARD_SPECIAL_INFO_UPDATE, RewardSpecialModel's RewardUpdateEvent)
        // hides the voucher panel's magic pea menu once the magic pea is not open (function 180 closed here; the view's
        // menu shown first)
        [Fact]
        public void RewardUpdateHidesTheMagicPeaMenuWhenItIsNotOpen()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            MatchEggTests.LoadVipTable(); // the VIP page, shown as the panel binds, draws the VIP levels and their items
            GoddessPartyTests.LoadItems(server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory));
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("voucherpanel.json", new VoucherPanel());
                var menu = PanelView.Find(go, VoucherPanel.MAGIC_PEA);
                menu.SetActive(true);
                var msg = new M2C_REWARD_SPECIAL_INFO_UPDATE();
                msg.sort_id = 1;
                int opcode = (int)OpCodes_S2C.M2C_REWARD_SPECIAL_INFO_UPDATE;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_REWARD_SPECIAL_INFO_UPDATE.GetPBMsgInfo(), msg, opcode)));
                Assert.False(menu.activeSelf);
            }
            finally
            {
                PanelView.Hide(go);
                PluginApp.network = network;
            }
        }

        // the voucher panel's magic pea tab shows its page (VoucherMallBase 600: the gems of its 7 days); the server's
        // voucher goods (M2C_VOUCHER_MALL_INFO_GET, VoucherModel's OnVouncherUpdate; never subscribed) redraw its price
        [Fact]
        public void MagicPeaPageRedrawsOnTheServersVoucherGoods()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            MatchEggTests.LoadVipTable();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            GoddessPartyTests.LoadItems(repo);
            if (!DB.VoucherMallBaseMap.HasKey(600))
                DB.ParseAndInitCsvData("VoucherMallBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "VoucherMallBase.xml")));
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            if (App.sdk == null)
                App.sdk = new DefaultSdk(); // as App's start makes it (its price reads it)
            UnityEngine.GameObject go = null;
            try
            {
                PluginMM.reward_special.model.magic_pea_data = new RewardSpecialModel.MagicPeaData(); // as the role's start makes it
                go = PanelView.Show("voucherpanel.json", new VoucherPanel());
                PanelView.Find(go, "menu_magic_pea").GetComponent<UnityEngine.UI.Toggle>().isOn = true;
                Assert.Equal("20", PanelView.Find(PanelView.Find(go, "GetMagicPea_2"), "get_gold").GetComponent<UnityEngine.UI.Text>().text);
                var price = PanelView.Find(go, "btn_buy").GetComponent<UnityEngine.UI.Text>();
                string before = price.text;
                var mall = new PackVoucherMall.VoucherMall();
                mall.id = 600;
                mall.sort_id = 1;
                mall.get_gold = 60;
                mall.voucher_amount = 6;
                var info = new PackVoucherMall.M2C_VOUCHER_MALL_INFO_GET();
                info.arr_voucher_mall = new List<PackVoucherMall.VoucherMall> { mall };
                info.last_updated = 1;
                int opcode = (int)OpCodes_S2C.M2C_VOUCHER_MALL_INFO_GET;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(PackVoucherMall.M2C_VOUCHER_MALL_INFO_GET.GetPBMsgInfo(), info, opcode)));
                Assert.NotEqual(before, price.text);
                Assert.Equal(PluginMM.sdktool.GetPrice(PluginMM.voucher.model.shopitems_dic[600]), price.text);
                // the server's magic pea state (M2C_REWARD_SPECIAL_MAGIC_PEA, handed on as decoded: hidden field names;
                // RewardSpecialModel's MagicPeaUpdateEvent, never subscribed either) redraws the days: day 1 fetched, day 2 to fetch
                var day1 = PanelView.Find(PanelView.Find(go, "GetMagicPea_1"), "label").GetComponent<UnityEngine.UI.Text>();
                var day2 = PanelView.Find(PanelView.Find(go, "GetMagicPea_2"), "label").GetComponent<UnityEngine.UI.Text>();
                string unfetched = day2.text;
                var pea = new M2C_REWARD_SPECIAL_MAGIC_PEA();
                pea.is_buyed_mpea = 1;
                pea.mpea_fetched_num = 1;
                pea.mpea_fetched_time = 1;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_REWARD_SPECIAL_MAGIC_PEA, pea));
                Assert.NotEqual(unfetched, day1.text);
                Assert.NotEqual(unfetched, day2.text); // day 2 can be fetched
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.voucher.model.shopitems_dic.Remove(600);
                PluginMM.reward_special.model.magic_pea_data = new RewardSpecialModel.MagicPeaData();
                PluginApp.network = network;
            }
        }

        // the voucher panel's fund tab shows its page: the fund's rewards (RewardSpecialBase sort 3) by their condition, a
        // reward VoucherMallBase 3 shows doubled; the server's special-reward update (RewardSpecialModel's RewardUpdateEvent;
        // the page's handlers were never subscribed) redraws it: a fetched reward shows its done mark
        [Fact]
        public void FundPageRedrawsOnTheServersRewardUpdate()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            MatchEggTests.LoadVipTable();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            GoddessPartyTests.LoadItems(repo);
            if (!DB.VoucherMallBaseMap.HasKey(3))
                DB.ParseAndInitCsvData("VoucherMallBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "VoucherMallBase.xml")));
            DB.ParseAndInitCsvData("RewardSpecialBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "RewardSpecialBase.xml")));
            if (!DB.EquipBaseMap.HasKey(10072007))
            {
                PanelView.LoadEquipment(); // the rewards' items, as the game's tables give them
            }
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            if (App.sdk == null)
                App.sdk = new DefaultSdk(); // as App's start makes it (its price reads it)
            UnityEngine.GameObject go = null;
            try
            {
                PluginMM.reward_special.model.magic_pea_data = new RewardSpecialModel.MagicPeaData(); // as the role's start makes it
                go = PanelView.Show("voucherpanel.json", new VoucherPanel());
                PanelView.Find(go, "menu_fund").GetComponent<UnityEngine.UI.Toggle>().isOn = true;
                var list = PanelView.Find(PanelView.Find(go, "fund"), "reward_item").GetComponent<UnityEngine.UI.List>();
                Assert.False(PanelView.Find(list.GetItem(0), "item_num_number").activeSelf);
                Assert.True(PanelView.Find(list.GetItem(1), "item_num_number").activeSelf); // 302, doubled
                Assert.False(PanelView.Find(list.GetItem(0), "btn_r").activeSelf);
                var upd = new M2C_REWARD_SPECIAL_INFO_UPDATE();
                upd.sort_id = entity.RewardSpecialDefs.REWARD_SPECIAL_SORT_FUND; // no rewards: the fund's state starts empty
                int opcode = (int)OpCodes_S2C.M2C_REWARD_SPECIAL_INFO_UPDATE;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_REWARD_SPECIAL_INFO_UPDATE.GetPBMsgInfo(), upd, opcode)));
                var fetched = FirstCharge(entity.RewardSpecialDefs.REWARD_SPECIAL_STATUS_ALREADY_FETCH);
                fetched.id = 301;
                upd.rewards = new List<ChRewardSpecial> { fetched };
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_REWARD_SPECIAL_INFO_UPDATE.GetPBMsgInfo(), upd, opcode)));
                Assert.True(PanelView.Find(list.GetItem(0), "btn_r").activeSelf);
                Assert.False(PanelView.Find(list.GetItem(1), "btn_r").activeSelf);
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.reward_special.model.RewardsDic.Remove(entity.RewardSpecialDefs.REWARD_SPECIAL_SORT_FUND);
                PluginApp.network = network;
            }
        }

        // a gift of the top menu's new-player button (VoucherControl.ShowGiftPanel(2), CommonGiftPanel, its view
        // commongiftpanel.json): the server's gift info (B2C_GIFT_INFO) names the shipped gift 1 and progress 1 (GiftBase,
        // GiftProgress), whose one progress point's item holds the point's two rewards
        [Fact]
        public void GiftPanelsProgressPointHoldsItsRewards()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            foreach (string table in new[] { "GiftBase", "GiftProgress" })
                DB.ParseAndInitCsvData(table, File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", table + ".xml")));
            GoddessPartyTests.LoadItems(repo); // the rewards' items, as the game's tables give them
            var info = new PackGift.B2C_GIFT_INFO();
            info.sort_id = 2;
            info.progress_id = 1;
            info.end_time = TimeUtils.GetServerTimeSec() + 600;
            info.voucher_amount = 0;
            info.can_change = false;
            info.gift_info = new List<PackGift.ActGiftInfo> { new PackGift.ActGiftInfo { gift_id = 1 } };
            Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_GIFT_INFO, info)); // its fields' names are hidden: not encoded
            HerosTests.ListCache();
            var logs = new List<string>();
            UnityEngine.Application.LogCallback on_log = (t, st, ty) => { if (ty == UnityEngine.LogType.Exception) logs.Add(t); };
            var panel = new CommonGiftPanel();
            typeof(CommonGiftPanel).GetField("sort_id", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(panel, 2);
            typeof(CommonGiftPanel).GetField("sort_gift_info", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .SetValue(panel, PluginMM.voucher.model._gift_info.Find(x => x.sort_id == 2)); // as its ShowPanel(2) finds it
            UnityEngine.GameObject go = null;
            try
            {
                UnityEngine.Application.logMessageReceived += on_log;
                go = PanelView.Show("commongiftpanel.json", panel);
                Assert.True(logs.Count == 0, string.Join("\n", logs));
                var list = PanelView.Find(PanelView.Find(go, "DJ"), "Scroll View").GetComponent<UnityEngine.UI.List>();
                Assert.Equal(1, list.ItemCount);
                var point = (ProgressEquip)mygui_ext.GetData(list.GetItem(0));
                Assert.Equal(50, point.index);
                Assert.Equal(new[] { 21010101, 21010014 }, point.equiplist.ConvertAll(x => x.equip_id));
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(go);
                DB.GiftBaseList.Clear();
                DB.GiftProgressList.Clear();
                PluginMM.voucher.model._gift_info.Clear();
            }
        }

        // the recharge gift page (VoucherGiftLogic, an operations-activity page; no view: OpeActivityPanel hangs its
        // pages under a node and loads their views by names only hidden strings hold; on the children its code looks
        // up): `get_btn` asks for the day's reward, and the answer (M2C_VOUCHER_GIFT_SEVEN_FETCH; OnDataUpdate was
        // never subscribed) redraws it: today's fetched reward stops taking taps
        class GiftPage : VoucherGiftLogic
        {
            public void BindTo(UnityEngine.GameObject go) { Bind1(go); }
        }

        static PackVoucherGift.VoucherGift Days(int today, int ago = 86400)
        {
            var gift = new PackVoucherGift.VoucherGift();
            gift.seven_start = (uint)(TimeUtils.GetServerTimeSec() - ago); // day 1 was yesterday
            gift.seven = new List<int> { today, 0, 0, 0, 0, 0, 0 };
            return gift;
        }

        static UnityEngine.GameObject GiftView(PackVoucherGift.VoucherGift gift, out UnityEngine.UI.Button get, out UnityEngine.UI.Text text)
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            PanelView.Ready();
            var root = PanelView.Node(null, "voucher_gift");
            root.SetActive(false);
            PanelView.Node(root, "vip_appear_panel_neigboard/RawImage").AddComponent<UnityEngine.UI.RawImage>();
            PanelView.Node(root, "Eventbox/DayGroup/center/progress/ProSlider").AddComponent<UnityEngine.UI.ClipSlider>();
            PanelView.Node(root, "Mask/itemlist").AddComponent<UnityEngine.UI.List>();
            for (int i = 1; i <= 7; i++)
            {
                var day = PanelView.Node(root, "Eventbox/DayGroup/Day" + i);
                day.AddComponent<UnityEngine.UI.Toggle>();
                PanelView.Node(day, "normal");
                PanelView.Node(day, "Text");
                PanelView.Node(day, "get");
            }
            PanelView.Node(root, "Desc").AddComponent<UnityEngine.UI.Text>();
            get = PanelView.Node(root, "get_btn").AddComponent<UnityEngine.UI.Button>();
            PanelView.Node(get.gameObject, "RawImage").AddComponent<UnityEngine.UI.RawImage>();
            text = PanelView.Node(get.gameObject, "Text").AddComponent<UnityEngine.UI.Text>();
            var info = new PackVoucherGift.M2C_VOUCHER_GIFT_INFO_GET();
            info.vgift = gift;
            info.config = new PackVoucherGift.VoucherConfig();
            info.config.seven_day_reward = new List<PackVoucherGift.Reward>();
            for (int i = 1; i <= 7; i++)
                info.config.seven_day_reward.Add(new PackVoucherGift.Reward { day = i, equips = new List<PackVoucherGift.Equip>() });
            info.config.show_id = 0;
            info.config.show_type = 0;
            info.config.source_id = "";
            int op = (int)OpCodes_S2C.M2C_VOUCHER_GIFT_INFO_GET;
            Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(PackVoucherGift.M2C_VOUCHER_GIFT_INFO_GET.GetPBMsgInfo(), info, op)));
            new GiftPage().BindTo(root);
            return root;
        }

        [Fact]
        public void GiftPageRedrawsOnTheFetchedDay()
        {
            UnityEngine.UI.Button get;
            UnityEngine.UI.Text text;
            var root = GiftView(Days(1, 0), out get, out text);
            try
            {
                root.SetActive(true);
                Assert.Equal("Query_State_CanGet", text.text);
                var fetched = new PackVoucherGift.M2C_VOUCHER_GIFT_SEVEN_FETCH();
                fetched.day_num = 1;
                fetched.vgift = Days(2, 0);
                int op = (int)OpCodes_S2C.M2C_VOUCHER_GIFT_SEVEN_FETCH;
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(PackVoucherGift.M2C_VOUCHER_GIFT_SEVEN_FETCH.GetPBMsgInfo(), fetched, op)));
                Assert.False(get.interactable);
                Assert.Equal("Query_State_GetReward", text.text);
            }
            finally
            {
                UnityEngine.Object.DestroyImmediate(root);
                PluginMM.vouchergift.model.info = null;
                PluginMM.vouchergift.model.config = null;
            }
        }

        // the page opens on today's day (the second: day 1, fetched, was yesterday), which takes its tap: the model's
        // day count was never set, so no day was drawn and the page stayed on day 1
        [Fact]
        public void GiftPageOpensOnToday()
        {
            UnityEngine.UI.Button get;
            UnityEngine.UI.Text text;
            var gift = Days(2);
            gift.seven[1] = 1;
            var root = GiftView(gift, out get, out text);
            try
            {
                root.SetActive(true);
                Assert.True(PanelView.Find(root, "Day2").GetComponent<UnityEngine.UI.Toggle>().isOn);
                Assert.True(get.interactable);
                Assert.Equal("Query_State_CanGet", text.text);
            }
            finally
            {
                UnityEngine.Object.DestroyImmediate(root);
                PluginMM.vouchergift.model.info = null;
                PluginMM.vouchergift.model.config = null;
            }
        }

        // today's day (the gift started today, not at midnight) takes its tap: the page compared the day's start time,
        // not its date, with today's date, and drew it not reached and grey
        [Fact]
        public void GiftPageLetsTodaysRewardBeFetched()
        {
            UnityEngine.UI.Button get;
            UnityEngine.UI.Text text;
            var root = GiftView(Days(1, 0), out get, out text);
            try
            {
                root.SetActive(true);
                Assert.True(get.interactable);
                Assert.Equal("Query_State_CanGet", text.text);
            }
            finally
            {
                UnityEngine.Object.DestroyImmediate(root);
                PluginMM.vouchergift.model.info = null;
                PluginMM.vouchergift.model.config = null;
            }
        }
    }
}
