extern alias server;
using System;
using System.Collections;
using System.Collections.Generic;
using entity;
using UnityEngine;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // PK equip: whether a PK equip bar may break through (PkEquipControl.CanEquipTupo), by its strengthen level, its
    // break-through level and the PkEquipTupo table's row for its kind.
    [Collection("UnityPlayerLoop")]
    public class PkEquipTests
    {
        [Fact]
        public void BreakThroughNeedsFullLevelANextRowAndTheItems()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var ctrl = PluginMM.pkequip;
            LoadTables();
            var equip = DB.EquipBaseMap[31010001]; // the stand-in PK equipment, sort 3101: break-throughs 1 (next 5) and 5 (the last)
            var strong = new ChItemStrong();
            Assert.False(ctrl.CanEquipTupo(null, strong, equip));  // not strengthened at all
            strong.level = 5;
            strong.tupo_level = 6;
            Assert.False(ctrl.CanEquipTupo(null, strong, equip));  // below its break-through level
            strong.level = 6;
            strong.tupo_level = 3;
            Assert.False(ctrl.CanEquipTupo(null, strong, equip));  // no row for break-through level 3
            strong.tupo_level = 5;
            Assert.False(ctrl.CanEquipTupo(null, strong, equip));  // the last one: nothing next
            strong.tupo_level = 1;
            Assert.False(ctrl.CanEquipTupo(null, strong, equip));  // the needed stone (21010053) is not in the bag
        }

        // the shipped PkEquipTupo rows and the PK equipment and stone they name
        static void LoadTables()
        {
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.PkEquipTupoList.Clear();
            DB.ParseAndInitCsvData("PkEquipTupo", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "PkEquipTupo.xml")));
            PanelView.LoadEquipment();
            GoddessPartyTests.LoadItems(repo);
        }

        // PkEquipUpLogic (the strong panel's pk page, `pklogic` in equipstrongmainpanel.json, bound as the panel binds it; its
        // tab, `onestep_tabs/tab_pk`, is not in the view): a break-through
        // answer (M2C_CHITEM_BAR_PK_EQUIP_TUPO) while the page shows plays the break-through effect on the main UI's
        // effect panel (OnBreakLevel, never subscribed). Its show clears its eat list (created in OnInit: it threw
        // there before) and reaches the bar list: with no PK bars it shows `empty`
        [Fact]
        public void BreakThroughAnswerPlaysTheEffect()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var ui = PluginMM.mainui;
            var saved = ui.prop_change_panel;
            ui.prop_change_panel = new mainui.PropChangePanel();
            var effects = PanelView.Show("propchangepanel.json", ui.prop_change_panel);
            var go = PanelView.Load("equipstrongmainpanel.json");
            var root = PanelView.Find(go, "pklogic");
            var empty = PanelView.Find(root, "empty");
            empty.SetActive(false);
            var page = new PkEquipUpLogic();
            PanelView.Bind(page, root);
            try
            {
                root.SetActive(true);
                Assert.True(empty.activeSelf);
                Assert.False(BaseApp.simpleEffect.HasEffect(effects.transform));
                var msg = new PackChItemBar.M2C_CHITEM_BAR_PK_EQUIP_TUPO();
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHITEM_BAR_PK_EQUIP_TUPO, msg)); // as decoded
                Assert.True(BaseApp.simpleEffect.HasEffect(effects.transform));
            }
            finally
            {
                BaseApp.simpleEffect.ClearEffect(effects.transform);
                UnityEngine.Object.DestroyImmediate(go);
                PanelView.Hide(effects);
                ui.prop_change_panel = saved;
            }
        }

        // the PK page (the strong panel's `pklogic`) with a dressed PK bar 31 at its last break-through, set by the bar
        // answer (M2C_CHITEM_BAR_GET) as the role logs in
        static Dictionary<int, ChItemBar> _bars;
        static Dictionary<int, ChItemStrong> _strongs;
        static Network _network;

        static GameObject PkPage()
        {
            PanelView.Ready();
            _bars = new Dictionary<int, ChItemBar>(PluginMM.equipBarControl.model.chItemBarDic);
            _strongs = new Dictionary<int, ChItemStrong>(PluginMM.equipBarControl.model.chItemStrongDic);
            _network = PluginApp.network;
            PluginApp.network = new Network(); // as PluginApp's start makes it: the bar answer asks for its equips
            LoadTables();
            DB.PackageTypeList.Clear(); // an empty bag, which checks its red flags on a bar's update
            DB.ParseAndInitCsvData("PackageType", System.IO.File.ReadAllText(System.IO.Path.Combine(
                server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory), "003_Assets", "data", "producedata2", "PackageType.xml")));
            Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHITEM_PACKAGE_GET, new PackChItemPackage.M2C_CHITEM_PACKAGE_GET { size_show = 60 }));
            var msg = new PackChItemBar.M2C_CHITEM_BAR_GET { size = 0 };
            msg.items = new List<PackChItemBar.ChItemBar> { new PackChItemBar.ChItemBar { order_by = 31, equip_id = 31010001, ch_equip_id = 7 } };
            msg.item_strongs = new List<PackChItemBar.ChItemStrong> { new PackChItemBar.ChItemStrong { order_by = 31, level = 5, tupo_level = 5 } };
            Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHITEM_BAR_GET, msg)); // as decoded
            var root = PanelView.Find(PanelView.Load("equipstrongmainpanel.json"), "pklogic");
            PanelView.Bind(new PkEquipUpLogic(), root);
            return root;
        }

        static void ClosePkPage(GameObject root)
        {
            root.SetActive(false);
            UnityEngine.Object.DestroyImmediate(root.transform.root.gameObject);
            PluginMM.equipBarControl.model.chItemBarDic = _bars;
            PluginMM.equipBarControl.model.chItemStrongDic = _strongs;
            PluginApp.network = _network;
        }

        // with the page shown, the bar's strong update (M2C_CHITEM_BAR_STRONG_UPDATE) redraws its level and a second PK
        // bar dressed (M2C_CHITEM_BAR_ITEM_UPDATE) joins the head list (OnEquipBarItemStrongUpdate / OnEquipBarItemUpdate
        // never heard EquipBarModel's events)
        [Fact]
        public void PageRedrawsOnItsBarsUpdates()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new Character(); // the logged-in role, whose bars the boxes show
            var root = PkPage();
            try
            {
                root.SetActive(true);
                var box = PanelView.Find(root, "Container_right").transform.Find("eqbox/heads");
                Assert.Equal("5", box.GetChild(1).Find("LvText").GetComponent<UnityEngine.UI.Text>().text);
                var strong = new PackChItemBar.M2C_CHITEM_BAR_STRONG_UPDATE();
                strong.item_strong = new PackChItemBar.ChItemStrong { order_by = 31, level = 6, tupo_level = 5 };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHITEM_BAR_STRONG_UPDATE, strong));
                Assert.Equal("6", box.GetChild(1).Find("LvText").GetComponent<UnityEngine.UI.Text>().text);
                var heads = PanelView.Find(root, "pkbox");
                Assert.Null(PanelView.Find(heads, "Head_32"));
                var item = new PackChItemBar.M2C_CHITEM_BAR_ITEM_UPDATE { order_by = 32, equip_id = 31010001, ch_equip_id = 8, item_type = 2 };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHITEM_BAR_ITEM_UPDATE, item));
                Assert.NotNull(PanelView.Find(heads, "Head_32"));
            }
            finally
            {
                ClosePkPage(root);
                PluginMM.role.model.role = role;
            }
        }

        // a level rise of PK bar 31 in its strong update (M2C_CHITEM_BAR_STRONG_UPDATE, the answer to `eq_upgrade`'s
        // C2M_CHITEM_BAR_PK_EQUIP_STRONG) plays the upgrade effect on the main UI's effect panel (OnUpgradeFinish never heard
        // EquipBarModel's level event)
        [Fact]
        public void LevelRisePlaysTheUpgradeEffect()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var ui = PluginMM.mainui;
            var saved = ui.prop_change_panel;
            ui.prop_change_panel = new mainui.PropChangePanel();
            var effects = PanelView.Show("propchangepanel.json", ui.prop_change_panel);
            var root = PkPage();
            try
            {
                root.SetActive(true); // the PK tab picked
                Assert.False(BaseApp.simpleEffect.HasEffect(effects.transform));
                var strong = new PackChItemBar.M2C_CHITEM_BAR_STRONG_UPDATE();
                strong.item_strong = new PackChItemBar.ChItemStrong { order_by = 31, level = 6, tupo_level = 5 };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHITEM_BAR_STRONG_UPDATE, strong));
                Assert.True(BaseApp.simpleEffect.HasEffect(effects.transform));
            }
            finally
            {
                BaseApp.simpleEffect.ClearEffect(effects.transform);
                ClosePkPage(root);
                PanelView.Hide(effects);
                ui.prop_change_panel = saved;
            }
        }
    }
}
