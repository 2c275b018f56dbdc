extern alias server;
using System;
using System.Collections.Generic;
using PackDragon;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Dragon: the server's dragon info reaches DragonModel through the handlers it registers in OnAppInit, as the game
    // joins it; an update of a dragon the model does not hold adds it, with its skills.
    [Collection("UnityPlayerLoop")]
    public class DragonTests
    {
        static ChDragon Dragon(int id, int level, int star)
        {
            var d = new ChDragon();
            d.id = id;
            d.level = level;
            d.star = star;
            d.jihuo = 1;
            d.skills = new List<dragon_skill>();
            return d;
        }

        [Fact]
        public void ServerDragonInfoFillsModelAndUpdateAddsDragon()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.dragon.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.EventDragonUpdate += on_update;
            try
            {
                var info = new M2C_CH_DRAGON_GET_INFO();
                info.ch_dragons = new List<ChDragon> { Dragon(1, 3, 1) };
                info.reach_level = 30;
                info.reach_star = 2;
                int op = (int)OpCodes_S2C.M2C_CH_DRAGON_GET_INFO;
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(M2C_CH_DRAGON_GET_INFO.GetPBMsgInfo(), info, op)));
                Assert.Equal(1, updates);
                Assert.Equal(30, model.ReachLevel);
                Assert.Equal(2, model.ReachStar);
                Assert.Equal(1, model.GetChDragonNum());
                Assert.Equal(3, model.GetChDragon(1).level);

                var upd = new M2C_CH_DRAGON_UPDATE();
                var d2 = Dragon(2, 1, 0);
                var skill = new dragon_skill();
                skill.id = 7;
                skill.level = 1;
                d2.skills.Add(skill);
                upd.ch_dragon = d2;
                op = (int)OpCodes_S2C.M2C_CH_DRAGON_UPDATE;
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(M2C_CH_DRAGON_UPDATE.GetPBMsgInfo(), upd, op)));
                Assert.Equal(2, updates);
                Assert.Equal(2, model.GetChDragonNum());
                Assert.Equal(7, model.GetChDragon(2).skills[0].id);
                Assert.Equal(30, model.ReachLevel); // not sent: kept

                // a refused skill comprehension (is_error) keeps the dragon; a granted one takes the answer's dragon
                var lingwu = new M2C_CH_DRAGON_SKILL_LINWU { is_error = true, ch_dragon = Dragon(1, 4, 1) };
                PanelView.Dispatch(M2C_CH_DRAGON_SKILL_LINWU.GetPBMsgInfo(), lingwu, OpCodes_S2C.M2C_CH_DRAGON_SKILL_LINWU);
                Assert.Equal(3, model.GetChDragon(1).level);
                lingwu.is_error = false;
                PanelView.Dispatch(M2C_CH_DRAGON_SKILL_LINWU.GetPBMsgInfo(), lingwu, OpCodes_S2C.M2C_CH_DRAGON_SKILL_LINWU);
                Assert.Equal(4, model.GetChDragon(1).level);
            }
            finally
            {
                model.EventDragonUpdate -= on_update;
            }
        }

        // with the dragon equipment function (293) open, the dragon info's red-dot check reads each dragon's four equip
        // bars (81..96, ChItemDefs.EQUIPBAR_POS_DRAGON_x_y; it asked for them under another name and threw, so the
        // update's later listeners, e.g. the open dragon panel, missed it)
        [Fact]
        public void DragonInfoWithEquipFunctionOpenReachesLaterListeners()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.DragonBaseList.Clear();
            DB.DragonUpgradeBaseList.Clear();
            foreach (string table in new[] { "DragonBase", "DragonUpgradeBase" })
                DB.ParseAndInitCsvData(table, System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", table + ".xml")));
            var model = PluginMM.dragon.model;
            model.OnPrepFirstEnterScene(); // the levels by effect type
            int updates = 0;
            Action on_update = () => updates++;
            model.EventDragonUpdate += on_update;
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            PluginMM.role.model.role.level = 1; // the open functions' level condition
            PanelView.OpenFuncs(159, 293);
            try
            {
                var info = new M2C_CH_DRAGON_GET_INFO();
                info.ch_dragons = new List<ChDragon> { Dragon(1, 3, 0) };
                PanelView.Dispatch(M2C_CH_DRAGON_GET_INFO.GetPBMsgInfo(), info, OpCodes_S2C.M2C_CH_DRAGON_GET_INFO);
                Assert.Equal(1, updates);
                Assert.Equal(84, PluginMM.equipBarControl.model.GetDragonItemBar(1, 4).order_by);
            }
            finally
            {
                model.EventDragonUpdate -= on_update;
                PanelView.OpenFuncs();
                PluginMM.role.model.role = role;
            }
        }

        // a skill lock answer carries the dragon with its skills; the red-dot check (function 159 is open at login) reads
        // each skill's DragonSkill row, which no shipped table held, so it threw and the update's later listeners (the
        // open dragon panel's tabs) missed it
        [Fact]
        public void SkillLockAnswerWithSkillsReachesLaterListeners()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.DragonBaseList.Clear();
            DB.DragonUpgradeBaseList.Clear();
            DB.DragonSkillList.Clear();
            foreach (string table in new[] { "DragonBase", "DragonUpgradeBase", "DragonSkill" })
                DB.ParseAndInitCsvData(table, System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", table + ".xml")));
            var model = PluginMM.dragon.model;
            model.OnPrepFirstEnterScene(); // the levels by effect type
            int updates = 0;
            Action on_update = () => updates++;
            model.EventDragonUpdate += on_update;
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            PluginMM.role.model.role.level = 1; // the open functions' level condition
            PanelView.OpenFuncs(159);
            try
            {
                var dragon = Dragon(1, 3, 0);
                for (int id = 1; id <= 4; id++)
                    dragon.skills.Add(new dragon_skill { id = id, level = 1, locked = id == 1 ? 1 : 0 });
                var lock_answer = new M2C_CH_DRAGON_SKILL_LOCK { ch_dragon = dragon };
                PanelView.Dispatch(M2C_CH_DRAGON_SKILL_LOCK.GetPBMsgInfo(), lock_answer, OpCodes_S2C.M2C_CH_DRAGON_SKILL_LOCK);
                Assert.Equal(1, updates);
                Assert.Equal(4, model.GetChDragon(1).skills.Count);
            }
            finally
            {
                model.EventDragonUpdate -= on_update;
                PanelView.OpenFuncs();
                PluginMM.role.model.role = role;
            }
        }

            // the right menu's dragon item (function 159) opens DragonMainPanel: it asks for the dragons, shows the
        // manage tab once the role has one, and refuses the star tab until a dragon reaches level 10
        [Fact]
        public void MainPanelAsksForDragonsShowsManageTabAndRefusesStarTabBelowLevel10()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.DragonBaseList.Clear();
            DB.ParseAndInitCsvData("DragonBase", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "DragonBase.xml")));
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            UnityEngine.Application.logMessageReceived += on_log;
            int op = (int)OpCodes_S2C.M2C_CH_DRAGON_GET_INFO;
            var info = new M2C_CH_DRAGON_GET_INFO();
            info.ch_dragons = new List<ChDragon>(); // no dragon yet
            Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(M2C_CH_DRAGON_GET_INFO.GetPBMsgInfo(), info, op)));
            DragonMainPanel panel;
            var go = PanelView.Show("dragonmainpanel.json", out panel);
            try
            {
                Assert.Contains(sent, x => x.Contains("C2M_CH_DRAGON_GET_INFO"));
                Assert.False(PanelView.Find(go, "TogDragonManage").activeSelf);
                info.ch_dragons = new List<ChDragon> { Dragon(1, 3, 0) };
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(M2C_CH_DRAGON_GET_INFO.GetPBMsgInfo(), info, op)));
                Assert.True(PanelView.Find(go, "TogDragonManage").activeSelf);

                PanelView.Find(go, "TogDragonStar").SetActive(true); // as with the cross market function open
                var star = PanelView.Find(go, "tag_b_dragon_star").GetComponent<UnityEngine.UI.Toggle>();
                star.OnPointerClick(new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current));
                Assert.False(star.isOn); // no dragon at level 10: the change is refused
                Assert.Same(panel, PanelView.ClickHides(go, "btn_close")); // MyPanel2's default close: the panel has none of its own
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(go);
                PluginApp.network = network;
            }
        }

        // the dragon equip panel (DragonMainEquipPanel, dragonmainequippanel.json) raises OnHeadChange on its tab change
        // (Toggle_group) and head pick; its jinglian and upgrade pages now hear it and draw the chosen dragon (none yet:
        // the locked text) where nothing joined their onUpdateHead
        static UnityEngine.GameObject EquipPanel()
        {
            var none = new M2C_CH_DRAGON_GET_INFO();
            none.ch_dragons = new List<ChDragon>(); // no dragon yet
            PanelView.Dispatch(M2C_CH_DRAGON_GET_INFO.GetPBMsgInfo(), none, OpCodes_S2C.M2C_CH_DRAGON_GET_INFO);
            var panel = new DragonMainEquipPanel();
            panel.selectBar = PluginMM.equipBarControl.model.GetDragonItemBar(1, 1); // as the equip tips' shenji button opens it
            var root = PanelView.Show("dragonmainequippanel.json", panel);
            var jinglian = PanelView.Find(root, "jinglian").GetComponent<UnityEngine.UI.Toggle>();
            jinglian.OnPointerClick(new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current));
            return root;
        }

        [Fact]
        public void EquipPanelPagesDrawTheShownDragon()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            PanelView.Ready();
            var bases = new List<entity.DragonBase>(DB.DragonBaseList);
            DB.DragonBaseList.Clear();
            var root = EquipPanel();
            try
            {
                string locked = Lang.GetString("equip_bar_equiplocking");
                Assert.Equal(locked, PanelView.Find(root, "err").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal(Lang.GetString("575"), PanelView.Find(root, "ErrText").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                root.SetActive(false);
                UnityEngine.Object.DestroyImmediate(root);
                DB.DragonBaseList.AddRange(bases);
            }
        }

        // the equip panel's jinglian page (btn_jinglian sends C2M_CHITEM_BAR_JINGLIAN) now redraws on the answer
        // M2C_CHITEM_BAR_JINGLIAN, where OnEquipBarJinglian never heard EquipStrongModel's event
        [Fact]
        public void EquipJinglianPageRedrawsOnTheJinglianAnswer()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            PanelView.Ready();
            var bases = new List<entity.DragonBase>(DB.DragonBaseList);
            DB.DragonBaseList.Clear();
            var root = EquipPanel();
            var info = new M2C_CH_DRAGON_GET_INFO();
            try
            {
                info.ch_dragons = new List<ChDragon> { Dragon(1, 3, 0) }; // the dragon comes: the page has not heard it
                PanelView.Dispatch(M2C_CH_DRAGON_GET_INFO.GetPBMsgInfo(), info, OpCodes_S2C.M2C_CH_DRAGON_GET_INFO);
                var err = PanelView.Find(root, "err").GetComponent<UnityEngine.UI.Text>();
                Assert.Equal(Lang.GetString("equip_bar_equiplocking"), err.text);
                var answer = new PackChItemBar.M2C_CHITEM_BAR_JINGLIAN();
                answer.order_by = 81;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHITEM_BAR_JINGLIAN, answer)); // as decoded: its field name is hidden
                Assert.Equal(Lang.GetString("equip_jinglian_emptypos"), err.text);
            }
            finally
            {
                info.ch_dragons = new List<ChDragon>();
                PanelView.Dispatch(M2C_CH_DRAGON_GET_INFO.GetPBMsgInfo(), info, OpCodes_S2C.M2C_CH_DRAGON_GET_INFO);
                root.SetActive(false);
                UnityEngine.Object.DestroyImmediate(root);
                DB.DragonBaseList.AddRange(bases);
            }
        }

        // the upgrade page's UpBtn sends C2M_CHITEM_BAR_STRONG_DRAGON; its answer's strong update of the bar
        // (M2C_CHITEM_BAR_STRONG_UPDATE, where the jinglian answer also stores the bar's jl_lev) now redraws both pages,
        // whose OnEquipBarItemStrongUpdate never heard EquipBarModel's event
        [Fact]
        public void EquipPagesRedrawOnTheStrongUpdate()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            PanelView.Ready();
            var bases = new List<entity.DragonBase>(DB.DragonBaseList);
            DB.DragonBaseList.Clear();
            var root = EquipPanel();
            var info = new M2C_CH_DRAGON_GET_INFO();
            var strongs = PluginMM.equipBarControl.model.chItemStrongDic;
            entity.ChItemStrong old;
            bool had = strongs.TryGetValue(81, out old);
            try
            {
                info.ch_dragons = new List<ChDragon> { Dragon(1, 3, 0) };
                PanelView.Dispatch(M2C_CH_DRAGON_GET_INFO.GetPBMsgInfo(), info, OpCodes_S2C.M2C_CH_DRAGON_GET_INFO);
                var err = PanelView.Find(root, "ErrText").GetComponent<UnityEngine.UI.Text>();
                var jl_err = PanelView.Find(root, "err").GetComponent<UnityEngine.UI.Text>();
                Assert.Equal(Lang.GetString("575"), err.text);
                Assert.Equal(Lang.GetString("equip_bar_equiplocking"), jl_err.text);
                var strong = new PackChItemBar.M2C_CHITEM_BAR_STRONG_UPDATE();
                strong.item_strong = new PackChItemBar.ChItemStrong { order_by = 81, exp = 10, jl_lev = 1 };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHITEM_BAR_STRONG_UPDATE, strong));
                Assert.Equal(Lang.GetString("576"), err.text);
                Assert.Equal(Lang.GetString("equip_jinglian_emptypos"), jl_err.text);
            }
            finally
            {
                if (had) strongs[81] = old; else strongs.Remove(81);
                info.ch_dragons = new List<ChDragon>();
                PanelView.Dispatch(M2C_CH_DRAGON_GET_INFO.GetPBMsgInfo(), info, OpCodes_S2C.M2C_CH_DRAGON_GET_INFO);
                root.SetActive(false);
                UnityEngine.Object.DestroyImmediate(root);
                DB.DragonBaseList.AddRange(bases);
            }
        }

        // a level rise of a dragon bar in its strong update (the upgrade answer, M2C_CHITEM_BAR_STRONG_UPDATE) now plays
        // the upgrade effect on the main UI's effect panel, where OnUpgradeFinish never heard EquipBarModel's level event
        [Fact]
        public void EquipUpgradeLevelRisePlaysTheEffect()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            PanelView.Ready();
            var ui = PluginMM.mainui;
            var saved = ui.prop_change_panel;
            ui.prop_change_panel = new mainui.PropChangePanel();
            var effects = PanelView.Show("propchangepanel.json", ui.prop_change_panel);
            var bases = new List<entity.DragonBase>(DB.DragonBaseList);
            DB.DragonBaseList.Clear();
            var root = EquipPanel();
            var strongs = PluginMM.equipBarControl.model.chItemStrongDic;
            entity.ChItemStrong old;
            bool had = strongs.TryGetValue(81, out old);
            strongs.Remove(81);
            try
            {
                Assert.False(BaseApp.simpleEffect.HasEffect(effects.transform));
                var strong = new PackChItemBar.M2C_CHITEM_BAR_STRONG_UPDATE();
                strong.item_strong = new PackChItemBar.ChItemStrong { order_by = 81, level = 1 };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHITEM_BAR_STRONG_UPDATE, strong));
                Assert.True(BaseApp.simpleEffect.HasEffect(effects.transform));
            }
            finally
            {
                if (had) strongs[81] = old; else strongs.Remove(81);
                BaseApp.simpleEffect.ClearEffect(effects.transform);
                root.SetActive(false);
                UnityEngine.Object.DestroyImmediate(root);
                PanelView.Hide(effects);
                ui.prop_change_panel = saved;
                DB.DragonBaseList.AddRange(bases);
            }
        }

        // a tap on a bar of the equip pages' lists (their items named "item" + position by ItemBarUtils.updateSelectBarList)
        // shows that bar: both pages read every bar as position 0 (SplitInt with "_"), whose EQUIPBAR_POS_DRAGON_1_0 does
        // not exist, and threw; their lists held one bar (upgrade) or none (refine) of the dragon's four
        [Fact]
        public void EquipPagesShowThePickedBar()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            PanelView.Ready();
            PanelView.LoadEquipment();
            var bases = new List<entity.DragonBase>(DB.DragonBaseList);
            DB.DragonBaseList.Clear();
            var model = PluginMM.equipBarControl.model;
            var saved_bars = new Dictionary<int, entity.ChItemBar>(model.chItemBarDic);
            var saved_strongs = new Dictionary<int, entity.ChItemStrong>(model.chItemStrongDic);
            var bars = new PackChItemBar.M2C_CHITEM_BAR_GET(); // as decoded: its field names are hidden
            bars.items = new List<PackChItemBar.ChItemBar> { new PackChItemBar.ChItemBar { order_by = 82, equip_id = 10920001 },
                new PackChItemBar.ChItemBar { order_by = 83, equip_id = 10920001 } }; // the dragon's first bar is empty
            bars.item_strongs = new List<PackChItemBar.ChItemStrong>();
            bars.size = 0;
            Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHITEM_BAR_GET, bars));
            var root = EquipPanel(); // both pages on the first bar
            var info = new M2C_CH_DRAGON_GET_INFO();
            try
            {
                info.ch_dragons = new List<ChDragon> { Dragon(1, 3, 0) };
                PanelView.Dispatch(M2C_CH_DRAGON_GET_INFO.GetPBMsgInfo(), info, OpCodes_S2C.M2C_CH_DRAGON_GET_INFO);
                var ped = new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current);
                var err = PanelView.Find(root, "err").GetComponent<UnityEngine.UI.Text>();
                PanelView.Find(PanelView.Find(root, "itembar"), "item2").GetComponent<UnityEngine.UI.Toggle>().OnPointerClick(ped);
                Assert.Equal(Lang.GetString("equip_bar_hequip"), err.text); // the second bar's equip is below the refine's quality (the first: empty)
                var upgrade_err = PanelView.Find(root, "ErrText");
                PanelView.Find(PanelView.Find(root, "EquipBarList"), "item3").GetComponent<UnityEngine.UI.Toggle>().OnPointerClick(ped);
                Assert.False(upgrade_err.activeSelf); // the third bar's equip shows (the first: the empty bar's text)
                Assert.Equal("dragon equip", PanelView.Find(root, "TopContent").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                info.ch_dragons = new List<ChDragon>();
                PanelView.Dispatch(M2C_CH_DRAGON_GET_INFO.GetPBMsgInfo(), info, OpCodes_S2C.M2C_CH_DRAGON_GET_INFO);
                model.chItemBarDic.Clear();
                foreach (var bar in saved_bars) model.chItemBarDic[bar.Key] = bar.Value;
                model.chItemStrongDic.Clear();
                foreach (var strong in saved_strongs) model.chItemStrongDic[strong.Key] = strong.Value;
                root.SetActive(false);
                UnityEngine.Object.DestroyImmediate(root);
                DB.DragonBaseList.AddRange(bases);
            }
        }

        // the dragon stamps' answer (M2C_DRAGON_STAMPS) reads each stamp's level row and its stamp from the shipped
        // DragonStampLvup and DragonStamp tables (no rows shipped before: any stamp threw in DragonStampModel): a learned
        // stamp keeps its level's id, a level-0 one (not yet learned) leaves the list
        [Fact]
        public void StampsAnswerKeepsTheLearnedStampsLevels()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            foreach (string table in new[] { "DragonStamp", "DragonStampLvup" })
                DB.ParseAndInitCsvData(table, System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", table + ".xml")));
            var model = PluginMM.dragon_stamp.model;
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            try
            {
                var msg = new PackDragonStamp.M2C_DRAGON_STAMPS();
                msg.stamp_ids = new List<int> { 100102, 100200 };
                msg.slots = new List<PackDragonStamp.Slot>();
                msg.shenbin_lv = 0;
                PanelView.Dispatch(PackDragonStamp.M2C_DRAGON_STAMPS.GetPBMsgInfo(), msg, OpCodes_S2C.M2C_DRAGON_STAMPS);
                Assert.Equal(100102, model.DragonStampDict[1001]);
                Assert.False(model.DragonStampDict.ContainsKey(1002));
                Assert.Equal(new List<int> { 100102 }, model.DragonInfo.stamp_ids);
            }
            finally
            {
                model.OnRestart();
                PluginMM.role.model.role = role;
            }
        }
    }
}
