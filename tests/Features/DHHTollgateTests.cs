using PackHHJTollgate;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // DHH tollgate: the server's times answer (an HHJ tollgate message) reaches DHHTollgateModel through the opcode map.
    [Collection("UnityPlayerLoop")]
    public class DHHTollgateTests
    {
        [Fact]
        public void ServerTimesReachModelAsTimesLeft()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.dhh_tollgate.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.OnTollgateTimesUpdate += on_update;
            try
            {
                var msg = new M2C_HHJ_TOLLGATE_TIMES();
                msg.free_times = 3;
                msg.buyed_times = 2;
                msg.used_times = 4;
                int opcode = (int)OpCodes_S2C.M2C_HHJ_TOLLGATE_TIMES;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_HHJ_TOLLGATE_TIMES.GetPBMsgInfo(), msg, opcode)));

                Assert.Equal(1, updates);
                Assert.Equal(1, model.GetLeaveTimes()); // free and bought, less the used
            }
            finally
            {
                model.OnTollgateTimesUpdate -= on_update;
                model.OnRestart();
            }
        }
    }
}
