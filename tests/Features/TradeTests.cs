extern alias server;
using System;
using System.Collections.Generic;
using System.IO;
using PackTrade;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Trade (player market): the server's market list reaches TradeModel through the opcode map, as the game joins it,
    // filed under the goods class of TradeTypeBase and the role's profession.
    [Collection("UnityPlayerLoop")]
    public class TradeTests
    {
        // the stand-in goods classes and equipment, mapped by id as the game's table load does
        static void LoadTables()
        {
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.TradeTypeBaseList.Clear();
            DB.TradeTypeBaseMap.Clear();
            DB.ParseAndInitCsvData("TradeTypeBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "TradeTypeBase.xml")));
            PanelView.LoadEquipment();
        }

        // the market's "all equipment" page as TradeModel.SendGetTradeMall asks for it
        static B2C_TRADE_GET_TRADE_MALL_LIST Page(int page_id, params TradeMall[] goods)
        {
            var sc = new B2C_TRADE_GET_TRADE_MALL_LIST();
            sc.equip_sort_id = new List<int> { 1014, 1020, 1021, 1022, 1023, 1001 };
            sc.function_type = 0;
            sc.prof = "1";
            sc.page_id = page_id;
            sc.arr_trade_mall = new List<TradeMall>(goods);
            return sc;
        }

        static void Dispatch(B2C_TRADE_GET_TRADE_MALL_LIST sc)
        {
            PanelView.Dispatch(B2C_TRADE_GET_TRADE_MALL_LIST.GetPBMsgInfo(), sc, OpCodes_S2C.B2C_TRADE_GET_TRADE_MALL_LIST);
        }

        static TradeMall Goods(string key, int equip_id, int gold)
        {
            var g = new TradeMall();
            g.unique_key = key;
            g.equip_json = "{\"id\":" + equip_id + "}";
            g.sale_gold = gold;
            g.sale_num = 1;
            g.saler_nick = "Bob";
            g.saler_character_id = 9;
            g.sale_expire = 2000000000;
            g.has_sale_pass = false;
            return g;
        }

        [Fact]
        public void ServerMarketListReachesModelAndAnEmptyLaterPageKeepsIt()
        {
            LoadTables();
            Assert.Equal(3, DB.TradeTypeBaseList.Count);
            Tests.Scene.PluginStart.FireOnAppInit();
            var role_model = PluginMM.role.model;
            var saved_role = role_model.role;
            role_model.role = new entity.Character();
            role_model.role.prof = 1;
            var model = PluginMM.trade.model;
            int updates = 0, last_pages = 0;
            Action on_update = () => updates++;
            Action on_last = () => last_pages++;
            model.TradeMallUpdateEvent += on_update;
            model.TradeMallLastPageEvent += on_last;
            try
            {
                Dispatch(Page(1, Goods("k1", 10071004, 20), Goods("k2", 10071004, 35)));
                Assert.Equal(1, updates);
                var list = model.GetTradeMallList(1, new List<int> { 1 });
                Assert.Equal(2, list.Count);
                Assert.Equal(10071004, list[0].equip_id); // taken from the goods' equip json
                Assert.Equal("k2", list[1].unique_key);
                Assert.Equal(35, list[1].sale_gold);

                // a later page with no goods: the last page is reached, the shown goods stay
                Dispatch(Page(2));
                Assert.Equal(1, last_pages);
                Assert.Equal(1, updates);
                Assert.Equal(2, model.GetTradeMallList(1, new List<int> { 1 }).Count);
            }
            finally
            {
                model.TradeMallUpdateEvent -= on_update;
                model.TradeMallLastPageEvent -= on_last;
                role_model.role = saved_role;
                model.OnRestart();
            }
        }

        [Fact]
        public void PasswordGoodsOpenThePasswordPanelWhoseOkHandsTheBuyToTradeControl()
        {
            LoadTables();
            Tests.Scene.PluginStart.FireOnAppInit();
            var role_model = PluginMM.role.model;
            var saved_role = role_model.role;
            var shown = new List<mygui2.MyPanel2>();
            Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            var goods = new entity.TradeMall();
            goods.unique_key = "k1";
            goods.equip_id = 10071004;
            goods.sale_gold = 21;
            goods.sale_num = 1;
            goods.has_sale_pass = true;
            UnityEngine.GameObject go = null;
            mygui2.MyPanel2.OnStartShowEvent += on_show;
            try
            {
                role_model.role = new entity.Character();
                PluginMM.trade.SendBuy(goods); // the market item's bt_print
                var opened = Assert.Single(shown.FindAll(p => p is TradePasswdBuyPanel)) as TradePasswdBuyPanel;
                Assert.Same(goods, opened.trade_mall);
                var panel = new TradePasswdBuyPanel(); // built from its view with the fields TradeControl set
                panel.trade_mall = opened.trade_mall;
                panel.desc = opened.desc;
                go = PanelView.Show("tradepasswdbuypanel.json", panel);
                Assert.Equal("tip_trade_mall_equip_fee", PanelView.Find(go, "提示文字").GetComponent<UnityEngine.UI.Text>().text);

                // the buy function (trade_buy) is closed: ok hands the buy to TradeControl, which sends nothing
                UnityEngine.Application.logMessageReceived += on_log;
                PanelView.Click(go, "ok");
                Assert.DoesNotContain(sent, x => x.Contains("Exception")); // the panel has its TradeControl
                Assert.DoesNotContain(sent, x => x.Contains("C2B_TRADE_BUY"));
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                PanelView.Hide(go);
                role_model.role = saved_role;
            }
        }

        // the password buy panel (a password-guarded good's buy) could be left only by its ok, which sends the buy: its
        // code takes no close and its view lacked MyPanel2's default btn_close
        [Fact]
        public void PasswordPanelClosesByItsCloseButton()
        {
            LoadTables();
            Tests.Scene.PluginStart.FireOnAppInit();
            var panel = new TradePasswdBuyPanel();
            panel.trade_mall = new entity.TradeMall();
            panel.desc = "";
            var go = PanelView.Show("tradepasswdbuypanel.json", panel);
            try
            {
                Assert.Same(panel, PanelView.ClickHides(go, "btn_close"));
            }
            finally
            {
                PanelView.Hide(go);
            }
        }

        // the sell panel (an expired consignment's 寄售, or a picked bag good) could be left only by selling: its code takes
        // no close and its view lacked MyPanel2's default btn_close
        [Fact]
        public void SellPanelClosesByItsCloseButton()
        {
            LoadTables();
            Tests.Scene.PluginStart.FireOnAppInit();
            var panel = new TradeJishouPanel();
            panel.trade_item = new TradeJishouItemData(new entity.CharacterTradePackage { unique_key = "k9", equip_id = 10071004, sale_num = 1 });
            var go = PanelView.Show("tradejishoupanel.json", panel);
            try
            {
                Assert.Same(panel, PanelView.ClickHides(go, "btn_close"));
            }
            finally
            {
                PanelView.Hide(go);
            }
        }

        // an expired consignment's 寄售: the typed price goes on sale again by sell_btn (the panel matched the click with the
        // path "operate/sell_btn", while a click's id is the button's name, so nothing was ever sent)
        [Fact]
        public void SellPanelSendsTheTypedPrice()
        {
            LoadTables();
            Tests.Scene.PluginStart.FireOnAppInit();
            if (PluginApp.network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var role_model = PluginMM.role.model;
            var saved_role = role_model.role;
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            UnityEngine.GameObject go = null;
            try
            {
                role_model.role = new entity.Character();
                role_model.role.level = 1;
                role_model.role.silver = 6000; // the sell fee is 5000
                PanelView.OpenFuncs(179); // selling
                var panel = new TradeJishouPanel();
                panel.trade_item = new TradeJishouItemData(new entity.CharacterTradePackage { unique_key = "k9", equip_id = 10071004, sale_num = 1 });
                go = PanelView.Show("tradejishoupanel.json", panel);
                var price = PanelView.Find(go, "InputField").GetComponent<UnityEngine.UI.InputField>();
                price.text = "30"; // the price the player types
                UnityEngine.Application.logMessageReceived += on_log;
                PanelView.Click(go, "sell_btn");
                // the field takes digits only, no more than an int price holds: a slip of the keys threw as the sell read it
                price.text = "x30000000000";
                PanelView.Click(go, "sell_btn");
                Assert.Equal(2, sent.FindAll(x => x.Contains("C2B_TRADE_REUPLOAD_TRADE_MALL")).Count);
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(go);
                role_model.role = saved_role;
            }
        }

        // the market page built from its view: a tapped good (its list item, `item_equip N`) opens the equipment tips
        // for that good (EquipTipsPanel, which shows its seller, price and buy button)
        [Fact]
        public void TappedMarketGoodOpensItsTips()
        {
            LoadTables();
            Tests.Scene.PluginStart.FireOnAppInit();
            if (PluginApp.network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var role_model = PluginMM.role.model;
            var saved_role = role_model.role;
            var shown = new List<mygui2.MyPanel2>();
            Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            UnityEngine.GameObject go = null;
            try
            {
                role_model.role = new entity.Character();
                role_model.role.prof = 1;
                go = PanelView.Show("trademainpanel.json", new TradeMainPanel());
                UnityEngine.StandInLoop.Frame(0.02f); // the tabs start: the panel selects the role's tab, which shows its page
                Dispatch(Page(1, Goods("k1", 10071004, 20), Goods("k2", 10071004, 35)));
                mygui2.MyPanel2.OnStartShowEvent += on_show;
                PanelView.Click(go, "item_equip 1");
                var tips = Assert.Single(shown.FindAll(p => p is EquipTipsPanel)) as EquipTipsPanel;
                Assert.Equal("k2", (tips.Param as entity.TradeMall).unique_key);
            }
            finally
            {
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                PanelView.Hide(go);
                role_model.role = saved_role;
                PluginMM.trade.model.OnRestart();
            }
        }

        // the market opened a second time (the panel closed and opened again) answers a bought good once: one new goods
        // request (its handlers go with the page, OnTerm)
        [Fact]
        public void ReopenedMarketAsksOnceAfterABuy()
        {
            LoadTables();
            Tests.Scene.PluginStart.FireOnAppInit();
            if (PluginApp.network == null)
                PluginApp.network = new Network();
            var role_model = PluginMM.role.model;
            var saved_role = role_model.role;
            int asks = 0;
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => { if (text.Contains("C2B_TRADE_GET_TRADE_MALL_LIST")) asks++; };
            var panel = new TradeMainPanel();
            UnityEngine.GameObject go = null;
            var notice_go = PanelView.Notice();
            try
            {
                role_model.role = new entity.Character();
                role_model.role.prof = 1;
                go = PanelView.Show("trademainpanel.json", panel);
                UnityEngine.StandInLoop.Frame(0.02f); // the tabs start: the panel selects the role's tab, which shows its page
                go = PanelView.Reopen("trademainpanel.json", panel, go);
                UnityEngine.StandInLoop.Frame(0.02f);
                UnityEngine.Application.logMessageReceived += on_log;
                Assert.True(OpcodeMap.DispatchMessage((uint)OpCodes_S2C.B2C_TRADE_BUY_THE_EQUIP, true, null));
                Assert.Equal(1, asks); // was 2: the first opening's handler asked too
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.NoticeBack(notice_go);
                PanelView.Hide(go);
                role_model.role = saved_role;
                PluginMM.trade.model.OnRestart();
            }
        }

        // the market's buy answer (B2C_TRADE_BUY_THE_EQUIP): a bought good shows no error tip, a refused one shows
        // trade_mall_logic_error; both ask for the goods again
        [Fact]
        public void BuyAnswerTipsTheErrorOnlyOnARefusal()
        {
            LoadTables();
            Tests.Scene.PluginStart.FireOnAppInit();
            if (PluginApp.network == null)
                PluginApp.network = new Network();
            var role_model = PluginMM.role.model;
            var saved_role = role_model.role;
            var panel = new TradeMainPanel();
            UnityEngine.GameObject go = null;
            var notice_go = PanelView.Notice();
            try
            {
                role_model.role = new entity.Character();
                role_model.role.prof = 1;
                go = PanelView.Show("trademainpanel.json", panel);
                UnityEngine.StandInLoop.Frame(0.02f); // the tabs start: the panel selects the role's tab, which shows its page
                Assert.True(OpcodeMap.DispatchMessage((uint)OpCodes_S2C.B2C_TRADE_BUY_THE_EQUIP, true, null));
                Assert.Null(PanelView.Tip()); // was the error tip on a bought good
                Assert.True(OpcodeMap.DispatchMessage((uint)OpCodes_S2C.B2C_TRADE_BUY_THE_EQUIP, false, null));
                Assert.Equal(Lang.GetString("[@@trade_mall_logic_error"), PanelView.Tip());
            }
            finally
            {
                PanelView.NoticeBack(notice_go);
                PanelView.Hide(go);
                role_model.role = saved_role;
                PluginMM.trade.model.OnRestart();
            }
        }

        // the consignment page's `寄售选择` opens the sell picker (TradeJishouSelPanel) only with selling open
        // (function 30); the picker lists the bag's unbound goods of its tab and shows its `Null` tip on an empty bag
        [Fact]
        public void SellPickOpensThePickerOnlyWithSellingOpen()
        {
            LoadTables();
            Tests.Scene.PluginStart.FireOnAppInit();
            if (PluginApp.network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var role_model = PluginMM.role.model;
            var saved_role = role_model.role;
            var bag = PluginMM.packageControl.model.packageDic;
            var saved_bag = new Dictionary<int, entity.ChItemPackage>(bag);
            var shown = new List<mygui2.MyPanel2>();
            Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            UnityEngine.GameObject go = null;
            TradeJishouSelPanel sel = null;
            try
            {
                role_model.role = new entity.Character();
                role_model.role.prof = 1;
                role_model.role.level = 10;
                bag.Clear();
                go = PanelView.Show("trademainpanel.json", new TradeMainPanel());
                mygui2.MyPanel2.OnStartShowEvent += on_show;
                PanelView.OpenFuncs();
                var ped = new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current);
                ped.button = UnityEngine.EventSystems.PointerEventData.InputButton.Left;
                PanelView.Find(go, "MY").GetComponent<UnityEngine.UI.Toggle>().OnPointerClick(ped); // the consignment tab
                PanelView.Click(go, "寄售选择");
                Assert.Empty(shown);
                PanelView.OpenFuncs(30);
                PanelView.Click(go, "寄售选择");
                sel = Assert.IsType<TradeJishouSelPanel>(Assert.Single(shown));
                PanelView.Hide(go);
                go = PanelView.Show("tradejishouselpanel.json", sel);
                Assert.True(PanelView.Find(go, "Null").activeSelf);
                Assert.False(PanelView.Find(go, "List").activeSelf);
                // a bag change redraws the open picker (its handler was never subscribed): the new good of its tab shows
                GoddessPartyTests.LoadItems(server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory));
                foreach (int t in new[] { 2, 6, 9, 10, 12, 13, 17, 19 }) // the classes the red flags read, as the bag's first answer makes them
                    PluginMM.packageControl.model.packageTypeDic[t] = new List<entity.ChItemPackage>();
                var up = new PackChItemPackage.M2C_CHITEM_PACKAGE_UPDATE();
                up.items = new List<PackChItemPackage.ItemPackage> { new PackChItemPackage.ItemPackage { order_by = 1, equip_id = 21010101, ch_equip_id = -1, stack_num = 2 } };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHITEM_PACKAGE_UPDATE, up)); // decoded: hidden field names
                Assert.False(PanelView.Find(go, "Null").activeSelf);
                Assert.Equal(1, PanelView.Find(go, "List").GetComponent<UnityEngine.UI.List>().ItemCount);
            }
            finally
            {
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                PanelView.OpenFuncs();
                PanelView.Hide(go);
                role_model.role = saved_role;
                PluginMM.packageControl.model.OnRestart();
                foreach (var kv in saved_bag)
                    bag[kv.Key] = kv.Value;
                PluginMM.trade.model.OnRestart();
            }
        }

        // the market's tabs show their own page: the panel's start selects the role's tab, which shows the market goods
        // once; the consignment tab (MY) shows the role's consignments in place of them, the market tab the goods again
        // (both pages showed under every tab)
        [Fact]
        public void ConsignmentTabShowsItsPageInPlaceOfTheMarket()
        {
            LoadTables();
            Tests.Scene.PluginStart.FireOnAppInit();
            if (PluginApp.network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var role_model = PluginMM.role.model;
            var saved_role = role_model.role;
            int asks = 0;
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => { if (text.Contains("C2B_TRADE_GET_TRADE_MALL_LIST")) asks++; };
            UnityEngine.GameObject go = null;
            try
            {
                role_model.role = new entity.Character();
                role_model.role.prof = 3;
                UnityEngine.Application.logMessageReceived += on_log;
                go = PanelView.Show("trademainpanel.json", new TradeMainPanel(), true);
                UnityEngine.StandInLoop.Frame(0.02f); // the tabs start: the panel selects the role's tab (SR)
                Assert.Equal(1, asks); // the market page showed once
                var market = PanelView.Find(go, "tm_zhbei_zhanshi_logic");
                var package = PanelView.Find(go, "my_package_logic");
                Assert.True(market.activeSelf);
                Assert.False(package.activeSelf);
                var ped = new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current);
                ped.button = UnityEngine.EventSystems.PointerEventData.InputButton.Left;
                PanelView.Find(go, "MY").GetComponent<UnityEngine.UI.Toggle>().OnPointerClick(ped);
                Assert.False(market.activeSelf);
                Assert.True(package.activeSelf);
                PanelView.Find(go, "SR").GetComponent<UnityEngine.UI.Toggle>().OnPointerClick(ped);
                Assert.True(market.activeSelf);
                Assert.False(package.activeSelf);
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(go);
                role_model.role = saved_role;
                PluginMM.trade.model.OnRestart();
            }
        }
    }
}
