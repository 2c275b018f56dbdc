extern alias server;
using System;
using System.Collections.Generic;
using PackRune;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Rune: the server's rune bars, a rune's update and an upgrade's answer reach RuneModel through the opcode map,
    // as the game joins it.
    [Collection("UnityPlayerLoop")]
    public class RuneTests
    {
        static PackRune.RuneItem Rune(int sort, int equip_id, int ch_equip_id)
        {
            var r = new PackRune.RuneItem();
            r.equip_sort_id = sort;
            r.equip_id = equip_id;
            r.ch_equip_id = ch_equip_id;
            return r;
        }

        [Fact]
        public void ServerRuneBarsUpdateAndUpgradeReachModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.rune.model;
            int gets = 0, updates = 0;
            string up_type = null;
            float up_value = 0;
            Action on_get = () => gets++;
            Action on_update = () => updates++;
            Action<string, float> on_upgrade = (t, v) => { up_type = t; up_value = v; };
            model.RuneItemsGetEvent += on_get;
            model.RuneItemUpdateEvent += on_update;
            model.RuneUpgradeOKEvent += on_upgrade;
            try
            {
                var bar = new RuneItemBar();
                bar.bar_id = 1;
                bar.items = new List<PackRune.RuneItem> { Rune(1071, 0, 0) };
                var info = new M2C_RUNE_GET_INFO();
                info.itembars = new List<RuneItemBar> { bar };
                int opcode = (int)OpCodes_S2C.M2C_RUNE_GET_INFO;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_RUNE_GET_INFO.GetPBMsgInfo(), info, opcode)));
                Assert.Equal(1, gets);
                Assert.Equal(13, model.rune_item_bars_dic.Count); // bars 0..12, each with the six rune slots 1070..1075
                Assert.Equal(1071, model.GetRuneItemByBidAndEsort(1, 1071).equip_sort_id);
                Assert.Equal(0, model.GetRuneItemByBidAndEsort(1, 1071).ch_equip_id); // an empty slot

                var up = new M2C_RUNE_ITEM_UPDATE();
                up.bar_id = 1;
                up.item = Rune(1071, 23071001, 777);
                opcode = (int)OpCodes_S2C.M2C_RUNE_ITEM_UPDATE;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_RUNE_ITEM_UPDATE.GetPBMsgInfo(), up, opcode)));
                Assert.Equal(1, updates);
                Assert.Equal(777, model.GetRuneItemByBidAndEsort(1, 1071).ch_equip_id);
                Assert.Equal(23071001, model.GetRuneItemByBidAndEsort(1, 1071).equip_id);
                Assert.Equal(0, model.GetRuneItemByBidAndEsort(0, 1071).ch_equip_id); // another bar keeps its slot

                var ok = new M2C_RUNE_UPGRADE();
                ok.bar_id = 1;
                ok.equip_sort_id = 1071;
                ok.get_effect_type = "22544";
                ok.get_effect_value = 1.5f;
                opcode = (int)OpCodes_S2C.M2C_RUNE_UPGRADE;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_RUNE_UPGRADE.GetPBMsgInfo(), ok, opcode)));
                Assert.Equal("22544", up_type);
                Assert.Equal(1.5f, up_value);
            }
            finally
            {
                model.RuneItemsGetEvent -= on_get;
                model.RuneItemUpdateEvent -= on_update;
                model.RuneUpgradeOKEvent -= on_upgrade;
            }
        }

        // the plugins started and the rune table (EquipZBBase) loaded, its rows also items
        static void LoadRunes()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            PanelView.LoadEquipment();
        }

        // the lineup panel's rune bar shows the selected pet's bar (the fight pet, bar 0): a dressed slot's cell, the
        // empty slots' locks, and no suit
        [Fact]
        public void LineupRuneBarShowsTheSelectedPetsDressedSlot()
        {
            LoadRunes();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it: the dressed rune's details are asked for
            UnityEngine.GameObject go = null;
            try
            {
                PanelView.SendPets();
                var bar = new RuneItemBar();
                bar.bar_id = 0;
                bar.items = new List<PackRune.RuneItem> { Rune(1070, 10701001, 900) };
                var info = new M2C_RUNE_GET_INFO();
                info.itembars = new List<RuneItemBar> { bar };
                int opcode = (int)OpCodes_S2C.M2C_RUNE_GET_INFO;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_RUNE_GET_INFO.GetPBMsgInfo(), info, opcode)));

                PetZhRongMainPanel panel;
                go = PanelView.Show(out panel);
                var pet_info = PanelView.Find(go, "pet_info");
                Assert.True(pet_info.activeSelf);
                Assert.True(pet_info.FindChild("rune_cell1").activeSelf);   // dressed
                Assert.False(pet_info.FindChild("rune_cell2").activeSelf);  // empty: its lock shows
                Assert.Equal("rune_no_suit", PanelView.Find(go, "label_color").GetComponent<UnityEngine.UI.Text>().text);

                // the dressed rune's details (M2C_CH_EQUIP_GET): EquipModel copies its two effect sets into the rune
                var details = new PackChEquip.M2C_CH_EQUIP_GET();
                var ch = new PackChEquip.ChEquip();
                ch.id = 900;
                ch.equip_id = 10701001;
                ch.rune = new PackChEquip.RuneEffect();
                ch.rune.level = 2;
                ch.rune.sub_effect_values = new PackChEquip.Effects();
                ch.rune.sub_effect_values.max_hp = 30;
                ch.rune.addi_effect_values = new PackChEquip.Effects();
                ch.rune.addi_effect_values.max_attack = 5;
                details.arr_ch_equip = new List<PackChEquip.ChEquip> { ch };
                opcode = (int)OpCodes_S2C.M2C_CH_EQUIP_GET;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(PackChEquip.M2C_CH_EQUIP_GET.GetPBMsgInfo(), details, opcode)));
                entity.RuneEffect rune = PluginMM.equipControl.model.GetEquipInfo(900, 10701001).rune;
                Assert.Equal(2, rune.level);
                Assert.Equal(30, rune.sub_effect_values.max_hp);
                Assert.Equal(5, rune.addi_effect_values.max_attack);
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.equipControl.model.OnRestart();
                PluginMM.pet.model.OnRestart();
                RuneModel.InitRuneItemBars(PluginMM.rune.model.rune_item_bars_dic); // the bars empty again
                PluginApp.network = network;
            }
        }

        // the rune bar's suit text with four runes of a suit: the four-piece intro's rval.<effect>_percent shows the share
        // left, (1 - value) as a percent (80% for 0.2); the val.<effect>_percent replace ran first and ate its tail,
        // leaving "r20%"
        [Fact]
        public void LineupRuneBarFourPieceSuitShowsTheShareLeft()
        {
            LoadRunes();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it: the dressed runes' details are asked for
            UnityEngine.GameObject go = null;
            var runes = new List<PackRune.RuneItem>();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.ParseAndInitCsvData("EquipSuitBase", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "EquipSuitBase.xml")));
            var suit = DB.EquipSuitBaseMap[46]; // the stand-in rune suit (RuneConfig.rune_suit_2_pic_id): its four runes (EquipZBBase), 10% hp and 20% less harm
            try
            {
                for (int i = 0; i < 4; i++)
                    runes.Add(Rune(1070 + i, suit.equip_ids[i], 910 + i));
                PanelView.SendPets();
                var bar = new RuneItemBar();
                bar.bar_id = 0;
                bar.items = runes;
                var info = new M2C_RUNE_GET_INFO();
                info.itembars = new List<RuneItemBar> { bar };
                int opcode = (int)OpCodes_S2C.M2C_RUNE_GET_INFO;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_RUNE_GET_INFO.GetPBMsgInfo(), info, opcode)));

                PetZhRongMainPanel panel;
                go = PanelView.Show(out panel);
                string text = PanelView.Find(go, "label_color").GetComponent<UnityEngine.UI.Text>().text;
                Assert.Contains("hp 10%", text);
                Assert.Contains("harm taken 80%", text);
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.equipControl.model.OnRestart();
                PluginMM.pet.model.OnRestart();
                RuneModel.InitRuneItemBars(PluginMM.rune.model.rune_item_bars_dic); // the bars empty again
                PluginApp.network = network;
            }
        }

        // the rune tips (RuneTipsPanel, from the lineup's dressed cell) listen to the role's equipment from their init
        // (their handler was never subscribed): the rune's details, asked for as the tips show, put its level on the icon
        [Fact]
        public void RuneTipsShowTheRunesLevelWhenItsDetailsArrive()
        {
            LoadRunes();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it: the tips ask for the rune's details
            var panel = new RuneTipsPanel(); // as RuneTipsPanel.Show(9404, 10701001) sets it up for a rune on no bar
            panel.now_equip_id = 10701001;
            panel.now_ch_equip_id = 9404;
            panel.now_bar_id = -1;
            var lineup = PluginMM.petEquipControl._main_panel;
            if (lineup == null)
                PluginMM.petEquipControl._main_panel = new PetZhRongMainPanel(); // the lineup panel the tips come from
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("runetipspanel.json", panel);
                var level = PanelView.Find(go, "EquipItem");
                Assert.False(level.activeSelf);
                var ch = new PackChEquip.ChEquip();
                ch.id = 9404;
                ch.equip_id = 10701001;
                ch.rune = new PackChEquip.RuneEffect();
                ch.rune.level = 3;
                var info = new PackChEquip.M2C_CH_EQUIP_GET();
                info.arr_ch_equip = new List<PackChEquip.ChEquip> { ch };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_EQUIP_GET,
                    Wire.EncodeDecode(PackChEquip.M2C_CH_EQUIP_GET.GetPBMsgInfo(), info, (int)OpCodes_S2C.M2C_CH_EQUIP_GET)));
                Assert.True(level.activeSelf);
                Assert.Equal("3", level.transform.Find("LvText").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.equipControl.model.ChEquipDic.Remove(9404);
                PluginMM.petEquipControl._main_panel = lineup;
                PluginApp.network = network;
            }
        }

        // the rune tips of another role's rune (RuneTipsPanel with its gcid) redraw when that role's equipment arrives
        // (M2C_CHARACTERS_VIEW_OTHER_CHEQUIP; its handler was never subscribed to OtherRoleModel's equip event)
        [Fact]
        public void OtherRolesRuneTipsShowTheLevelWhenTheirEquipArrives()
        {
            LoadRunes();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var panel = new RuneTipsPanel(); // as RuneTipsPanel's show for another role's rune sets it up
            panel.now_equip_id = 10701001;
            panel.now_ch_equip_id = 9405;
            panel.now_bar_id = -1;
            panel.gcid = 77;
            var lineup = PluginMM.petEquipControl._main_panel;
            if (lineup == null)
                PluginMM.petEquipControl._main_panel = new PetZhRongMainPanel();
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("runetipspanel.json", panel);
                var level = PanelView.Find(go, "EquipItem");
                Assert.False(level.activeSelf);
                var ch = new PackChEquip.ChEquipSimple { id = 9405, equip_id = 10701001, rune = new PackChEquip.RuneEffect { level = 4 } };
                var msg = new PackViewCharacter.M2C_CHARACTERS_VIEW_OTHER_CHEQUIP { view_gcid = 77, ch_equips = new List<PackChEquip.ChEquipSimple> { ch } };
                int opcode = (int)OpCodes_S2C.M2C_CHARACTERS_VIEW_OTHER_CHEQUIP;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(PackViewCharacter.M2C_CHARACTERS_VIEW_OTHER_CHEQUIP.GetPBMsgInfo(), msg, opcode)));
                Assert.True(level.activeSelf);
                Assert.Equal("4", level.transform.Find("LvText").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.petEquipControl._main_panel = lineup;
                PluginApp.network = network;
            }
        }

        // a lock of the lineup's rune bar opens the dress panel on the selected pet's bar (RuneControl showed the panel
        // before it set the bar, so the panel counted as shown and kept bar 0: a rune dressed from it went to bar 0)
        [Fact]
        public void RuneDressPanelOpensOnThePetsBar()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var field = typeof(RuneControl).GetField("_rune_dress_panel", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            var saved = field.GetValue(PluginMM.rune);
            field.SetValue(PluginMM.rune, null);
            var shown = (List<mygui2.MyPanel2>)typeof(mygui2.MyPanel2).GetField("_show_panel_list", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
            RuneDressPanel panel = null;
            try
            {
                PluginMM.rune.ShowRuneDressPanel(3, 1071); // as RuneItemBarLogic's lock for a pet on bar 3
                panel = (RuneDressPanel)field.GetValue(PluginMM.rune);
                Assert.Equal(3, panel.now_bar_id);
                Assert.Equal(1071, panel.now_equip_sort_id);
            }
            finally
            {
                shown.Remove(panel);
                if (panel != null) // its show's loading task, which needs the UI root
                    ((Task)typeof(mygui2.MyPanel2).GetField("_task", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(panel)).Stop();
                field.SetValue(PluginMM.rune, saved);
            }
        }

        // the lineup panel's rune-strong entry follows a rune's update (PetZhRongMainPanel.RuneItemUpdateEvent, never
        // subscribed): with function 162 closed the update hides it
        [Fact]
        public void LineupRuneStrongEntryFollowsARunesUpdate()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            UnityEngine.GameObject go = null;
            try
            {
                RuneModel.InitRuneItemBars(PluginMM.rune.model.rune_item_bars_dic);
                PanelView.SendPets();
                PetZhRongMainPanel panel;
                go = PanelView.Show(out panel);
                var entry = PanelView.Find(go, "rune_strong");
                Assert.True(entry.activeSelf);
                var up = new M2C_RUNE_ITEM_UPDATE();
                up.bar_id = 0;
                up.item = Rune(1070, 0, 0);
                int opcode = (int)OpCodes_S2C.M2C_RUNE_ITEM_UPDATE;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_RUNE_ITEM_UPDATE.GetPBMsgInfo(), up, opcode)));
                Assert.False(entry.activeSelf);
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.pet.model.OnRestart();
                PluginApp.network = network;
            }
        }

        // the tips of a rune not owned (a reward box's tap: RuneTipsPanel.Show(-10701001, 10701001)) show only the
        // share button, which keeps them open: MyPanel2's default btn_close now hides them
        [Fact]
        public void TipsOfARuneNotOwnedCloseByTheirCloseButton()
        {
            LoadRunes();
            var panel = new RuneTipsPanel { now_equip_id = 10701001, now_ch_equip_id = -10701001, now_bar_id = -1 };
            var lineup = PluginMM.petEquipControl._main_panel;
            if (lineup == null)
                PluginMM.petEquipControl._main_panel = new PetZhRongMainPanel(); // the lineup the tips' buttons look at
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("runetipspanel.json", panel);
                Assert.Same(panel, PanelView.ClickHides(go, "btn_close"));
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.petEquipControl._main_panel = lineup;
            }
        }

        // the dress panel (a lineup rune-bar lock) lists the rune another pet's bar holds in that slot: its row draws the
        // rune's box (the view's row lacked the box's children, so the row threw before its title) and its title
        [Fact]
        public void DressPanelListsAnotherBarsRuneWithItsTitle()
        {
            LoadRunes();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it: the listed rune's details are asked for
            UnityEngine.GameObject go = null;
            try
            {
                PanelView.SendPets(); // the lineup's pets: pet 11 on bar 0
                RuneModel.InitRuneItemBars(PluginMM.rune.model.rune_item_bars_dic);
                var bar = new RuneItemBar();
                bar.bar_id = 1;
                bar.items = new List<PackRune.RuneItem> { Rune(1070, 10701001, 900) };
                var info = new M2C_RUNE_GET_INFO();
                info.itembars = new List<RuneItemBar> { bar };
                int opcode = (int)OpCodes_S2C.M2C_RUNE_GET_INFO;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_RUNE_GET_INFO.GetPBMsgInfo(), info, opcode)));

                var panel = new RuneDressPanel { now_bar_id = 0, now_equip_sort_id = 1070 }; // the lock of bar 0's slot
                go = PanelView.Show("runedresspanel.json", panel);
                var row = PanelView.Find(go, "rune_item 0");
                Assert.Equal("rune 1", row.transform.Find("EquipTitle").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.equipControl.model.OnRestart();
                PluginMM.pet.model.OnRestart();
                RuneModel.InitRuneItemBars(PluginMM.rune.model.rune_item_bars_dic); // the bars empty again
                PluginApp.network = network;
            }
        }

        // the dress panel with no rune to dress (only its "none" text) dresses only by a row's button, which hides it:
        // MyPanel2's default btn_close now hides it
        [Fact]
        public void DressPanelWithNothingToDressClosesByItsCloseButton()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it: the pets' arrival asks for the runes
            UnityEngine.GameObject go = null;
            try
            {
                PanelView.SendPets(); // the lineup's pets: pet 11 on bar 0
                RuneModel.InitRuneItemBars(PluginMM.rune.model.rune_item_bars_dic);
                var panel = new RuneDressPanel { now_bar_id = 0, now_equip_sort_id = 1070 };
                go = PanelView.Show("runedresspanel.json", panel);
                Assert.True(PanelView.Find(go, "NoneTx").activeSelf);
                Assert.Same(panel, PanelView.ClickHides(go, "btn_close"));
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.pet.model.OnRestart();
                PluginApp.network = network;
            }
        }

        // the lineup's rune bar redraws on a rune's update (the answer to the dress panel's C2M_RUNE_DRESS): the
        // dressed rune's cell shows in place of its slot's lock (the page never heard RuneModel's update)
        [Fact]
        public void LineupRuneBarShowsARuneDressedWhileOpen()
        {
            LoadRunes();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it: the dressed rune's details are asked for
            UnityEngine.GameObject go = null;
            try
            {
                RuneModel.InitRuneItemBars(PluginMM.rune.model.rune_item_bars_dic);
                PanelView.SendPets();
                PetZhRongMainPanel panel;
                go = PanelView.Show(out panel);
                var pet_info = PanelView.Find(go, "pet_info");
                Assert.False(pet_info.FindChild("rune_cell1").activeSelf); // empty: its lock shows

                var up = new M2C_RUNE_ITEM_UPDATE();
                up.bar_id = 0;
                up.item = Rune(1070, 10701001, 900);
                int opcode = (int)OpCodes_S2C.M2C_RUNE_ITEM_UPDATE;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_RUNE_ITEM_UPDATE.GetPBMsgInfo(), up, opcode)));
                Assert.True(pet_info.FindChild("rune_cell1").activeSelf);   // dressed
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.equipControl.model.OnRestart();
                PluginMM.pet.model.OnRestart();
                RuneModel.InitRuneItemBars(PluginMM.rune.model.rune_item_bars_dic); // the bars empty again
                PluginApp.network = network;
            }
        }
    }
}
