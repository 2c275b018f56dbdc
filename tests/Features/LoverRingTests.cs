using System;
using PackLoverRing;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Lover ring: the server's ring info reaches LoverRingModel through the opcode map, as the game joins it.
    [Collection("UnityPlayerLoop")]
    public class LoverRingTests
    {
        [Fact]
        public void ServerRingInfoReachesModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.loverring.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.OnLoverRingUpdate += on_update;
            try
            {
                var msg = new M2C_LOVER_RING_INFO();
                msg.cur_level = 2;
                msg.cur_exp = 30;
                msg.had_tupo = true;
                int opcode = (int)OpCodes_S2C.M2C_LOVER_RING_INFO;
                object decoded = Wire.EncodeDecode(M2C_LOVER_RING_INFO.GetPBMsgInfo(), msg, opcode);

                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, decoded));
                Assert.Equal(1, updates);
                Assert.Equal(2, model.cur_level);
                Assert.Equal(30, model.cur_exp);
                Assert.True(model.tupo_flag);
            }
            finally
            {
                model.OnLoverRingUpdate -= on_update;
            }
        }
    }
}
