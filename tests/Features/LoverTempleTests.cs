using System;
using PackLoverTemple;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Lover temple: its messages serve the love task; the temple's time-out reaches LoveTaskModel through the opcode map.
    [Collection("UnityPlayerLoop")]
    public class LoverTempleTests
    {
        [Fact]
        public void ServerTempleTimeOutReachesLoveTaskModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.love_task.model;
            try
            {
                var msg = new PKM2C_LOVE_TEMPLE_TIME_OUT();
                msg.fin_task_num = 3;
                int opcode = (int)OpCodes_S2C.PKM2C_LOVE_TEMPLE_TIME_OUT;
                object decoded = Wire.EncodeDecode(PKM2C_LOVE_TEMPLE_TIME_OUT.GetPBMsgInfo(), msg, opcode);

                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, decoded));
                Assert.Equal(3, model.TimeOutResult.fin_task_num);
            }
            finally
            {
                model.ClearData();
            }
        }
    }
}
