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
            }
            finally
            {
                model.OnEquipBarStrong -= on_strong;
                model.OnGetEquipBarStrongAll -= on_all;
                model.OnRestart(); // the old levels start empty: clearing them holds
            }
        }
    }
}
