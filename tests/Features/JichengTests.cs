using System;
using PackAreaJiCheng;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Jicheng (area inheritance): the server's inheritance offer reaches JichengModel through the handlers it registers
    // in OnAppInit, as the game joins it (the main city then shows it in CommonMessagePanel, whose children only hidden
    // strings name); the server's inheritance answer clears it.
    [Collection("UnityPlayerLoop")]
    public class JichengTests
    {
        [Fact]
        public void ServerOfferReachesModelAndInheritanceClearsIt()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.jicheng.model;
            int mains = 0, done = 0;
            Action on_main = () => mains++;
            Action on_done = () => done++;
            model.OnRecvMain += on_main;
            model.OnRecvJicheng += on_done;
            try
            {
                var msg = new M2C_AREA_JI_CHENG_MAIN();
                msg.area_vip = 3;
                msg.day_num = 5;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_AREA_JI_CHENG_MAIN,
                    Wire.EncodeDecode(M2C_AREA_JI_CHENG_MAIN.GetPBMsgInfo(), msg, (int)OpCodes_S2C.M2C_AREA_JI_CHENG_MAIN)));
                Assert.Equal(1, mains);
                Assert.Equal(3, model._jicheng.area_vip);
                Assert.Equal(5, model._jicheng.day_num);

                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_AREA_JI_CHENG_JICHENG,
                    Wire.EncodeDecode(M2C_AREA_JI_CHENG_JICHENG.GetPBMsgInfo(), new M2C_AREA_JI_CHENG_JICHENG(), (int)OpCodes_S2C.M2C_AREA_JI_CHENG_JICHENG)));
                Assert.Equal(1, done);
                Assert.Null(model._jicheng);
            }
            finally
            {
                model.OnRecvMain -= on_main;
                model.OnRecvJicheng -= on_done;
                model._jicheng = null;
            }
        }
    }
}
