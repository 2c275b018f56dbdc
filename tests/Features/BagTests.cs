extern alias server;
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Bag and storage: the server's item lists reach PackageModel and StorageModel through OpcodeMap, as the game joins them.
    [Collection("UnityPlayerLoop")]
    public class BagTests
    {
        // the bag's item classes and the stand-in props, mapped by id as DB.PostLoad_EnterGame maps EquipDJBase
        static void LoadTables()
        {
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            foreach (var table in new[] { "PackageType", "EquipDJBase" })
            {
                var list = table == "PackageType" ? (System.Collections.IList)DB.PackageTypeList : DB.EquipDJBaseList;
                list.Clear();
                DB.ParseAndInitCsvData(table, File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", table + ".xml")));
            }
            foreach (entity.EquipDJBase item in DB.EquipDJBaseList)
                if (!DB.EquipBaseMap.HasKey(item.id))
                    DB.EquipBaseMap.Add(item.id, item);
        }

        static PackChItemPackage.ItemPackage Item(short order_by, int equip_id, int ch_equip_id, int stack_num)
        {
            var i = new PackChItemPackage.ItemPackage();
            i.order_by = order_by;
            i.equip_id = equip_id;
            i.ch_equip_id = ch_equip_id;
            i.stack_num = stack_num;
            return i;
        }

        // the bag list's shown item of that name (the list's freed items wait hidden under it)
        static UnityEngine.GameObject ShownItem(UnityEngine.GameObject go, string name)
        {
            foreach (UnityEngine.Transform t in PanelView.Find(go, "scroll view").transform)
                if (t.name == name && t.gameObject.activeSelf)
                    return t.gameObject;
            return null;
        }

        // M2C_CHITEM_PACKAGE_GET's and ItemPackage's field names only hidden strings hold, so the messages are handed on
        // as decoded, without the codec.
        [Fact]
        public void ServerBagFillsModelByItemClasses()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            LoadTables();
            var model = PluginMM.packageControl.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.OnPackageUpdate += on_update;
            try
            {
                var msg = new PackChItemPackage.M2C_CHITEM_PACKAGE_GET();
                msg.size_show = 60;
                msg.items = new List<PackChItemPackage.ItemPackage> { Item(1, 21010101, -1, 5), Item(2, 21020101, -2, 3), Item(3, 21010601, -3, 2), Item(4, 99999999, -4, 1) };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHITEM_PACKAGE_GET, msg));

                Assert.Equal(1, updates);
                Assert.Equal(60, model.bagSize);
                Assert.Equal(3, model.packageDic.Count); // an item with no table row is left out
                Assert.Equal(new[] { 1, 5, 8 }, model.BigClassList.ConvertAll(b => b.bigclassinfo.id).ToArray()); // the panel's left menu
                Assert.Equal(new[] { 2, 3 }, model.BigClassList[0].subclass.ConvertAll(s => s.id).ToArray());
                Assert.Equal(2, model.packageTypeDic[2].Count); // props: the potion and the bag extension
                Assert.Single(model.packageTypeDic[3]);        // gems
                Assert.Equal(5, model.GetEquipNumberByID(21010101));
            }
            finally
            {
                model.OnPackageUpdate -= on_update;
            }
        }

        // The bag's extend (PackagePanel's center/time/packge_msgbtn/info/invite_payon, a button the shipped view lacks)
        // offers the extension items up to the 400 slots' cap, rounded up: at 388 of 400 with 5-slot items (the stand-in
        // 21010601) three, where the quotient was truncated to two.
        [Fact]
        public void ExtendNearTheCapOffersTheItemsToFillIt()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            LoadTables();
            var model = PluginMM.packageControl.model;
            var shown = new List<mygui2.MyPanel2>();
            Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            var role = PluginMM.role.model.role;
            try
            {
                PluginMM.role.model.role = new entity.Character(); // the buy's price tip reads the role's gold
                var msg = new PackChItemPackage.M2C_CHITEM_PACKAGE_GET();
                msg.size_show = 388;
                msg.items = new List<PackChItemPackage.ItemPackage> { Item(1, 21010601, -3, 2) };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHITEM_PACKAGE_GET, msg));
                mygui2.MyPanel2.OnStartShowEvent += on_show;
                model.PackageExtend();
                Assert.Equal(3, Assert.IsType<CommonNumberInputPanel>(Assert.Single(shown)).input_max_value);
            }
            finally
            {
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                PluginMM.role.model.role = role;
                model.bagSize = 0;
            }
        }

        // Using a bag item from its tip (PackageControl.ResolveItemFunctionClick) sends C2M_CH_EQUIP_USE_EQUIP with the
        // count and the choice: the message's fields 4 and 5 were named use_arr / attr_arr, names it holds no value under.
        [Fact]
        public void UsingAnItemSendsItsCount()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            LoadTables();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            UnityEngine.Application.logMessageReceived += on_log;
            try
            {
                var item = new entity.ChItemPackage { order_by = 1, equip_id = 21010101, ch_equip_id = -1, stack_num = 5 };
                PluginMM.packageControl.ResolveItemFunctionClick(1, item);
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PluginApp.network = network;
            }
            Assert.Contains(sent, x => x.Contains("C2M_CH_EQUIP_USE_EQUIP"));
            Assert.DoesNotContain(sent, x => x.Contains("Exception")); // the encoder threw on the unknown names
            var use = new PackUseFunctionEquip.C2M_CH_EQUIP_USE_EQUIP { order_by = 1, equip_id = 21010101, ch_equip_id = -1, use_num = 3, ex_value = 1 };
            int opcode = (int)OpCodes_C2S.C2M_CH_EQUIP_USE_EQUIP;
            var back = (PackUseFunctionEquip.C2M_CH_EQUIP_USE_EQUIP)Wire.EncodeDecode(PackUseFunctionEquip.C2M_CH_EQUIP_USE_EQUIP.GetPBMsgInfo(), use, opcode);
            Assert.Equal(3, back.use_num);
            Assert.Equal(1, back.ex_value);
        }

        // A tap on a bag item (PackagePanel's subitemN, whose OnClick opens the item's tips) opened nothing: the view's
        // item was a toggle alone, which sends no click; it carries a button beside its toggle.
        [Fact]
        public void TapOnABagItemOpensItsTips()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            LoadTables();
            var shown = new List<mygui2.MyPanel2>();
            Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            UnityEngine.GameObject go = null;
            try
            {
                var msg = new PackChItemPackage.M2C_CHITEM_PACKAGE_GET();
                msg.size_show = 60;
                msg.items = new List<PackChItemPackage.ItemPackage> { Item(1, 21010101, -1, 5), Item(2, 21010901, 702, 4) };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHITEM_PACKAGE_GET, msg));
                go = PanelView.Show("packagepanel.json", new PackagePanel(), true);
                mygui2.MyPanel2.OnStartShowEvent += on_show;
                var ped = new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current);
                UnityEngine.EventSystems.ExecuteEvents.Execute(ShownItem(go, "subitem2"), ped, UnityEngine.EventSystems.ExecuteEvents.pointerClickHandler);
                var tips = Assert.IsType<DaojuTipsPanel>(Assert.Single(shown));
                Assert.Equal(21010901, tips.ch_item_package.equip_id); // the stamina potion, 4 of them, its own
                Assert.Equal(702, tips.ch_item_package.ch_equip_id);
                Assert.True(tips.is_player_own_equip);
            }
            finally
            {
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                PanelView.Hide(go);
            }
        }

        // The bag's class tabs (PackagePanel's top_itemN under a big class, BigClassN on the left): a tapped tab kept the
        // first class's items (OnChange waited for the tabs' names, while the Change comes from the lists' own toggle
        // groups, top_subitem_list and default_left_list, which the code looks up by those names); a class drawn again shows
        // all its items (the view's list stretched its first item over the list's height, so a redraw drew that one only).
        [Fact]
        public void TappedClassTabShowsItsItems()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            LoadTables();
            UnityEngine.GameObject go = null;
            try
            {
                var msg = new PackChItemPackage.M2C_CHITEM_PACKAGE_GET();
                msg.size_show = 60;
                msg.items = new List<PackChItemPackage.ItemPackage> { Item(1, 21010101, -1, 5), Item(2, 21020101, 702, 3), Item(3, 21010102, 703, 4), Item(4, 21010901, 704, 2) };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHITEM_PACKAGE_GET, msg));
                var panel = new PackagePanel();
                go = PanelView.Show("packagepanel.json", panel, true);
                Assert.NotNull(ShownItem(go, "subitem1")); // props: the potion
                var ped = new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current);
                UnityEngine.EventSystems.ExecuteEvents.Execute(PanelView.Find(go, "top_item3"), ped, UnityEngine.EventSystems.ExecuteEvents.pointerClickHandler);
                Assert.Equal(3, panel.CurType); // gems: the gem
                Assert.NotNull(ShownItem(go, "subitem2"));
                Assert.Null(ShownItem(go, "subitem1"));
                UnityEngine.EventSystems.ExecuteEvents.Execute(PanelView.Find(go, "BigClass8"), ped, UnityEngine.EventSystems.ExecuteEvents.pointerClickHandler);
                Assert.Equal(9, panel.CurType); // chips: its first class, the equipment chips
                UnityEngine.EventSystems.ExecuteEvents.Execute(PanelView.Find(go, "top_item12"), ped, UnityEngine.EventSystems.ExecuteEvents.pointerClickHandler);
                Assert.Equal(12, panel.CurType); // the goddess chips
                Assert.NotNull(ShownItem(go, "subitem3"));
                UnityEngine.EventSystems.ExecuteEvents.Execute(PanelView.Find(go, "BigClass1"), ped, UnityEngine.EventSystems.ExecuteEvents.pointerClickHandler);
                Assert.Equal(2, panel.CurType); // back to the props: both of them, the potions drawn again
                Assert.NotNull(ShownItem(go, "subitem1"));
                Assert.NotNull(ShownItem(go, "subitem4"));
            }
            finally
            {
                PanelView.Hide(go);
            }
        }

        // The rename card's use (its tips' btn1: ResolveItemFunctionClick 18) opens RenamePanel, which had no view (an
        // empty canvas the player could not leave, and no name to type): on its view the held card's tip shows, a typed
        // name goes out with btn_make_sure (C2M_CHARACTER_RENAME) and btn_close leaves it.
        [Fact]
        public void RenameCardOpensTheRenamePanel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            LoadTables(); // the rename card 21011403 (EquipDJBase)
            var shown = new List<mygui2.MyPanel2>();
            Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            var sent = new List<string>();
            Action restore = null;
            UnityEngine.GameObject go = null;
            try
            {
                var msg = new PackChItemPackage.M2C_CHITEM_PACKAGE_GET();
                msg.size_show = 60;
                msg.items = new List<PackChItemPackage.ItemPackage> { Item(1, 21011403, 801, 1) };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHITEM_PACKAGE_GET, msg));
                mygui2.MyPanel2.OnStartShowEvent += on_show;
                PluginMM.packageControl.ResolveItemFunctionClick(18, PluginMM.packageControl.model.packageDic[1]);
                Assert.IsType<RenamePanel>(Assert.Single(shown));
                var panel = new RenamePanel(); // as ShowRenamePanel makes it, placed on its view
                go = PanelView.Show("renamepanel.json", panel, true);
                Assert.Equal("LANG_TIP_FOR_USARENAME7", PanelView.Find(go, "tip_not_vip").GetComponent<UnityEngine.UI.Text>().text); // the card is held
                restore = PanelView.WatchSends("C2M_CHARACTER_RENAME", sent);
                PanelView.Find(go, "txt_input").GetComponent<UnityEngine.UI.InputField>().text = "Bob";
                PanelView.Click(go, "btn_make_sure");
                Assert.Contains(sent, x => x.Contains("Bob"));
                Assert.Same(panel, PanelView.ClickHides(go, "btn_close"));
            }
            finally
            {
                if (restore != null)
                    restore();
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                PanelView.Hide(go);
            }
        }

        // The storage's messages have plain field names: they go through the game's codec.
        [Fact]
        public void ServerStorageReachesModelThroughCodec()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            LoadTables();
            var model = PluginMM.storage.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.OnUpdate += on_update;
            try
            {
                var item = new PackChItemStorage.ItemStorage();
                item.order_by = 1;
                item.equip_id = 21010101;
                item.ch_equip_id = -11;
                item.stack_num = 5;
                var msg = new PackChItemStorage.M2C_CHITEM_STORAGE_GET();
                msg.items = new List<PackChItemStorage.ItemStorage> { item };
                msg.size = 50;
                int opcode = (int)OpCodes_S2C.M2C_CHITEM_STORAGE_GET;
                object decoded = Wire.EncodeDecode(PackChItemStorage.M2C_CHITEM_STORAGE_GET.GetPBMsgInfo(), msg, opcode);

                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, decoded));
                Assert.Equal(1, updates);
                Assert.Equal(50, model.size);
                List<entity.ChItemPackage> props = model.getitemlist(2); // the storage panel's list of the props class
                Assert.Single(props);
                Assert.Equal(5, props[0].stack_num);
                Assert.True(props[0].is_storage);
                Assert.Empty(model.getitemlist(3));
            }
            finally
            {
                model.OnUpdate -= on_update;
            }
        }

        // the item-get panel for the exp (a daily task whose function is 258): its title names the exp and its list the
        // ways to it (ItemGetBase rows holding the item); its btn_close hides it
        [Fact]
        public void ItemGetPanelListsTheWaysToTheExp()
        {
            LoadTables();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.ItemGetBaseList.Clear();
            DB.ParseAndInitCsvData("ItemGetBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "ItemGetBase.xml")));
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it: the panel asks for the chapters
            var panel = new ItemGetPanel();
            panel.NeedItemid = 89000001;
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("itemgetpanel.json", panel);
                Assert.Equal("exp", PanelView.Find(go, "RollTitle").GetComponent<UnityEngine.UI.Text>().text);
                var list = PanelView.Find(go, "scrolllist").GetComponent<UnityEngine.UI.List>();
                Assert.Equal(1, list.ItemCount);
                Assert.Equal("tollgate", list.GetItem(0).transform.Find("Title").GetComponent<UnityEngine.UI.Text>().text);
                Assert.False(PanelView.Find(go, "descript").activeSelf);
                // the panel has no close of its own: MyPanel2's default btn_close hides it
                Assert.Same(panel, PanelView.ClickHides(go, "btn_close"));
            }
            finally
            {
                PanelView.Hide(go);
                PluginApp.network = network;
            }
        }

        // the item-get panel asks for the tollgate chapters as it shows; a way through a tollgate of a chapter not yet
        // open (the silver's way, ItemGetBase row 7: tollgate 20004 of chapter 2, chapter 1 not known passed) shows NotOpen
        // until the chapters' answer opens it (its UpdateItems never heard ChapterListUpdateEvent). The chapter's fields
        // only hidden strings name: handed on decoded.
        [Fact]
        public void ItemGetPanelRedrawsItsTollgateWayOnTheChapters()
        {
            LoadTables();
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            if (!DB.SceneBaseMap.HasKey(20004))
                DB.ParseAndInitCsvData("SceneBase", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "SceneBase.xml")));
            DB.ItemGetBaseList.Clear();
            foreach (string table in new[] { "ItemGetBase", "TollgateChapterBase" })
                DB.ParseAndInitCsvData(table, File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", table + ".xml")));
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character { level = 10 };
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network();
            PluginMM.tollgate.model.ClearDataMy();
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("itemgetpanel.json", new ItemGetPanel { NeedItemid = 89000002 });
                var item = PanelView.Find(go, "scrolllist").GetComponent<UnityEngine.UI.List>().GetItem(0).transform;
                Assert.True(item.Find("NotOpen").gameObject.activeSelf);
                var msg = new PackTollgate.M2C_TOLLGATE_CHAPTER_ALLINFO_GET();
                msg.arr_chapter = new List<PackTollgate.TollgateChapter> { new PackTollgate.TollgateChapter { chapter_id = 1, is_all_pass = 1 } };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_TOLLGATE_CHAPTER_ALLINFO_GET, msg));
                Assert.False(item.Find("NotOpen").gameObject.activeSelf);
                Assert.True(item.Find("Button_1").gameObject.activeSelf);
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.tollgate.model.ClearDataMy();
                PluginMM.role.model.role = role;
                PluginApp.network = network;
            }
        }
    }
}
