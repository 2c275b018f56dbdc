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
    }
}
