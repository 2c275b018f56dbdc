using System;
using System.Collections.Generic;
using PackRing;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Ring: its messages serve the mojie (demon ring) feature; the server's ring info reaches MojieModel through the
    // handler it registers in OnAppInit, as the game joins it.
    [Collection("UnityPlayerLoop")]
    public class RingTests
    {
        [Fact]
        public void RingInfoFromServerGivesTheMojieLevel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.mojie.model;
            var msg = new M2C_RING_GET_BASE_INFO();
            msg.level = 4;
            msg.active_indexes = new List<int> { 1, 2 };
            msg.tupostatus = 0;
            msg.jinglian_level = 1;
            msg.jinglian_exp = 30;
            msg.jlconf = new List<int>();
            Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_RING_GET_BASE_INFO,
                Wire.EncodeDecode(M2C_RING_GET_BASE_INFO.GetPBMsgInfo(), msg, (int)OpCodes_S2C.M2C_RING_GET_BASE_INFO)));
            Assert.Equal(4, model.RingLevel);
            Assert.Equal(new List<int> { 1, 2 }, model.RingUpgradeInfo.active_indexes);
            Assert.Equal(30, model.RingUpgradeInfo.jinglian_exp);
        }
    }
}
