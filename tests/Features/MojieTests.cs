extern alias server;
using System;
using System.Collections.Generic;
using PackRing;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Mojie (the ring): the ring's base info reaches MojieModel through the handler it registers in OnAppInit, as
    // the socket hands it on; MojieControl redraws its red dot on it.
    [Collection("UnityPlayerLoop")]
    public class MojieTests
    {
        [Fact]
        public void RingInfoReachesModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.mojie.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.EventInfoUpdate += on_update;
            try
            {
                var msg = new M2C_RING_GET_BASE_INFO();
                msg.level = 3;
                msg.active_indexes = new List<int> { 1, 2 };
                msg.tupostatus = 0;
                msg.jinglian_level = 2;
                msg.jinglian_exp = 40;
                object decoded = Wire.EncodeDecode(M2C_RING_GET_BASE_INFO.GetPBMsgInfo(), msg, (int)OpCodes_S2C.M2C_RING_GET_BASE_INFO);
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_RING_GET_BASE_INFO, decoded));

                Assert.Equal(1, updates);
                Assert.Equal(3, model.RingLevel);
                Assert.Equal(new List<int> { 1, 2 }, model.RingUpgradeInfo.active_indexes);
            }
            finally
            {
                model.EventInfoUpdate -= on_update;
            }
        }

        // the ring's red dot (MojieControl.CheckRedDot on the ring info) reads an upgrade row's material (RingUpgrade's
        // shipped level 1) by the keys the ring page reads ("id", "num"): a held material not yet put in marks the role
        // panel's ring button
        [Fact]
        public void RingInfoMarksTheRingButtonForAHeldMaterial()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var open = new PackOpenFunc.M2C_OPENFUNC_BASE_INFO();
            open.arr_open_func = new List<PackOpenFunc.OpenFuncInfo> { new PackOpenFunc.OpenFuncInfo { open_func_id = FuncOpen.MOJIE_LEVEL, condition = 1 } };
            int op = (int)OpCodes_S2C.M2C_OPENFUNC_BASE_INFO;
            var bars = PluginMM.equipBarControl.model.chItemBarDic;
            var bag = PluginMM.packageControl.model.packageDic;
            DB.ParseAndInitCsvData("RingUpgrade", System.IO.File.ReadAllText(System.IO.Path.Combine(
                server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory), "003_Assets", "data", "producedata2", "RingUpgrade.xml"))); // level 1 takes the potion 21010101
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character { level = 1 };
            string flag = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(512904) + "jewelry_up"; // MainRolePanel.AddLeftFlags' key
            try
            {
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(PackOpenFunc.M2C_OPENFUNC_BASE_INFO.GetPBMsgInfo(), open, op)));
                bars[13] = new entity.ChItemBar { order_by = 13, equip_id = 21014001 }; // the shipped ring
                bag[-21010101] = new entity.ChItemPackage { equip_id = 21010101, ch_equip_id = -21010101, stack_num = 1 };
                var msg = new M2C_RING_GET_BASE_INFO { level = 1, active_indexes = new List<int>(), tupostatus = 0, jinglian_level = 0, jinglian_exp = 0 };
                op = (int)OpCodes_S2C.M2C_RING_GET_BASE_INFO;
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(M2C_RING_GET_BASE_INFO.GetPBMsgInfo(), msg, op)));
                Assert.True(mygui2.UILogic.HasFlag(flag));
            }
            finally
            {
                mygui2.UILogic.RemoveFlag(flag);
                bars.Remove(13);
                bag.Remove(-21010101);
                PluginMM.role.model.role = role;
                PluginMM.func_open.model.OnRestart();
            }
        }

        // the ring panel's feed button opens MojieUplevEatPanel (ShowEatPanel; its view mojieupleveatpanel.json):
        // it lists the bag's rings (sort 1014, the sort EquipUtils puts in the ring's bar 13) with the exp each gives
        [Fact]
        public void EatPanelListsTheBagsRings()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            GoddessPartyTests.LoadItems(server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory)); // the shipped ring 21014001 (exp 25)
            var bag = PluginMM.packageControl.model.packageDic;
            bag[-21014001] = new entity.ChItemPackage { equip_id = 21014001, ch_equip_id = -21014001, stack_num = 1 };
            UnityEngine.GameObject root = null;
            try
            {
                root = PanelView.Show("mojieupleveatpanel.json", new GamePlugins.MojieUplevEatPanel(), true);
                var list = PanelView.Find(root, "Content").GetComponent<UnityEngine.UI.List>();
                Assert.Equal(1, list.ItemCount);
                Assert.Equal("old ring", list.GetItem(0).transform.Find("TxtEquiptName").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal("25", list.GetItem(0).transform.Find("LayoutEat/TxtEquiptEat").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                bag.Remove(-21014001);
                PanelView.Hide(root);
            }
        }
    }
}
