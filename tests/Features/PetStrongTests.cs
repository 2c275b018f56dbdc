extern alias server;
using System;
using System.Collections.Generic;
using PackChPet;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Pet strong (upgrade, break, eat): the server's answers reach PetStrongModel through the handlers it registers
    // in OnAppInit, as the game joins it, and go on to its listeners (the pet panel's upgrade page).
    [Collection("UnityPlayerLoop")]
    public class PetStrongTests
    {
        [Fact]
        public void UpgradeAndAutoSelectAnswersReachTheListeners()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.pet_strong_ctrl.model;
            var upgraded = new List<int>();
            int sets = 0;
            Action<object> on_up = obj => upgraded.Add(((M2C_CH_PET_UPGRADE)obj).ch_pet_id);
            Action on_set = () => sets++;
            model.OnPetUpgrade += on_up;
            model.OnUpAutoselSet += on_set;
            try
            {
                var up = new M2C_CH_PET_UPGRADE();
                up.ch_pet_id = 11;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_PET_UPGRADE,
                    Wire.EncodeDecode(M2C_CH_PET_UPGRADE.GetPBMsgInfo(), up, (int)OpCodes_S2C.M2C_CH_PET_UPGRADE)));
                Assert.Equal(new List<int> { 11 }, upgraded);

                Assert.False(model.IsSetedUpAutoSel);
                var set = new M2C_CH_PET_UP_AUTOSEL_SET();
                set.up_autosel_set = new List<int> { 1, 0, 1 };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_PET_UP_AUTOSEL_SET,
                    Wire.EncodeDecode(M2C_CH_PET_UP_AUTOSEL_SET.GetPBMsgInfo(), set, (int)OpCodes_S2C.M2C_CH_PET_UP_AUTOSEL_SET)));
                Assert.Equal(1, sets);
                Assert.True(model.IsSetedUpAutoSel);
            }
            finally
            {
                model.OnPetUpgrade -= on_up;
                model.OnUpAutoselSet -= on_set;
                model.OnRestart(); // its lists start empty: clearing them holds
            }
        }

        // the pet panel's upgrade page (from its view) takes the food chosen in PetStrongControl's PetExpEatPanel: its
        // handler of the panel's choice was never subscribed; now the first eat slot shows the food (its plus hidden)
        [Fact]
        public void UpgradePageShowsTheFoodChosenInTheEatPanel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            foreach (string t in new[] { "PetExpBase", "PetBreakLevBase", "TargetBase" })
                DB.ParseAndInitCsvData(t, System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", t + ".xml")));
            GoddessPartyTests.LoadItems(repo); // the shipped pet food 21010702
            var bag = PluginMM.packageControl.model.packageDic;
            bag[-21010702] = new entity.ChItemPackage { equip_id = 21010702, stack_num = 3 };
            RuneModel.InitRuneItemBars(PluginMM.rune.model.rune_item_bars_dic);
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            UnityEngine.GameObject go = null, root = null;
            var eat = PluginMM.pet_strong_ctrl.PetExpEatPanel;
            try
            {
                PanelView.SendPets();
                PetMainPanel main;
                go = PanelView.Show("petmainpanel.json", out main);
                var plus = PanelView.Find(PanelView.Find(go, "obj_eat_equip_item_bar"), "plus");
                Assert.True(plus.activeSelf);
                eat.sel_eat_equips_info = new List<PetEatEquipItemData> { new PetEatEquipItemData { equip_id = 21010702 } };
                root = PanelView.Show("petexpeatpanel.json", eat, true);
                PanelView.Click(root, "eat_bttn");
                Assert.False(plus.activeSelf);
            }
            finally
            {
                bag.Remove(-21010702);
                if (root != null)
                    UnityEngine.Object.DestroyImmediate(root);
                PanelView.Hide(go);
                PluginMM.pet.model.OnRestart();
                PluginApp.network = network;
            }
        }

        // the upgrade page's eat pane opens PetExpEatPanel (PetStrongControl.ShowPetEatPanel hands it the pane's choice):
        // it lists the bag's pet food, and "eat_bttn" hands the choice back
        [Fact]
        public void ExpEatPanelListsTheBagsFoodAndHandsTheChoiceBack()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            DB.PackageTypeList.Clear(); // the bag's classes, which a bag answer fills
            DB.ParseAndInitCsvData("PackageType", System.IO.File.ReadAllText(System.IO.Path.Combine(
                server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory), "003_Assets", "data", "producedata2", "PackageType.xml")));
            GoddessPartyTests.LoadItems(server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory)); // the shipped pet food 21010702
            var bag = PluginMM.packageControl.model.packageDic;
            bag[-21010702] = new entity.ChItemPackage { equip_id = 21010702, stack_num = 3 };
            UnityEngine.GameObject root = null;
            var panel = new PetExpEatPanel();
            panel.sel_eat_equips_info = new List<PetEatEquipItemData> { new PetEatEquipItemData { equip_id = 21010702 } };
            int handed = 0;
            panel.OnSelEatEquips += () => handed++;
            try
            {
                root = PanelView.Show("petexpeatpanel.json", panel, true);
                var list = PanelView.Find(root, "equip_list").GetComponent<UnityEngine.UI.List>();
                var num = PanelView.Find(root, "sel_equip_num").GetComponent<UnityEngine.UI.Text>();
                Assert.Equal(1, list.ItemCount);
                Assert.Equal("pet food", list.GetItem(0).transform.Find("equip_name").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal("1", num.text);
                PanelView.Click(root, "eat_bttn");
                Assert.Equal(1, handed);
                // the eat answer clears the choice (the handler, never subscribed, listens from the panel's init)
                var eat = new M2C_CH_PET_EAT();
                eat.ch_pet_id = 11;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CH_PET_EAT,
                    Wire.EncodeDecode(M2C_CH_PET_EAT.GetPBMsgInfo(), eat, (int)OpCodes_S2C.M2C_CH_PET_EAT)));
                Assert.Empty(panel.sel_eat_equips_info);
                // a bag update (never subscribed) clears the choice too, relists the bag's food and hands the empty choice back
                panel.sel_eat_equips_info.Add(new PetEatEquipItemData { equip_id = 21010702 });
                var got = new PackChItemPackage.M2C_CHITEM_PACKAGE_GET(); // field names only hidden strings hold: no codec
                var food = new PackChItemPackage.ItemPackage();
                food.equip_id = 21010702;
                food.ch_equip_id = -21010702;
                food.stack_num = 3;
                food.order_by = 1;
                got.items = new List<PackChItemPackage.ItemPackage> { food };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHITEM_PACKAGE_GET, got));
                Assert.Empty(panel.sel_eat_equips_info);
                Assert.Equal("0", num.text);
                Assert.Equal(2, handed);
            }
            finally
            {
                PluginMM.packageControl.model.OnRestart(); // the bag answer's classes too
                PanelView.Hide(root);
            }
        }
    }
}
