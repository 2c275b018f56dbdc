using System;
using System.Collections;
using System.Collections.Generic;
using PackChItemBar;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Equip jewel: the server's hole-opening answer and bless settings reach EquipJewelModel through the handlers it
    // registers in OnAppInit, as the game joins it; a restart puts the bless settings back to the client's own.
    [Collection("UnityPlayerLoop")]
    public class EquipJewelTests
    {
        [Fact]
        public void OpenHoleAnswerReachesTheListeners()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.equip_jewel_ctrl.model;
            var holes = new List<int>();
            Action<M2C_CHITEM_BAR_JEWEL_OPENHOLE> on_hole = m => { holes.Add(m.order_by); holes.Add(m.embed_pos); };
            model.OnJewelOpenHole += on_hole;
            try
            {
                var msg = new M2C_CHITEM_BAR_JEWEL_OPENHOLE();
                msg.order_by = 2;
                msg.embed_pos = 4; // past the third hole: the model also shows its tip
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHITEM_BAR_JEWEL_OPENHOLE,
                    Wire.EncodeDecode(M2C_CHITEM_BAR_JEWEL_OPENHOLE.GetPBMsgInfo(), msg, (int)OpCodes_S2C.M2C_CHITEM_BAR_JEWEL_OPENHOLE)));
                Assert.Equal(new List<int> { 2, 4 }, holes);
            }
            finally
            {
                model.OnJewelOpenHole -= on_hole;
            }
        }

        [Fact]
        public void BlessSettingsFromServerReplaceTheClientsUntilRestart()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.equip_jewel_ctrl.model;
            try
            {
                Assert.Equal(12, model.jewel_bless_conf.max_level); // the client's own until the server speaks
                var conf = new M2C_CHITEM_BAR_JEWEL_BLESS_CONF();
                conf.uptime = 7;
                conf.max_level = 15;
                conf.need_jewel_lev = 8;
                conf.jewel_lev2max_less_lev = new Hashtable { { 8, 2 } };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHITEM_BAR_JEWEL_BLESS_CONF,
                    Wire.EncodeDecode(M2C_CHITEM_BAR_JEWEL_BLESS_CONF.GetPBMsgInfo(), conf, (int)OpCodes_S2C.M2C_CHITEM_BAR_JEWEL_BLESS_CONF)));
                Assert.Equal(15, model.jewel_bless_conf.max_level);
                Assert.Equal(8, model.jewel_bless_conf.need_jewel_lev);
            }
            finally
            {
                model.OnRestart();
            }
            Assert.Equal(12, model.jewel_bless_conf.max_level);
            Assert.Equal(6, model.jewel_bless_conf.need_jewel_lev);
        }
    }
}
