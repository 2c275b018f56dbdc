extern alias server;
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Equipment: the server's equip bar reaches EquipBarModel through OpcodeMap, as the game joins it. The equip bar
    // messages' field names only hidden strings hold, so they are handed on as decoded, without the codec.
    [Collection("UnityPlayerLoop")]
    public class EquipmentTests
    {
        // the stand-in equipment, mapped by id as DB.PostLoad_SelectRole maps EquipZBBase, and the bag's item classes
        static void LoadTables()
        {
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.PackageTypeList.Clear();
            DB.ParseAndInitCsvData("PackageType", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "PackageType.xml")));
            PanelView.LoadEquipment();
        }

        static PackChItemBar.ChItemBar Bar(byte order_by, int equip_id, int ch_equip_id)
        {
            var b = new PackChItemBar.ChItemBar();
            b.order_by = order_by;
            b.equip_id = equip_id;
            b.ch_equip_id = ch_equip_id;
            return b;
        }

        [Fact]
        public void ServerEquipBarFillsModelAndItemUpdateReplacesBar()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            LoadTables();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it: the model asks for the dressed equipment's details
            var model = PluginMM.equipBarControl.model;
            int infos = 0;
            var updated = new List<entity.ChItemBar>();
            Action on_info = () => infos++;
            Action<entity.ChItemBar> on_update = b => updated.Add(b);
            model.OnGetEquipBarInfo += on_info;
            model.OnEquipBarItemUpdate += on_update;
            try
            {
                // the role's bag as it logs in, before the equip bar (the bag redraws its flags on each bar update)
                var bag = new PackChItemPackage.M2C_CHITEM_PACKAGE_GET();
                bag.size_show = 60;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHITEM_PACKAGE_GET, bag));

                var msg = new PackChItemBar.M2C_CHITEM_BAR_GET();
                msg.size = 12;
                msg.items = new List<PackChItemBar.ChItemBar> { Bar(1, 10071004, 9001) };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHITEM_BAR_GET, msg));

                Assert.Equal(1, infos);
                Assert.Equal(10071004, model.GetItemBar(1).equip_id);
                Assert.True(PluginMM.equipBarControl.isDressByOrderBy(1));
                Assert.Equal(0, model.GetItemBar(12).equip_id); // the bar's empty slots are filled in up to its size
                Assert.False(PluginMM.equipBarControl.isDressByOrderBy(12));

                // a slot beyond the ten shown ones changes without the change panel
                var upd = new PackChItemBar.M2C_CHITEM_BAR_ITEM_UPDATE();
                upd.item_type = 1;
                upd.order_by = 12;
                upd.equip_id = 10072007;
                upd.ch_equip_id = 9002;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHITEM_BAR_ITEM_UPDATE, upd));
                Assert.Single(updated);
                Assert.Equal(10072007, updated[0].equip_id);
                Assert.True(PluginMM.equipBarControl.isDressByOrderBy(12));

                // the server's answer with the dressed equipment's details (M2C_CH_EQUIP_GET) fills EquipModel: each one
                var info = new PackChEquip.M2C_CH_EQUIP_GET();
                info.arr_ch_equip = new List<PackChEquip.ChEquip>();
                foreach (int[] e in new[] { new[] { 9001, 10071004 }, new[] { 9002, 10072007 } })
                {
                    var ch = new PackChEquip.ChEquip();
                    ch.id = e[0];
                    ch.equip_id = e[1];
                    info.arr_ch_equip.Add(ch);
                }
                PluginMM.equipControl.model.OnGetChEquips += on_info;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_EQUIP_GET,
                    Wire.EncodeDecode(PackChEquip.M2C_CH_EQUIP_GET.GetPBMsgInfo(), info, (int)OpCodes_S2C.M2C_CH_EQUIP_GET)));
                Assert.Equal(2, infos);
                Assert.Equal(10072007, PluginMM.equipControl.model.GetEquipInfo(9002, 10072007).equip_id);
            }
            finally
            {
                PluginMM.equipControl.model.OnGetChEquips -= on_info;
                PluginMM.equipControl.model.OnRestart();
                model.OnGetEquipBarInfo -= on_info;
                model.OnEquipBarItemUpdate -= on_update;
                PluginApp.network = network;
            }
        }

        [Fact]
        public void EquipTipsOfATappedBoxShowTheTitleWithoutOwnButtons()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            LoadTables();
            // as EquipTipsPanel.Show(equip_base, null, 0) sets it up for a reward's box (PackageControl.showItemTip)
            var panel = new EquipTipsPanel();
            panel.SetNoShowShareBtn(true);
            panel.Param = EquipTipsPanel.NewFakePackItem(DB.EquipBaseMap[10071006]);
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("equiptipspanel.json", panel);
                Assert.Equal("clothes tips", PanelView.Find(go, "TopTitle").GetComponent<UnityEngine.UI.Text>().text);
                Assert.False(PanelView.Find(go, "tips_second").activeSelf); // nothing dressed to compare with
                Assert.False(PanelView.Find(go, "AddiEffect").activeSelf); // not the role's own: not shared
                Assert.False(PanelView.Find(go, "btn1").activeSelf); // nor dressed
            }
            finally
            {
                PanelView.Hide(go);
            }
        }

        // the tips of a suit piece from a reward's box show its suit line (the view's SuitInfo lacked its two texts) and
        // list the suit's bonuses a piece count each (EquipSuitBase effect_values1 is the two-piece bonus; the tips read
        // fields named effect1..9, which the suit row has not, so the list stayed empty)
        [Fact]
        public void EquipTipsOfASuitPieceNameItsSuitAndListItsBonuses()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            LoadTables();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.ParseAndInitCsvData("EquipSuitBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "EquipSuitBase.xml")));
            var suit_base = DB.EquipSuitBaseMap[1];
            suit_base.effect_values1 = new System.Collections.Hashtable { { "max_hp", 100 } };
            var panel = new EquipTipsPanel();
            panel.SetNoShowShareBtn(true);
            panel.Param = EquipTipsPanel.NewFakePackItem(DB.EquipBaseMap[10071007]);
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("equiptipspanel.json", panel);
                var suit = PanelView.Find(go, "SuitInfo");
                Assert.True(suit.activeSelf);
                Assert.Contains("suit 1(0/1)", PanelView.Find(suit, "SuitPre").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Contains("2", PanelView.Find(suit, "Desc").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                suit_base.effect_values1 = null;
                PanelView.Hide(go);
            }
        }

        // the preview (EquipPreviewPanel) dresses the role in an avatar (sort 1013) by its res id of the role's
        // profession and gender (DBUtils.GetEquipResId reads six, one a profession and gender)
        [Fact]
        public void AvatarPreviewDressesEveryProfessionAndGenderInItsModel()
        {
            LoadTables();
            Assert.Equal(1101, ObjUtils.GetRoleResId(10130001, 1, 1));
            Assert.Equal(1302, ObjUtils.GetRoleResId(10130001, 2, 3));
        }

        [Fact]
        public void AvatarChipTipsOfferThePreviewWhichDressesTheRoleInItsAvatar()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            LoadTables();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            GoddessPartyTests.LoadItems(repo);
            // as DaojuTipsPanel.Show(equip_base, true, null) sets it up for a reward's box of the avatar chip
            var tips = new DaojuTipsPanel();
            tips.ch_item_package = EquipTipsPanel.NewFakePackItem(DB.EquipBaseMap[23130001]);
            UnityEngine.GameObject go = null, view = null;
            try
            {
                go = PanelView.Show("daojutipspanel.json", tips);
                var btn3 = PanelView.Find(go, "btn3");
                Assert.True(btn3.activeSelf); // a chip of an avatar is previewed
                // as EquipPreviewPanel.Show(btn3's data) sets it up: the chip stands for the avatar it makes
                var chip = (entity.EquipBase)mygui_ext.GetData(btn3);
                var preview = new EquipPreviewPanel();
                preview.equip_base = DB.EquipBaseMap[chip.chip_mix_eid];
                view = PanelView.Show("equippreviewpanel.json", preview);
                Assert.Equal("EQUIP_AVATAR_TEXT", PanelView.Find(view, "Exp").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(view);
                PanelView.Hide(go);
            }
        }

        // the tips of an avatar (sort 1013) in the role's bag that the server prices a renewal for (M2C_CH_EQUIP_GET_LANGUAGE_PRICE,
        // its Apparel_ key) offer the renewal on btn2: the tips read the bag item as a bar item and their show stopped
        [Fact]
        public void BagAvatarTipsOfferTheRenewalTheServerPrices()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            LoadTables();
            var price = new PackChEquip.LanguagePrice();
            price.price_key_str = "Apparel_284_21,281_26,317_30,293_6,298_7,243_4,252_8,255_9,240_10,201_11,207_12,202_13,209_14_10130001";
            price.price_value = 30;
            var msg = new PackChEquip.M2C_CH_EQUIP_GET_LANGUAGE_PRICE();
            msg.arr_equip_price = new List<PackChEquip.LanguagePrice> { price };
            int opcode = (int)OpCodes_S2C.M2C_CH_EQUIP_GET_LANGUAGE_PRICE;
            Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(PackChEquip.M2C_CH_EQUIP_GET_LANGUAGE_PRICE.GetPBMsgInfo(), msg, opcode)));
            var ch = new PackChEquip.ChEquip(); // the avatar's details
            ch.id = 9404;
            ch.equip_id = 10130001;
            var info = new PackChEquip.M2C_CH_EQUIP_GET();
            info.arr_ch_equip = new List<PackChEquip.ChEquip> { ch };
            Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_EQUIP_GET,
                Wire.EncodeDecode(PackChEquip.M2C_CH_EQUIP_GET.GetPBMsgInfo(), info, (int)OpCodes_S2C.M2C_CH_EQUIP_GET)));
            // as EquipTipsPanel.ShowZhbei(bag item) sets it up for the role's own bag
            var panel = new EquipTipsPanel();
            panel.is_player_own_equip = true;
            panel.Param = new entity.ChItemPackage { order_by = 3, equip_id = 10130001, ch_equip_id = 9404, stack_num = 1, max_stack_num = 1 };
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("equiptipspanel.json", panel);
                var btn2 = PanelView.Find(go, "btn2");
                Assert.True(btn2.activeSelf);
                Assert.Equal("equip_renew", mygui_ext.GetText(btn2));
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.equipControl.model.FunctionPrice.Remove(price.price_key_str);
                PluginMM.equipControl.model.ChEquipDic.Remove(9404);
            }
        }

        // the renewal the avatar's tips offer (btn2: EquipControl.ShowAvatarRenewPanel) opens AvatarRenewPanel (its view
        // was missing, so it never showed): the days the server prices (ITEM_AVATAR_<days>_<avatar>) show, the others hide,
        // and a priced day asks to renew the avatar for it (C2M_CH_EQUIP_AVATAR_RENEW; its field names only hidden strings hold)
        [Fact]
        public void AvatarRenewalShowsThePricedDaysAndRenewsForOne()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            LoadTables();
            var price = new PackChEquip.LanguagePrice();
            price.price_key_str = "ITEM_AVATAR_7_10130001";
            price.price_value = 30;
            var msg = new PackChEquip.M2C_CH_EQUIP_GET_LANGUAGE_PRICE();
            msg.arr_equip_price = new List<PackChEquip.LanguagePrice> { price };
            PanelView.Dispatch(PackChEquip.M2C_CH_EQUIP_GET_LANGUAGE_PRICE.GetPBMsgInfo(), msg, OpCodes_S2C.M2C_CH_EQUIP_GET_LANGUAGE_PRICE);
            var sent = new List<string>();
            var unwatch = PanelView.WatchSends("C2M_CH_EQUIP_AVATAR_RENEW", sent);
            // as EquipControl.ShowAvatarRenewPanel sets it up for the bag's avatar
            var panel = new AvatarRenewPanel();
            panel.avatar_ch_equip_id = 9405;
            panel.avatar_equip_id = 10130001;
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("avatarrenewpanel.json", panel);
                Assert.True(PanelView.Find(go, "buy_item_day_7").activeSelf);
                Assert.False(PanelView.Find(go, "buy_item_day_30").activeSelf);
                PanelView.Click(go, "buy_item_day_7");
                Assert.Single(sent);
            }
            finally
            {
                unwatch();
                PanelView.Hide(go);
                PluginMM.equipControl.model.FunctionPrice.Remove(price.price_key_str);
            }
        }

        // the equipment tips' content (EquipTipsContentUILogic) listens to the role's equipment from its init (its
        // handler was never subscribed): the details of an item with its own id, asked for as the tips show, redraw them
        [Fact]
        public void EquipTipsRedrawWhenTheItemsDetailsArrive()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            LoadTables();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it: the tips ask for the item's details
            var panel = new EquipTipsPanel();
            var item = EquipTipsPanel.NewFakePackItem(DB.EquipBaseMap[10071006]);
            item.ch_equip_id = 9402;
            panel.Param = item;
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("equiptipspanel.json", panel);
                var title = PanelView.Find(go, "TopTitle").GetComponent<UnityEngine.UI.Text>();
                Assert.Equal("clothes tips", title.text);
                var ch = new PackChEquip.ChEquip();
                ch.id = 9402;
                ch.equip_id = 10071006;
                ch.mixer_nick = "Bob";
                var info = new PackChEquip.M2C_CH_EQUIP_GET();
                info.arr_ch_equip = new List<PackChEquip.ChEquip> { ch };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_EQUIP_GET,
                    Wire.EncodeDecode(PackChEquip.M2C_CH_EQUIP_GET.GetPBMsgInfo(), info, (int)OpCodes_S2C.M2C_CH_EQUIP_GET)));
                Assert.StartsWith("clothes tips (", title.text); // with its maker
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.equipControl.model.ChEquipDic.Remove(9402);
                PluginApp.network = network;
            }
        }

        // the tips of a chip (as ShowZhbei sets them up for a bag chip: the item it makes) listen to the chip mix from
        // their init (the handler was never subscribed): the server's mix answer (M2C_CH_EQUIP_CHIP_MIXTRUE) shows the
        // made item from the bag
        [Fact]
        public void ChipTipsShowTheMadeItemOnTheMixAnswer()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            LoadTables();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it: the tips ask for the item's details
            var panel = new EquipTipsPanel();
            panel.chip_equip_id = 23130001;
            panel.Param = EquipTipsPanel.NewFakePackItem(DB.EquipBaseMap[10130001]);
            var bag = PluginMM.packageControl.model.packageDic;
            bag[-9403] = new entity.ChItemPackage { equip_id = 10071006, ch_equip_id = 9403, stack_num = 1 };
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("equiptipspanel.json", panel);
                var title = PanelView.Find(go, "TopTitle").GetComponent<UnityEngine.UI.Text>();
                Assert.Equal("avatar 1", title.text);
                var msg = new PackChEquip.M2C_CH_EQUIP_CHIP_MIXTRUE { equip_id = 23130001, mixed_eid = 10071006, chip_mix_cheid = 9403 };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_EQUIP_CHIP_MIXTRUE,
                    Wire.EncodeDecode(PackChEquip.M2C_CH_EQUIP_CHIP_MIXTRUE.GetPBMsgInfo(), msg, (int)OpCodes_S2C.M2C_CH_EQUIP_CHIP_MIXTRUE)));
                Assert.StartsWith("clothes tips", title.text);
                Assert.Equal(0, panel.chip_equip_id);
            }
            finally
            {
                PanelView.Hide(go);
                bag.Remove(-9403);
                PluginApp.network = network;
            }
        }

        // the tips of another role's item (as ShowOtherPlayerZhbei sets them up: a bar item of gcid 5) redraw when that
        // role's items arrive (M2C_CHARACTERS_VIEW_OTHER_CHEQUIP; the handler was never subscribed): with its maker
        [Fact]
        public void OtherRolesTipsRedrawWhenItsItemsArrive()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            LoadTables();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var panel = new EquipTipsPanel();
            panel.is_player_own_equip = false;
            panel.gcid = 5;
            panel.Param = new entity.ChItemBar { ch_equip_id = 9404, equip_id = 10071006, order_by = -1 };
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("equiptipspanel.json", panel);
                var title = PanelView.Find(go, "TopTitle").GetComponent<UnityEngine.UI.Text>();
                Assert.Equal("clothes tips", title.text);
                var msg = new PackViewCharacter.M2C_CHARACTERS_VIEW_OTHER_CHEQUIP();
                msg.view_gcid = 5;
                msg.ch_equips = new List<PackChEquip.ChEquipSimple> { new PackChEquip.ChEquipSimple { id = 9404, equip_id = 10071006, mixer_nick = "Bob" } };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHARACTERS_VIEW_OTHER_CHEQUIP,
                    Wire.EncodeDecode(PackViewCharacter.M2C_CHARACTERS_VIEW_OTHER_CHEQUIP.GetPBMsgInfo(), msg, (int)OpCodes_S2C.M2C_CHARACTERS_VIEW_OTHER_CHEQUIP)));
                Assert.StartsWith("clothes tips (", title.text);
            }
            finally
            {
                PanelView.Hide(go);
                PluginApp.network = network;
            }
        }

        // the tips of another role's item set the role's own item of that slot beside it (the contrast page, node
        // contrastContent in tips_second): its is_contrast (which the prefab gave), set as the panel inits, makes it the
        // own role's (gcid 0: its faction part shows), not the other role's whose tips these are
        [Fact]
        public void OtherRolesTipsSetTheOwnItemBesideIt()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            LoadTables();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character { prof = 1 };
            var model = PluginMM.equipBarControl.model;
            var panel = new EquipTipsPanel();
            panel.is_player_own_equip = false;
            panel.gcid = 5;
            panel.Param = new entity.ChItemBar { ch_equip_id = 9406, equip_id = 10071006, order_by = -1 };
            UnityEngine.GameObject go = null;
            try
            {
                var bag = new PackChItemPackage.M2C_CHITEM_PACKAGE_GET();
                bag.size_show = 60; // the role's bag as it logs in, before the equip bar
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHITEM_PACKAGE_GET, bag));
                var upd = new PackChItemBar.M2C_CHITEM_BAR_ITEM_UPDATE();
                upd.item_type = 1;
                upd.order_by = 7; // the clothes' slot
                upd.equip_id = 10071004;
                upd.ch_equip_id = 9407;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHITEM_BAR_ITEM_UPDATE, upd));
                go = PanelView.Show("equiptipspanel.json", panel);
                var own = PanelView.Find(go, "contrastContent");
                Assert.True(PanelView.Find(go, "tips_second").activeSelf);
                Assert.Equal("clothes 1", PanelView.Find(own, "TopTitle").GetComponent<UnityEngine.UI.Text>().text);
                Assert.True(PanelView.Find(own, "FactionRelated").activeSelf);
            }
            finally
            {
                PanelView.Hide(go);
                model.chItemBarDic.Clear();
                model.chItemStrongDic.Clear();
                PluginMM.role.model.role = role;
                PluginApp.network = network;
            }
        }

        // EquipBarViewLogic (the character info's equip bar, `characterInfoUI/equip_bar` in mainrolepanel.json, bound as
        // CharacterInfoUILogic binds it; the page group MainRolePanel looks up by a hidden name): the server's bar, item
        // and strong answers redraw its slots (its handlers were never subscribed)
        [Fact]
        public void EquipBarPageRedrawsOnTheServersBarAnswers()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            LoadTables();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var go = PanelView.Load("mainrolepanel.json");
            var root = PanelView.Find(go, "equip_bar");
            root.SetActive(false);
            var model = PluginMM.equipBarControl.model;
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character(); // the role's own bar
            try
            {
                PanelView.Bind(new EquipBarViewLogic(), root);
                var bag = new PackChItemPackage.M2C_CHITEM_PACKAGE_GET();
                bag.size_show = 60; // the role's bag as it logs in, before the equip bar
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHITEM_PACKAGE_GET, bag));
                root.SetActive(true); // as its page shows it
                var slot14 = PanelView.Find(root, "UIGridRepeat14");
                Assert.False(slot14.activeSelf); // an empty slot beyond the ten shown ones is hidden

                var upd = new PackChItemBar.M2C_CHITEM_BAR_ITEM_UPDATE();
                upd.item_type = 1;
                upd.order_by = 14;
                upd.equip_id = 10071004;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHITEM_BAR_ITEM_UPDATE, upd));
                Assert.True(slot14.activeSelf);

                var strong = new PackChItemBar.M2C_CHITEM_BAR_STRONG_UPDATE();
                strong.item_strong = new PackChItemBar.ChItemStrong { order_by = 1, level = 5 };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHITEM_BAR_STRONG_UPDATE, strong));
                Assert.Equal("5", PanelView.Find(root, "UIGridRepeat1").transform.Find("LvText").GetComponent<UnityEngine.UI.Text>().text);

                var bar = new PackChItemBar.M2C_CHITEM_BAR_GET();
                bar.size = 17;
                bar.items = new List<PackChItemBar.ChItemBar> { Bar(15, 10071004, 0) };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHITEM_BAR_GET, bar));
                Assert.True(PanelView.Find(root, "UIGridRepeat15").activeSelf);
                Assert.False(slot14.activeSelf); // the whole bar is the server's: 14 is empty again
            }
            finally
            {
                root.SetActive(false);
                model.chItemBarDic.Clear(); // (not OnRestart: it makes the strong info the bar answer is then copied into)
                model.chItemStrongDic.Clear();
                PluginMM.role.model.role = role;
                PluginApp.network = network;
                PanelView.Hide(go);
            }
        }

        // the same tips redraw when the whole role arrives (B2C_CHARACTERS_VIEW_OTHER with its dressed equipment; the
        // OtherRoleUpdateEvent handler was never subscribed); handed on as decoded (its field names are hidden strings)
        [Fact]
        public void OtherRolesTipsRedrawWhenTheRoleArrives()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            LoadTables();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network();
            var panel = new EquipTipsPanel();
            panel.gcid = 6;
            panel.Param = new entity.ChItemBar { ch_equip_id = 9405, equip_id = 10071006, order_by = -1 };
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("equiptipspanel.json", panel);
                var title = PanelView.Find(go, "TopTitle").GetComponent<UnityEngine.UI.Text>();
                Assert.Equal("clothes tips", title.text);
                var msg = new PackViewCharacter.B2C_CHARACTERS_VIEW_OTHER();
                msg.character_simple = new PackViewCharacter.ChSimple { gcid = 6, id = 1, nick = "Bob", prof = 1 };
                msg.item_simple = new PackViewCharacter.ChItemSimple { size = 0, full_jl_level = 0, reach_jewel_lev = 0, reach_strong_lev = 0,
                    items = new List<PackChItemBar.ChItemBar>(), item_strongs = new List<PackChItemBar.ChItemStrong>() };
                msg.ch_equips = new List<PackChEquip.ChEquipSimple> { new PackChEquip.ChEquipSimple { id = 9405, equip_id = 10071006, mixer_nick = "Bob" } };
                msg.qihun_yifu = 0;
                msg.shenbing_eid = 0;
                msg.title_id = 0;
                msg.bs_now_suit_id = 0;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_CHARACTERS_VIEW_OTHER, msg));
                Assert.StartsWith("clothes tips (", title.text);
            }
            finally
            {
                PanelView.Hide(go);
                PluginApp.network = network;
            }
        }

        // the equipment tips of a reward's box (no own buttons) hide on CLOSE_PANEL_NAME, a child the view lacked, so
        // they could not be left; the view now carries it
        [Fact]
        public void EquipTipsCloseByTheirCloseChild()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            LoadTables();
            var panel = new EquipTipsPanel();
            panel.SetNoShowShareBtn(true);
            panel.Param = EquipTipsPanel.NewFakePackItem(DB.EquipBaseMap[10071006]);
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("equiptipspanel.json", panel);
                Assert.Same(panel, PanelView.ClickHides(go, "CLOSE_PANEL_NAME"));
            }
            finally
            {
                PanelView.Hide(go);
            }
        }

        // The main UI's right tip bar (RightTipBar, righttipbar.json) tells of a better piece come into the bag (the bag's
        // GetGoodItem); a tap on the tip dresses it (C2M_CHITEM_BAR_DRESS). The tap did nothing: the bar names each tip
        // TipItem while its click waits for ItemTip, and the view's tip took no tap itself (only its inner button, which
        // holds no tip) and lacked its item box's children.
        [Fact]
        public void RightTipBarTapDressesTheBetterPiece()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            LoadTables();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var ch = new PackChEquip.ChEquip(); // the piece's details: bound, so it dresses without the binding box
            ch.id = 9403;
            ch.equip_id = 10071006;
            ch.is_bind = 1;
            var info = new PackChEquip.M2C_CH_EQUIP_GET();
            info.arr_ch_equip = new List<PackChEquip.ChEquip> { ch };
            Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_EQUIP_GET,
                Wire.EncodeDecode(PackChEquip.M2C_CH_EQUIP_GET.GetPBMsgInfo(), info, (int)OpCodes_S2C.M2C_CH_EQUIP_GET)));
            var bars = PluginMM.equipBarControl.model.chItemBarDic;
            var saved = new Dictionary<int, entity.ChItemBar>(bars);
            bars.Clear(); // nothing dressed: the piece is better
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            var bar = new mainui.RightTipBar();
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("righttipbar.json", bar);
                bar.AddTip(new entity.ChItemPackage { order_by = 4, equip_id = 10071006, ch_equip_id = 9403, stack_num = 1 });
                var tip = go.GetComponent<UnityEngine.UI.List>().GetItem(0);
                var last = (Dictionary<object, int>)typeof(TimeUtils).GetField("_freq_last_times", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
                last["ItemTip"] = -100000; // the tap's guard counts from the game's start
                UnityEngine.Application.logMessageReceived += on_log;
                var ped = new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current);
                UnityEngine.EventSystems.ExecuteEvents.Execute(UnityEngine.EventSystems.ExecuteEvents.GetEventHandler<UnityEngine.EventSystems.IPointerClickHandler>(
                    PanelView.Find(tip, "buttons")), ped, UnityEngine.EventSystems.ExecuteEvents.pointerClickHandler); // a tap on its button
                Assert.Contains(sent, x => x.Contains("C2M_CHITEM_BAR_DRESS"));
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(go);
                mainui.MainUIPanelBase._main_ui_list.Remove(bar);
                PluginMM.equipControl.model.ChEquipDic.Remove(9403);
                bars.Clear();
                foreach (var kv in saved)
                    bars[kv.Key] = kv.Value;
                PluginApp.network = network;
            }
        }
    }
}
