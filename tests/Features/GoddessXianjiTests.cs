using System;
using System.Collections;
using System.Collections.Generic;
using PackGoddess;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Goddess xianji (turning goddesses into spirit): the server's return preview reaches GoddessXianjiModel through the
    // handlers it registers in OnAppInit, as the game joins it.
    [Collection("UnityPlayerLoop")]
    public class GoddessXianjiTests
    {
        [Fact]
        public void ServerReturnPreviewFillsModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.goddess_xianji.model;
            int previews = 0;
            Action on_preview = () => previews++;
            model.RecvGoddessXJFanhuanEvent += on_preview;
            try
            {
                var msg = new M2C_GODDESS_GET_FREE_EQUIPS();
                msg.arr_ids = new List<int> { 1 };
                msg.fanhuan_equips = new Hashtable { { 21010101, 3 } };
                int op = (int)OpCodes_S2C.M2C_GODDESS_GET_FREE_EQUIPS;
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(M2C_GODDESS_GET_FREE_EQUIPS.GetPBMsgInfo(), msg, op)));
                Assert.Equal(1, previews);
                Assert.Single(model.fanhuan_equips);
                Assert.Equal(21010101, model.fanhuan_equips[0].equip_id);
                Assert.Equal(3, model.fanhuan_equips[0].stack_num);
            }
            finally
            {
                model.RecvGoddessXJFanhuanEvent -= on_preview;
                model.OnRestart();
            }
        }
    }
}
