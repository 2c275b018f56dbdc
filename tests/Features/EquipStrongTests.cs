extern alias server;
using System;
using System.Collections;
using System.Collections.Generic;
using PackChItemBar;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Equip strong: the server's strengthen answers reach EquipStrongModel through the handlers it registers in
    // OnAppInit, as the game joins it, and go on to the strong page's listeners.
    [Collection("UnityPlayerLoop")]
    public class EquipStrongTests
    {
        [Fact]
        public void StrengthenAnswersReachTheListeners()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.equip_strong_ctrl.model;
            var multis = new List<int>();
            var all = new List<int>();
            Action<int> on_strong = m => multis.Add(m);
            Action<Hashtable, int, int> on_all = (fc, err, fight) => { all.Add(fc.Count); all.Add(err); all.Add(fight); };
            model.OnEquipBarStrong += on_strong;
            model.OnGetEquipBarStrongAll += on_all;
            try
            {
                var msg = new M2C_CHITEM_BAR_STRONG();
                msg.order_by = 3;
                msg.baoji_multi = 2; // a critical strengthen: twice the levels
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHITEM_BAR_STRONG,
                    Wire.EncodeDecode(M2C_CHITEM_BAR_STRONG.GetPBMsgInfo(), msg, (int)OpCodes_S2C.M2C_CHITEM_BAR_STRONG)));
                Assert.Equal(new List<int> { 2 }, multis);

                // strengthen-all without an error id: the missing error reads as 0
                var am = new M2C_CHITEM_BAR_STRONG_ALL();
                am.order_by2fc = new Hashtable { { 1, 120 }, { 2, 80 } };
                am.fight_capacity = 5000;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHITEM_BAR_STRONG_ALL,
                    Wire.EncodeDecode(M2C_CHITEM_BAR_STRONG_ALL.GetPBMsgInfo(), am, (int)OpCodes_S2C.M2C_CHITEM_BAR_STRONG_ALL)));
                Assert.Equal(new List<int> { 2, 0, 5000 }, all);

                // an upgrade of the guard equipment that fails tips the chance it added; one that succeeds tips the success
                var notice_go = PanelView.Notice();
                try
                {
                    var up = new M2C_CHITEM_BAR_HWZJ_UPGRADE { equip_sort_id = 1, is_success = false, add_proba = 5 };
                    PanelView.Dispatch(M2C_CHITEM_BAR_HWZJ_UPGRADE.GetPBMsgInfo(), up, OpCodes_S2C.M2C_CHITEM_BAR_HWZJ_UPGRADE);
                    Assert.Equal(Lang.GetString("LINGER_SUCCESSFUL_RECOVERY_PROBABILITY_PERCENT", 5), PanelView.Tip());
                    up.is_success = true;
                    PanelView.Dispatch(M2C_CHITEM_BAR_HWZJ_UPGRADE.GetPBMsgInfo(), up, OpCodes_S2C.M2C_CHITEM_BAR_HWZJ_UPGRADE);
                    Assert.Equal(Lang.GetString("ANCESTRAL_HALL_CARVING_SUCCESS"), PanelView.Tip());
                }
                finally
                {
                    PanelView.NoticeBack(notice_go);
                }
            }
            finally
            {
                model.OnEquipBarStrong -= on_strong;
                model.OnGetEquipBarStrongAll -= on_all;
                model.OnRestart(); // the old levels start empty: clearing them holds
            }
        }

        // the strong page (EquipBarStrongLogic, equipstrongmainpanel.json's strong_logic) listens to the models from its
        // init (its handlers were never subscribed): the bars' strengthen info and a bar's update redraw it; a batch or
        // strengthen-all answer that comes while the page is not shown gives the role its new fight capacity
        [Fact]
        public void StrongPageNotShownTakesTheAnswersFightCapacity()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var go = PanelView.Show("equipstrongmainpanel.json", new EquipStrongMainPanel());
            try
            {
                var empty = PanelView.Find(go, "empty"); // no bar to choose
                empty.SetActive(false);
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHITEM_BAR_ITEM_STRONG_INFO_UPDATE,
                    new M2C_CHITEM_BAR_ITEM_STRONG_INFO_UPDATE())); // as decoded
                Assert.True(empty.activeSelf);
                empty.SetActive(false);
                DB.PackageTypeList.Clear(); // an empty bag, which checks its red flags on a bar's update
                DB.ParseAndInitCsvData("PackageType", System.IO.File.ReadAllText(System.IO.Path.Combine(
                    server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory), "003_Assets", "data", "producedata2", "PackageType.xml")));
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHITEM_PACKAGE_GET, new PackChItemPackage.M2C_CHITEM_PACKAGE_GET
                    { size_show = 60, items = new List<PackChItemPackage.ItemPackage>() }));
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHITEM_BAR_ITEM_UPDATE,
                    new M2C_CHITEM_BAR_ITEM_UPDATE { order_by = 5, ch_equip_id = 0, equip_id = 0, item_type = 0 })); // bar 5 empty
                Assert.True(empty.activeSelf);
                PanelView.Find(go, "strong_logic").SetActive(false);
                var role = PluginMM.role.model.role;
                var msg = new M2C_CHITEM_BAR_STRONG_BATCH();
                msg.order_by = 1;
                msg.strong_num = 3;
                msg.arr_baoji_multi = new List<int> { 1, 1, 1 };
                msg.old_silver = 900;
                msg.now_silver = 600;
                msg.fight_capacity = 4321;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHITEM_BAR_STRONG_BATCH,
                    Wire.EncodeDecode(M2C_CHITEM_BAR_STRONG_BATCH.GetPBMsgInfo(), msg, (int)OpCodes_S2C.M2C_CHITEM_BAR_STRONG_BATCH)));
                Assert.Equal(4321, role.fight_capacity);
                var am = new M2C_CHITEM_BAR_STRONG_ALL();
                am.order_by2fc = new Hashtable { { 1, 120 } };
                am.fight_capacity = 5555;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHITEM_BAR_STRONG_ALL,
                    Wire.EncodeDecode(M2C_CHITEM_BAR_STRONG_ALL.GetPBMsgInfo(), am, (int)OpCodes_S2C.M2C_CHITEM_BAR_STRONG_ALL)));
                Assert.Equal(5555, role.fight_capacity);
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.equipBarControl.model.chItemBarDic.Remove(5);
                PluginMM.equipBarControl.m_changepanel = null; // bar 5's change panel, whose view never loads here: a later bar update shows a new one
            }
        }

        // the panel shown from the right menu's menu_duanzao: its view loads hidden, so its show reads the tab group's
        // selected tab (to move the tab list to it) before the tabs woke; the group knows its shown tabs
        [Fact]
        public void StrongPanelShownFromAHiddenViewFindsItsSelectedTab()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var logs = new List<string>();
            UnityEngine.Application.LogCallback on_log = (t, st, ty) => { if (ty == UnityEngine.LogType.Exception) logs.Add(t + st); };
            UnityEngine.Application.logMessageReceived += on_log;
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("equipstrongmainpanel.json", new EquipStrongMainPanel(), true);
                Assert.DoesNotContain(logs, x => x.Contains("EquipStrongMainPanel.OnShow"));
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(go);
            }
        }

        // AvatarUpgradeLogic (the role panel's avatar upgrade page, `avatar/avatar_upgrade_logic` in mainrolepanel.json,
        // bound as AvatarLogic binds it): with an expired avatar in its bar (11) it shows only the bar's note; when the
        // avatar leaves the bar (M2C_CHITEM_BAR_ITEM_UPDATE) the page hides (OnEquipBarItemUpdate, which nothing subscribed)
        [Fact]
        public void AvatarLeavingItsBarHidesTheUpgradePage()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.PackageTypeList.Clear();
            DB.ParseAndInitCsvData("PackageType", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "PackageType.xml")));
            var bag = new PackChItemPackage.M2C_CHITEM_PACKAGE_GET { size_show = 60, items = new List<PackChItemPackage.ItemPackage>() };
            Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHITEM_PACKAGE_GET, bag)); // an empty bag, as decoded
            var go = PanelView.Load("mainrolepanel.json");
            var root = PanelView.Find(go, "avatar_upgrade_logic");
            var note = root.transform.Find("AvatarUpgradeInfo/InfoPanel/DataPanel/Circle/Slot/GlaxayBox/EquipBar").gameObject;
            var page = new AvatarUpgradeLogic();
            PanelView.Bind(page, root);
            var bars = PluginMM.equipBarControl.model.chItemBarDic;
            var equips = PluginMM.equipControl.model.ChEquipDic;
            bars[11] = new entity.ChItemBar { order_by = 11, ch_equip_id = 7, equip_id = 1 };
            equips[7] = new entity.ChEquip { id = 7, equip_id = 1, use_expire = 100 };
            try
            {
                root.SetActive(true);
                Assert.True(note.activeSelf);
                var msg = new M2C_CHITEM_BAR_ITEM_UPDATE { order_by = 11, ch_equip_id = 0, equip_id = 0, item_type = 0 };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHITEM_BAR_ITEM_UPDATE, msg)); // as decoded
                Assert.False(root.activeSelf);
            }
            finally
            {
                bars.Remove(11);
                equips.Remove(7);
                PanelView.Hide(go);
            }
        }

        // EquipFuMoLogic (the strong panel's fumo page, `fumologic` in equipstrongmainpanel.json, bound as the panel binds
        // it; the panel's show hides its tab): the fumo answer (M2C_CHITEM_BAR_FUMO) plays the success effect on the page
        // (fumoRes, never subscribed). Shown once (its show stops at the empty equip bar) so that it inits, then hidden:
        // the answer does not redraw it
        [Fact]
        public void FumoAnswerPlaysTheEffectOnThePage()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var go = PanelView.Load("equipstrongmainpanel.json");
            var root = PanelView.Find(go, "fumologic");
            var page = new EquipFuMoLogic();
            PanelView.Bind(page, root);
            try
            {
                root.SetActive(true);
                root.SetActive(false);
                Assert.False(BaseApp.simpleEffect.HasEffect(root.transform));
                var msg = new M2C_CHITEM_BAR_FUMO { order_by = 1, fumo_pos = 1, equip_id = 0, is_suc = true };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHITEM_BAR_FUMO, msg)); // as decoded (no strong info)
                Assert.True(BaseApp.simpleEffect.HasEffect(root.transform));
            }
            finally
            {
                BaseApp.simpleEffect.ClearEffect(root.transform);
                PanelView.Hide(go);
            }
        }

        // the same page with a lasting avatar (the stand-in 10130001, at level 0: AvatarUpgradeBase's stand-in level 1
        // next): a chosen material (21010052) shows `BtnUpgrade`; the upgrade's answer
        // (M2C_CHITEM_BAR_AVATAR_UPGRADE; RecvAvatarUpgradeEvent, which nothing subscribed) drops the used material and
        // shows `Cailiao` again
        [Fact]
        public void UpgradeAnswerDropsTheUsedMaterial()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var go = PanelView.Load("mainrolepanel.json");
            var root = PanelView.Find(go, "avatar_upgrade_logic");
            var bottom = root.transform.Find("AvatarInfoRightPanel/BottomPanel/AvatarInfoRightPanel");
            var upgrade = bottom.Find("BtnUpgrade").gameObject;
            var cailiao = bottom.Find("Cailiao").gameObject;
            var page = new AvatarUpgradeLogic();
            PanelView.Bind(page, root);
            var bars = PluginMM.equipBarControl.model.chItemBarDic;
            var equips = PluginMM.equipControl.model.ChEquipDic;
            bars[11] = new entity.ChItemBar { order_by = 11, ch_equip_id = 7, equip_id = 10130001 }; // the stand-in avatar
            equips[7] = new entity.ChEquip { id = 7, equip_id = 10130001 };
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            PanelView.LoadEquipment();
            GoddessPartyTests.LoadItems(repo); // the upgrade material 21010052
            DB.AvatarUpgradeBaseList.Clear();
            DB.ParseAndInitCsvData("AvatarUpgradeBase", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "AvatarUpgradeBase.xml")));
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character { prof = 1 };
            try
            {
                root.SetActive(true);
                page.OnSelCailiao(new entity.ChEquip { id = 8, equip_id = 21010052 });
                Assert.True(upgrade.activeSelf);
                var msg = new M2C_CHITEM_BAR_AVATAR_UPGRADE { is_success = true, add_proba = 0 };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHITEM_BAR_AVATAR_UPGRADE, msg)); // as decoded: its field names are hidden
                Assert.False(upgrade.activeSelf);
                Assert.True(cailiao.activeSelf);
            }
            finally
            {
                root.SetActive(false);
                bars.Remove(11);
                equips.Remove(7);
                PluginMM.role.model.role = role;
                PanelView.Hide(go);
            }
        }

        // the jinglian page (`tab_jinglian` -> jinglian_logic) with a dressed bar: the bar's strong update
        // (M2C_CHITEM_BAR_STRONG_UPDATE, where the jinglian answer stores its jl_lev) now shows the level on the bar,
        // where the page's OnEquipBarItemStrongUpdate never heard EquipBarModel's event
        [Fact]
        public void JinglianPageShowsTheBarsNewJinglianLevel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var go = PanelView.Show("equipstrongmainpanel.json", new EquipStrongMainPanel());
            var bars = PluginMM.equipBarControl.model.chItemBarDic;
            var strongs = PluginMM.equipBarControl.model.chItemStrongDic;
            try
            {
                bars[2] = new entity.ChItemBar { order_by = 2, ch_equip_id = 7, equip_id = 100110041 }; // the stand-in weapon
                strongs[2] = new entity.ChItemStrong { order_by = 2 };
                PanelView.LoadEquipment();
                PanelView.Find(go, "jinglian_logic").SetActive(true);
                var jl_lev = PanelView.Find(go, "bar_item_2").transform.Find("jl_lev").gameObject;
                Assert.False(jl_lev.activeSelf);
                var msg = new M2C_CHITEM_BAR_STRONG_UPDATE();
                msg.item_strong = new ChItemStrong { order_by = 2, jl_lev = 3 };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHITEM_BAR_STRONG_UPDATE, msg)); // as decoded
                Assert.True(jl_lev.activeSelf);
                Assert.Equal("3", jl_lev.transform.Find("txt").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Find(go, "jinglian_logic").SetActive(false); // its later updates stop at the hidden page
                PanelView.Hide(go);
                bars.Remove(2);
                strongs.Remove(2);
            }
        }
    }
}
