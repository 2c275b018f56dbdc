using System;
using System.Collections.Generic;
using PackGuoShi;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // DHH fruit / GuoShi: its messages serve DHHFruitModel; the server's fruit info reaches it through the handlers it
    // registers in OnAppInit, as the game joins it: the eight fruit kinds start at level 0 and the server's rows replace
    // theirs.
    [Collection("UnityPlayerLoop")]
    public class DHHFruitTests
    {
        [Fact]
        public void ServerFruitInfoReplacesKindsRows()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.dhh_fruit.model;
            model.OnRestart();
            int updates = 0;
            Action on_update = () => updates++;
            model.DHHFruitUpdate += on_update;
            try
            {
                Assert.Equal(8, model.dhh_fruit_types.Count);
                var fruit = new one_guoshi();
                fruit.guoshi_type = 3;
                fruit.level = 2;
                fruit.score = 150;
                var msg = new M2C_GUOSHI_INFO();
                msg.guoshis = new List<one_guoshi> { fruit };
                int op = (int)OpCodes_S2C.M2C_GUOSHI_INFO;
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(M2C_GUOSHI_INFO.GetPBMsgInfo(), msg, op)));
                Assert.Equal(1, updates);
                Assert.Equal(2, model.dhh_fruit_dic[3].level);
                Assert.Equal(150, model.dhh_fruit_dic[3].score);
                Assert.Equal(0, model.dhh_fruit_dic[4].level);
            }
            finally
            {
                model.DHHFruitUpdate -= on_update;
                model.OnRestart();
            }
        }
    }
}
