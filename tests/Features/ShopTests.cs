extern alias server;
using System;
using System.Collections.Generic;
using System.IO;
using PackMall;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Shop / mall: the server's mall goods reach MallModel, and the shops' bought counts ShopModel, through the opcode map, as the game joins them.
    [Collection("UnityPlayerLoop")]
    public class ShopTests
    {
        static Goods Good(uint id, uint sort_id, uint equip_id, uint buy_gold, uint vip_level)
        {
            var g = new Goods();
            g.id = id;
            g.sort_id = sort_id;
            g.equip_id = equip_id;
            g.buy_gold = buy_gold;
            g.vip_level = vip_level;
            g.order_by = id;
            g.is_hot = 0;
            g.srv_limit_type = 0;
            g.sale_start = 0;
            g.sale_end = 2000000000;
            return g;
        }

        [Fact]
        public void MallGoodsAndShopBoughtCountsReachModels()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.mall.model;
            var limited = Good(9001, 41, 21010101, 20, 0);
            limited.ch_limit_type = 1;
            limited.vip0 = 5;   // vip 0 and 1 may buy 5 each
            limited.vip2 = 8;   // vip 2 and up may buy 8
            var msg = new B2C_MALL_GET();
            msg.sort_id = 41;
            msg.update_time = 7;
            msg.refresh_time = 0;
            msg.items = new List<Goods> { limited, Good(9002, 41, 21020101, 300, 3) };
            PanelView.Dispatch(B2C_MALL_GET.GetPBMsgInfo(), msg, OpCodes_S2C.B2C_MALL_GET);

            MallInfo info = model.MallDic[41];
            Assert.Equal(7u, info.updateTime);
            Assert.Equal(2, info.Itemlist.Count);
            entity.MallItem item = info.ItemDic[9001];
            Assert.Equal(21010101, item.equip_id);
            Assert.Equal(20, item.buy_gold);
            Assert.Equal(3, info.ItemDic[9002].vip_level);
            Assert.Equal(5, PluginMM.mall.GetRoleLimitNum(item, 1));
            Assert.Equal(8, PluginMM.mall.GetRoleLimitNum(item, 2));
            Assert.Equal(8, PluginMM.mall.GetRoleLimitNum(item, 9));

            // the same shop again: its goods are replaced, not added
            msg.items = new List<Goods> { Good(9003, 41, 21010101, 25, 0) };
            PanelView.Dispatch(B2C_MALL_GET.GetPBMsgInfo(), msg, OpCodes_S2C.B2C_MALL_GET);
            Assert.Single(model.MallDic[41].Itemlist);
            Assert.False(model.MallDic[41].ItemDic.ContainsKey(9001));

            // the honour shop's goods bought by the role (the shop panel's honour page)
            var cnt = new PackShop.shop_buy_cnt();
            cnt.id = 20001;
            cnt.num = 2;
            var cnts = new PackShop.M2C_SHOP_GET_BUY_CNT();
            cnts.shop_type = 2;
            cnts.update_time = 77;
            cnts.cnts = new List<PackShop.shop_buy_cnt> { cnt };
            PanelView.Dispatch(PackShop.M2C_SHOP_GET_BUY_CNT.GetPBMsgInfo(), cnts, OpCodes_S2C.M2C_SHOP_GET_BUY_CNT);
            Assert.Equal(2, PluginMM.shop.model.GetItemShopinfoByid(2, 20001).num);
            Assert.Equal(0, PluginMM.shop.model.GetItemShopinfoByid(2, 20002).num); // not bought
            Assert.Equal(77, PluginMM.shop.model.ShopDic[2].updatetime);
        }

        [Fact]
        public void ServerSoldCountsUpdateKnownGoodsOnlyAndRedraw()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.mall.model;
            var get = new B2C_MALL_GET();
            get.sort_id = 42;
            get.update_time = 0;
            get.refresh_time = 0;
            get.items = new List<Goods> { Good(9101, 42, 21010101, 20, 0) };
            PanelView.Dispatch(B2C_MALL_GET.GetPBMsgInfo(), get, OpCodes_S2C.B2C_MALL_GET);
            int updates = 0;
            Action on_update = () => updates++;
            model.OnMallUpdata += on_update;
            try
            {
                var sold = new B2C_MALL_GLB_BUY_CNT_GET();
                sold.sort_id = 42;
                sold.sale_list = new List<GoodsSaleStat> { Stat(9101, 3), Stat(9199, 9) }; // 9199 is not in this shop
                PanelView.Dispatch(B2C_MALL_GLB_BUY_CNT_GET.GetPBMsgInfo(), sold, OpCodes_S2C.B2C_MALL_GLB_BUY_CNT_GET);
                Assert.Equal(1, updates);
                Assert.Equal(3, model.MallDic[42].ItemDic[9101].srv_buy_cnt);
                Assert.False(model.MallDic[42].ItemDic.ContainsKey(9199));

                var mine = new B2C_MALL_CH_BUY_CNT_GET();
                mine.sort_id = 42;
                mine.sale_list = new List<GoodsSaleStat> { Stat(9101, 2) };
                PanelView.Dispatch(B2C_MALL_CH_BUY_CNT_GET.GetPBMsgInfo(), mine, OpCodes_S2C.B2C_MALL_CH_BUY_CNT_GET);
                Assert.Equal(2, model.MallDic[42].ItemDic[9101].ch_buy_cnt);
                Assert.Equal(1, updates); // the role's own counts redraw nothing
            }
            finally
            {
                model.OnMallUpdata -= on_update;
            }
        }

        static GoodsSaleStat Stat(uint mall_id, uint buy_num)
        {
            var s = new GoodsSaleStat();
            s.mall_id = mall_id;
            s.buy_num = buy_num;
            return s;
        }
    
        // The mystery shop's info names the goods on sale; its goods panel lists only those of shop 8's rows (ShopEquip's
        // stand-in 80001 and 80002).
        [Fact]
        public void MysteryShopPanelListsTheActiveGoods()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            if (PluginApp.network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            GoddessPartyTests.LoadItems(repo);
            if (!DB.ShopEquipMap.HasKey(80002))
                DB.ParseAndInitCsvData("ShopEquip", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "ShopEquip.xml")));
            DB.ShopEquipDic[8] = DB.ShopEquipList.FindAll(x => x.shop_child_type == 8); // as DB's init groups them
            UnityEngine.GameObject go = null;
            try
            {
                var msg = new PackShop.M2C_MYSTERY_SHOP_INFO();
                msg.end_time = 2000000000;
                msg.active_shop_ids = new List<int> { 80001 };
                msg.is_first = false;
                PanelView.Dispatch(PackShop.M2C_MYSTERY_SHOP_INFO.GetPBMsgInfo(), msg, OpCodes_S2C.M2C_MYSTERY_SHOP_INFO);

                go = PanelView.Show("mysteryshoppanel.json", new MysteryShopPanel());
                Assert.NotNull(PanelView.Find(go, "mall80001"));
                Assert.Null(PanelView.Find(go, "mall80002"));
            }
            finally
            {
                PanelView.Hide(go);
            }
        }

        // The mystery shop (full screen, no close of its own: its OnClick takes only the goods) closes by MyPanel2's default
        // btn_close; its view had none, so the player could not leave it.
        [Fact]
        public void MysteryShopPanelClosesByItsCloseButton()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            if (PluginApp.network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var msg = new PackShop.M2C_MYSTERY_SHOP_INFO();
            msg.end_time = 2000000000;
            msg.active_shop_ids = new List<int>();
            msg.is_first = false;
            PanelView.Dispatch(PackShop.M2C_MYSTERY_SHOP_INFO.GetPBMsgInfo(), msg, OpCodes_S2C.M2C_MYSTERY_SHOP_INFO);
            var panel = new MysteryShopPanel();
            var go = PanelView.Show("mysteryshoppanel.json", panel);
            try
            {
                Assert.Same(panel, PanelView.ClickHides(go, "btn_close"));
            }
            finally
            {
                PanelView.Hide(go);
            }
        }

        // The honour and score pages' buy (the good's img_bg_xianshilibao002, which holds the good) opens the number input
        // with the honour / invite score the role has; the mystery shop's good (its item, named mall<id>, holds it) asks the buy's confirmation.
        [Fact]
        public void HonourAndMysteryBuyClicksOpenTheirDialogs()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            GoddessPartyTests.LoadItems(repo);
            if (!DB.ShopEquipMap.HasKey(40001))
                DB.ParseAndInitCsvData("ShopEquip", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "ShopEquip.xml")));
            foreach (int child in new[] { 2, 8, 10 })
                DB.ShopEquipDic[child] = DB.ShopEquipList.FindAll(x => x.shop_child_type == child); // as DB's init groups them
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var shown = new List<mygui2.MyPanel2>();
            Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            UnityEngine.GameObject go = null, mystery = null;
            try
            {
                go = PanelView.Show("shoppanel.json", new ShopPanel());
                PluginMM.role.model.role.honour = 500;
                Tab(go, "toggle_honour_btn");
                mygui2.MyPanel2.OnStartShowEvent += on_show;
                PanelView.Click(Items(go, "honourshop", "shop_item ")[0], "img_bg_xianshilibao002");
                Assert.IsType<CommonNumberInputPanel>(Assert.Single(shown));
                PluginMM.role.model.role.invite_score = 500;
                Tab(go, "toggle_score_btn");
                PanelView.Click(Items(go, "scoreshop", "shop_item ")[0], "img_bg_xianshilibao002");
                Assert.IsType<CommonNumberInputPanel>(shown[1]);

                var msg = new PackShop.M2C_MYSTERY_SHOP_INFO();
                msg.end_time = 2000000000;
                msg.active_shop_ids = new List<int> { 80001 };
                msg.is_first = false;
                PanelView.Dispatch(PackShop.M2C_MYSTERY_SHOP_INFO.GetPBMsgInfo(), msg, OpCodes_S2C.M2C_MYSTERY_SHOP_INFO);
                mystery = PanelView.Show("mysteryshoppanel.json", new MysteryShopPanel());
                PanelView.Click(mystery, "mall80001");
                Assert.Equal(3, shown.Count);
                Assert.IsType<CommonMessagePanel>(shown[2]);
                // the good's per-role limit (the row's limit_num, 3), as the mall reads it at the role's VIP level: its buy checks
                // it and sends it as the count (the panel wrote it under ch_times<n>, fields MallItem has not)
                var good = (entity.MallItem)mygui_ext.GetData(PanelView.Find(mystery, "mall80001"));
                Assert.Equal(3, PluginMM.mall.GetRoleLimitNum(good));
            }
            finally
            {
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                PluginMM.role.model.role.honour = 0;
                PluginMM.role.model.role.invite_score = 0;
                PanelView.Hide(mystery);
                PanelView.Hide(go);
                PluginMM.shop.model.ShopDic[2].updatetime = 0;
                PluginApp.network = network;
            }
        }

        // The shop panel's score, active, jifen and dragon pages list their shops' goods (ShopEquip pages 10, 13, 14, 11);
        // a bought count, the active shop's ids or the mall's sold counts the server sends redraws the page that shows them.
        // Each tab shows its own page only (the view's toggles switch them, as the code leaves to its prefab).
        [Fact]
        public void ShopPanelPagesListTheirGoodsAndRedrawOnServerData()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            GoddessPartyTests.LoadItems(repo);
            if (DB.ShopChildTypeList.Count == 0)
                DB.ParseAndInitCsvData("ShopChildType", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "ShopChildType.xml")));
            if (!DB.ShopEquipMap.HasKey(40001))
                DB.ParseAndInitCsvData("ShopEquip", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "ShopEquip.xml")));
            foreach (int child in new[] { 2, 10, 11, 13, 14 })
                DB.ShopEquipDic[child] = DB.ShopEquipList.FindAll(x => x.shop_child_type == child); // as DB's init groups them
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("shoppanel.json", new ShopPanel());
                Assert.True(PanelView.Find(go, "mallLogic").activeSelf);
                Assert.False(PanelView.Find(go, "scoreshop").activeSelf);
                Tab(go, "toggle_score_btn");
                Assert.False(PanelView.Find(go, "mallLogic").activeSelf);
                Assert.Single(Items(go, "scoreshop", "shop_item "));
                Tab(go, "toggle_jifen_btn");
                Assert.False(PanelView.Find(go, "scoreshop").activeSelf);
                Assert.Single(Items(go, "jifengshop", "shop_item "));
                PanelView.Find(go, "dragonshop").SetActive(true); // no tab of the panel selects the dragon page
                Assert.Single(Items(go, "dragonshop", "shop_item "));
                Assert.Single(Items(go, "dragonshop", "menu_item11"));
                Assert.Equal("menu_item11", MenuSelected(go, "MenuList")); // each page marks its shown menu (the pages asked for other names)
                Tab(go, "toggle_active_btn");
                Assert.Empty(Items(go, "activeshop", "buy_item ")); // no active shop open yet
                Tab(go, "toggle_mall_btn");
                var goods = new B2C_MALL_GET();
                goods.sort_id = 1;
                goods.update_time = 5;
                goods.refresh_time = 0;
                goods.items = new List<Goods> { Good(1001, 1, 21010101, 20, 0) };
                PanelView.Dispatch(B2C_MALL_GET.GetPBMsgInfo(), goods, OpCodes_S2C.B2C_MALL_GET);
                Assert.Empty(Items(go, "mallLogic", "mall1")); // the goods' answer fires no event
                var sold = new GoodsSaleStat();
                sold.mall_id = 1001;
                sold.buy_num = 3;
                var cnt_get = new B2C_MALL_GLB_BUY_CNT_GET();
                cnt_get.sort_id = 1;
                cnt_get.sale_list = new List<GoodsSaleStat> { sold };
                PanelView.Dispatch(B2C_MALL_GLB_BUY_CNT_GET.GetPBMsgInfo(), cnt_get, OpCodes_S2C.B2C_MALL_GLB_BUY_CNT_GET);
                Assert.Single(Items(go, "mallLogic", "mall1001")); // the mall page redraws on the sold counts (never subscribed)

                Tab(go, "toggle_score_btn");
                var score_buy = Items(go, "scoreshop", "img_bg_xianshilibao002")[0].GetComponent<UnityEngine.UI.Button>();
                Assert.True(score_buy.interactable);
                var cnt = new PackShop.shop_buy_cnt();
                cnt.id = 40001;
                cnt.num = 5; // the whole limit bought
                var cnts = new PackShop.M2C_SHOP_GET_BUY_CNT();
                cnts.shop_type = 4;
                cnts.update_time = 2000000000;
                cnts.cnts = new List<PackShop.shop_buy_cnt> { cnt };
                PanelView.Dispatch(PackShop.M2C_SHOP_GET_BUY_CNT.GetPBMsgInfo(), cnts, OpCodes_S2C.M2C_SHOP_GET_BUY_CNT);
                score_buy = Items(go, "scoreshop", "img_bg_xianshilibao002")[0].GetComponent<UnityEngine.UI.Button>();
                Assert.False(score_buy.interactable);
                // the honour page redraws on its own shop's counts too (its update was never subscribed)
                Predicate<UnityEngine.GameObject> grey = b => !b.GetComponent<UnityEngine.UI.Button>().interactable;
                Tab(go, "toggle_honour_btn");
                Assert.Equal("menu_item2", MenuSelected(go, "toggle_menu"));
                int greyed = Items(go, "honourshop", "img_bg_xianshilibao002").FindAll(grey).Count;
                cnt.id = 20001;
                cnt.num = 3; // its whole limit
                cnts.shop_type = 2;
                PanelView.Dispatch(PackShop.M2C_SHOP_GET_BUY_CNT.GetPBMsgInfo(), cnts, OpCodes_S2C.M2C_SHOP_GET_BUY_CNT);
                Assert.Equal(greyed + 1, Items(go, "honourshop", "img_bg_xianshilibao002").FindAll(grey).Count);

                var act = new PackShop.B2C_SHOP_GET_ACTIVE_SHOP_INFO();
                act.active_shop_ids = new List<int> { 60001 };
                Tab(go, "toggle_active_btn");
                PanelView.Dispatch(PackShop.B2C_SHOP_GET_ACTIVE_SHOP_INFO.GetPBMsgInfo(), act, OpCodes_S2C.B2C_SHOP_GET_ACTIVE_SHOP_INFO);
                var item = Assert.Single(Items(go, "activeshop", "buy_item "));
                Assert.EndsWith("60", PanelView.Find(item, "价格字").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.shop.model.ShopDic[4].items.Clear();
                PluginMM.shop.model.ShopDic[4].updatetime = 0;
                PluginMM.shop.model.ShopDic[2].items.Clear();
                PluginMM.shop.model.ShopDic[2].updatetime = 0;
                PluginMM.shop.model.active_open_list = new List<int>();
                PluginMM.mall.model.MallDic.Remove(1);
                PluginApp.network = network;
            }
        }

        // The fashion tab (ShopPanel.SHIZHUANG) shows the fashion page (m_shizhuang): the coming fashion first, then the
        // shop's fashions not bought, then the bought ones, greyed; it redraws on the role's own answer (asked for after
        // the shop's as it shows); field_btn_open opens the voucher panel.
        [Fact]
        public void FashionTabListsTheShopsFashionsAndGreysTheBoughtOnes()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            GoddessPartyTests.LoadItems(repo);
            if (!DB.EquipBaseMap.HasKey(10130001))
                PanelView.LoadEquipment();
            if (!DB.ShiZhuangShopMap.HasKey(1))
                DB.ParseAndInitCsvData("ShiZhuangShop", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "ShiZhuangShop.xml")));
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var shop = new PackShiZhuangShop.B2C_SHIZHUANGSHOP_GLOBAL();
            shop.nextItemId = 1;
            shop.nextSec = 0;
            shop.shopItemIds = new List<int> { 1 };
            PanelView.Dispatch(PackShiZhuangShop.B2C_SHIZHUANGSHOP_GLOBAL.GetPBMsgInfo(), shop, OpCodes_S2C.B2C_SHIZHUANGSHOP_GLOBAL);
            var self = new PackShiZhuangShop.M2C_SHIZHUANGSHOP_SELF();
            self.hasMonthCard = false;
            self.had_buy_itemIds = new List<int> { 1 };
            self.expire_sec = 0;
            self.buy_times = 0;
            PanelView.Dispatch(PackShiZhuangShop.M2C_SHIZHUANGSHOP_SELF.GetPBMsgInfo(), self, OpCodes_S2C.M2C_SHIZHUANGSHOP_SELF);
            var shown = new List<mygui2.MyPanel2>();
            Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("shoppanel.json", new ShopPanel());
                Tab(go, ShopPanel.SHIZHUANG);
                Assert.False(PanelView.Find(go, "mallLogic").activeSelf);
                var items = Items(go, "m_shizhuang", "zhuangbox_ ");
                Assert.Equal(2, items.Count); // the coming one and the bought one (left out of the shop's not-bought list)
                Assert.True(PanelView.Find(items[0], "limit").activeSelf); // the coming one shows its time
                Assert.False(items[1].GetComponent<UnityEngine.UI.Button>().interactable);
                Assert.Equal(DB.EquipBaseMap[10130001].title, PanelView.Find(PanelView.Find(go, "model"), "Title").GetComponent<UnityEngine.UI.Text>().text);
                self.had_buy_itemIds = new List<int>(); // the role's own answer redraws the page (never subscribed)
                PanelView.Dispatch(PackShiZhuangShop.M2C_SHIZHUANGSHOP_SELF.GetPBMsgInfo(), self, OpCodes_S2C.M2C_SHIZHUANGSHOP_SELF);
                Assert.True(Items(go, "m_shizhuang", "zhuangbox_ ")[1].GetComponent<UnityEngine.UI.Button>().interactable);
                mygui2.MyPanel2.OnStartShowEvent += on_show;
                PanelView.Click(go, "field_btn_open");
                Assert.IsType<VoucherPanel>(Assert.Single(shown));
            }
            finally
            {
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                PanelView.Hide(go);
                PluginApp.network = network;
                PluginMM.shop.model.shizhuangitems = null;
            }
        }

        // selects a tab as the group's SelectItemById does (the jifen tab hides without its ope activity)
        static void Tab(UnityEngine.GameObject go, string toggle)
        {
            PanelView.Find(go, toggle).GetComponent<UnityEngine.UI.Toggle>().isOn = true;
        }

        static string MenuSelected(UnityEngine.GameObject go, string menu)
        {
            return PanelView.Find(go, menu).GetComponent<UnityEngine.UI.ToggleGroup>().GetSelectedItemId();
        }

        static List<UnityEngine.GameObject> Items(UnityEngine.GameObject go, string page, string prefix)
        {
            var found = new List<UnityEngine.GameObject>();
            foreach (UnityEngine.Transform t in PanelView.Find(go, page).GetComponentsInChildren<UnityEngine.Transform>(false))
                if (t.name.StartsWith(prefix))
                    found.Add(t.gameObject);
            return found;
        }

        // the gang shop's goods: ShopEquip's stand-in rows of page 1 (10001, limit 5, and 10002), grouped as DB's init groups them
        static void GangShopGoods()
        {
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            if (!DB.ShopEquipMap.HasKey(10001))
                DB.ParseAndInitCsvData("ShopEquip", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "ShopEquip.xml")));
            DB.ShopEquipDic[1] = DB.ShopEquipList.FindAll(x => x.shop_child_type == 1);
        }

        // The gang panel's shop page lists shop 1's goods and redraws on the bought counts: a good bought up greys its button.
        [Fact]
        public void GangShopPageGreysAGoodBoughtUp()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            GoddessPartyTests.LoadItems(server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory));
            if (PluginApp.network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            List<entity.ShopEquip> saved;
            DB.ShopEquipDic.TryGetValue(1, out saved);
            GangShopGoods();
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("gangpanel.json", new GangPanel());
                Assert.True(Items(go, "shop", "img_bg_xianshilibao002")[0].GetComponent<UnityEngine.UI.Button>().interactable);
                // its buy (the good's img_bg_xianshilibao002, which holds the good) goes to the shop's common buy
                var shown = new List<mygui2.MyPanel2>();
                Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
                mygui2.MyPanel2.OnStartShowEvent += on_show;
                PanelView.Click(Items(go, "shop", "gang_shop_item ")[0], "img_bg_xianshilibao002");
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                Assert.NotEmpty(shown);
                var cnt = new PackShop.M2C_SHOP_GET_BUY_CNT();
                cnt.shop_type = 1;
                cnt.update_time = 2000000000;
                cnt.cnts = new List<PackShop.shop_buy_cnt> { new PackShop.shop_buy_cnt { id = 10001, num = 5 } };
                PanelView.Dispatch(PackShop.M2C_SHOP_GET_BUY_CNT.GetPBMsgInfo(), cnt, OpCodes_S2C.M2C_SHOP_GET_BUY_CNT);
                Assert.False(Items(go, "shop", "img_bg_xianshilibao002")[0].GetComponent<UnityEngine.UI.Button>().interactable);
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.shop.model.ShopDic[1].items.Clear();
                PluginMM.shop.model.ShopDic[1].updatetime = 0;
                if (saved != null) DB.ShopEquipDic[1] = saved; else DB.ShopEquipDic.Remove(1);
            }
        }

        // The gang shop's buy with too little contribution opens the ways to the contribution token (21010011), which the
        // item-get panel names (the token had no EquipDJBase row: its show threw).
        [Fact]
        public void GangShopBuyWithoutContributionShowsTheTokensWays()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            GoddessPartyTests.LoadItems(server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory));
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            List<entity.ShopEquip> saved;
            DB.ShopEquipDic.TryGetValue(1, out saved);
            GangShopGoods();
            var get_field = typeof(PackageControl).GetField("m_itemgetpanel", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character(); // no contribution
            UnityEngine.GameObject go = null, get_go = null;
            try
            {
                go = PanelView.Show("gangpanel.json", new GangPanel());
                get_field.SetValue(PluginMM.packageControl, null);
                PanelView.Click(Items(go, "shop", "gang_shop_item ")[0], "img_bg_xianshilibao002");
                var get_panel = (ItemGetPanel)get_field.GetValue(PluginMM.packageControl);
                Assert.Equal(21010011, get_panel.NeedItemid);
                get_go = PanelView.Show("itemgetpanel.json", get_panel);
                Assert.Equal("contribution token", PanelView.Find(get_go, "RollTitle").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(get_go);
                get_field.SetValue(PluginMM.packageControl, null);
                PanelView.Hide(go);
                PluginMM.role.model.role = role;
                if (saved != null) DB.ShopEquipDic[1] = saved; else DB.ShopEquipDic.Remove(1);
                PluginApp.network = network;
            }
        }

        [Fact]
        public void StaminaBuyChoiceWithoutSmallPotionsDisablesItsUseAndBuys()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            // as ShopControl.ShowBuyVitEnterPanel sets it up with no small potion in the bag
            int bought = 0;
            var panel = new CommonMsgStyle2Panel();
            panel.title = "stamina 0";
            panel.btn1_title = "use small potion";
            panel.btn2_title = "use potion";
            panel.btn3_title = "buy potion";
            panel.Callback_fn3 = () => bought++;
            panel.Callback_onshow = p => p.EnableBtns(false, true, true);
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("commonmsgstyle2panel.json", panel);
                Assert.Equal("stamina 0", PanelView.Find(go, "LBL_DESC").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal("buy potion", PanelView.Find(PanelView.Find(go, "BTN3"), "Text").GetComponent<UnityEngine.UI.Text>().text);
                Assert.False(PanelView.Find(go, "BTN1").GetComponent<UnityEngine.UI.Button>().interactable);
                PanelView.Click(go, "BTN3");
                Assert.Equal(1, bought);
            }
            finally
            {
                PanelView.Hide(go);
            }
        }

        // The mall page: a good above the role's VIP level tips and opens nothing, another opens MallBuyPanel, whose buy
        // sends C2B_MALL_BUY; outside the good's sale time the buy sends nothing.
        [Fact]
        public void MallGoodOpensTheBuyPanelWithinTheVipLevelAndItsBuySendsTheRequest()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            GoddessPartyTests.LoadItems(server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory));
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            TimeUtils.SetServerTime(TimeUtils.GetClientTimeMs(), DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), 0);
            TimeUtils.UpdateFrame();
            var shown = new List<mygui2.MyPanel2>();
            Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            UnityEngine.GameObject go = null, buy = null;
            mygui2.MyPanel2.OnStartShowEvent += on_show;
            try
            {
                go = PanelView.Show("shoppanel.json", new ShopPanel());
                var goods = new B2C_MALL_GET();
                goods.sort_id = 1;
                goods.update_time = 5;
                goods.refresh_time = 0;
                goods.items = new List<Goods> { Good(1001, 1, 21010101, 20, 0), Good(1002, 1, 21010101, 20, 5) };
                PanelView.Dispatch(B2C_MALL_GET.GetPBMsgInfo(), goods, OpCodes_S2C.B2C_MALL_GET);
                var sold = new B2C_MALL_GLB_BUY_CNT_GET();
                sold.sort_id = 1;
                sold.sale_list = new List<GoodsSaleStat> { Stat(1001, 3) };
                PanelView.Dispatch(B2C_MALL_GLB_BUY_CNT_GET.GetPBMsgInfo(), sold, OpCodes_S2C.B2C_MALL_GLB_BUY_CNT_GET);
                PanelView.Click(go, "mall1002"); // the role's VIP 0 is below 5
                Assert.DoesNotContain(shown, p => p is MallBuyPanel);
                PanelView.Click(go, "mall1001");
                var opened = Assert.Single(shown.FindAll(p => p is MallBuyPanel)) as MallBuyPanel;
                Assert.Equal(1001, opened.ItemInfo.id);

                var panel = new MallBuyPanel();
                panel.ItemInfo = opened.ItemInfo;
                buy = PanelView.Show("mallbuypanel.json", panel);
                UnityEngine.Application.logMessageReceived += on_log;
                PanelView.Click(buy, "id_btn_buy");
                Assert.Contains(sent, x => x.Contains("C2B_MALL_BUY"));
                sent.Clear();
                buy.SetActive(true);
                panel.ItemInfo.sale_end = 1000; // the sale is over
                PanelView.Click(buy, "id_btn_buy");
                Assert.DoesNotContain(sent, x => x.Contains("C2B_MALL_BUY"));
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                PanelView.Hide(buy);
                PanelView.Hide(go);
                PluginMM.mall.model.MallDic.Remove(1);
                PluginApp.network = network;
            }
        }

        // The mall page (btn-honorshop) in its view loaded hidden, as the game loads it, with the goods already sent: its
        // show selects its menu, whose toggle had not been enabled yet, so the group threw and the goods were not listed
        [Fact]
        public void MallPageLoadedHiddenListsTheGoodsAsItShows()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            GoddessPartyTests.LoadItems(server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory));
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            UnityEngine.GameObject go = null;
            try
            {
                var goods = new B2C_MALL_GET();
                goods.sort_id = 1;
                goods.update_time = 5;
                goods.refresh_time = 0;
                goods.items = new List<Goods> { Good(1001, 1, 21010101, 20, 0) };
                PanelView.Dispatch(B2C_MALL_GET.GetPBMsgInfo(), goods, OpCodes_S2C.B2C_MALL_GET);
                go = PanelView.Show("shoppanel.json", new ShopPanel(), true);
                Assert.Single(Items(go, "mallLogic", "mall1001"));
                Assert.Equal("menu1", MenuSelected(go, "列表"));
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.mall.model.MallDic.Remove(1);
                PluginApp.network = network;
            }
        }

        // A good the server sells a limited number of (srv_limit_type): its mall item and its buy panel show how many are
        // left (the limit less the server's sold count)
        [Fact]
        public void MallLimitedGoodShowsHowManyAreLeft()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            GoddessPartyTests.LoadItems(server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory));
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            UnityEngine.GameObject go = null, buy = null;
            try
            {
                go = PanelView.Show("shoppanel.json", new ShopPanel());
                var goods = new B2C_MALL_GET();
                goods.sort_id = 1;
                goods.update_time = 5;
                goods.refresh_time = 0;
                var good = Good(1002, 1, 21010101, 20, 0);
                good.srv_limit_type = 1;
                good.srv_limit_cnt = 5;
                goods.items = new List<Goods> { good };
                PanelView.Dispatch(B2C_MALL_GET.GetPBMsgInfo(), goods, OpCodes_S2C.B2C_MALL_GET);
                var sold = new B2C_MALL_GLB_BUY_CNT_GET();
                sold.sort_id = 1;
                sold.sale_list = new List<GoodsSaleStat> { Stat(1002, 3) };
                PanelView.Dispatch(B2C_MALL_GLB_BUY_CNT_GET.GetPBMsgInfo(), sold, OpCodes_S2C.B2C_MALL_GLB_BUY_CNT_GET);
                var item = Assert.Single(Items(go, "mallLogic", "mall1002"));
                Assert.Equal("2", PanelView.Find(item, "Label").GetComponent<UnityEngine.UI.Text>().text);

                var panel = new MallBuyPanel();
                panel.ItemInfo = PluginMM.mall.model.MallDic[1].ItemDic[1002];
                buy = PanelView.Show("mallbuypanel.json", panel);
                Assert.Equal("2", PanelView.Find(buy, "ndLimitNum").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(buy);
                PanelView.Hide(go);
                PluginMM.mall.model.MallDic.Remove(1);
                PluginApp.network = network;
            }
        }

        // MallBuyPanel with discount coupons (the good's rebate_equip_id) in the bag: untick `ndLevelUp` and the buy
        // spends none (the non-JP buy sent min(coupons, count) whatever the toggle)
        [Fact]
        public void MallBuyWithTheCouponToggleOffSpendsNoCoupon()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            GoddessPartyTests.LoadItems(server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory));
            var bag = PluginMM.packageControl.model.packageDic;
            bag[-21010101] = new entity.ChItemPackage { equip_id = 21010101, ch_equip_id = -21010101, stack_num = 2 };
            var sent = new List<string>();
            var undo = PanelView.WatchSends("C2B_MALL_BUY", sent);
            var panel = new MallBuyPanel();
            panel.ItemInfo = new entity.MallItem { id = 1003, sort_id = 1, equip_id = 21010101, buy_gold = 20, rebate_equip_id = 21010101, sale_end = 2000000000 };
            var buy = PanelView.Show("mallbuypanel.json", panel);
            try
            {
                var ped = new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current);
                PanelView.Find(buy, "ndLevelUp").GetComponent<UnityEngine.UI.Toggle>().OnPointerClick(ped);
                PanelView.Click(buy, "id_btn_buy");
                Assert.Contains("rebate_equip_num = 0", Assert.Single(sent));
            }
            finally
            {
                undo();
                PanelView.Hide(buy);
                bag.Remove(-21010101);
            }
        }

        // MallBuyPanel's count: the player types it (its up/down keys step by ten), and the buy asks for that many
        [Fact]
        public void MallBuyTakesATypedCount()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            GoddessPartyTests.LoadItems(server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory));
            var sent = new List<string>();
            var undo = PanelView.WatchSends("C2B_MALL_BUY", sent);
            var panel = new MallBuyPanel();
            panel.ItemInfo = new entity.MallItem { id = 1001, sort_id = 1, equip_id = 21010101, buy_gold = 20, sale_end = 2000000000 };
            var buy = PanelView.Show("mallbuypanel.json", panel);
            try
            {
                var field = PanelView.Find(buy, "ndSelectNum").GetComponentInChildren<UnityEngine.UI.InputField>(true);
                field.text = "3"; // as the player types the count
                field.onEndEdit.Invoke("3");
                PanelView.Click(buy, "id_btn_buy");
                Assert.Contains("buy_num = 3", Assert.Single(sent));
            }
            finally
            {
                undo();
                PanelView.Hide(buy);
            }
        }

        // MallBuyPanel (a mall good's tap) leaves only by its buy: its code takes no close and its view lacked MyPanel2's
        // default btn_close, so a player who did not want the good could not put the panel away without buying
        [Fact]
        public void MallBuyPanelClosesByItsCloseButton()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            GoddessPartyTests.LoadItems(server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory));
            var panel = new MallBuyPanel();
            panel.ItemInfo = new entity.MallItem { id = 1001, sort_id = 1, equip_id = 21010101, buy_gold = 20, sale_end = 2000000000 };
            var buy = PanelView.Show("mallbuypanel.json", panel);
            try
            {
                Assert.Same(panel, PanelView.ClickHides(buy, "btn_close"));
            }
            finally
            {
                PanelView.Hide(buy);
            }
        }
    }
}
