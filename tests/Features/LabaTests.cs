using PackLaba;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Laba (slot machine): LabaModel registers its messages by type in OnAppInit; the laba info handed on by the
    // opcode map, as NetworkControl does, becomes the model's info and tells the panel. (The laba messages' field
    // names only hidden strings hold, so they cannot go over the wire: the decoded message is built here.)
    [Collection("UnityPlayerLoop")]
    public class LabaTests
    {
        [Fact]
        public void ServerLabaInfoReachesModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var msg = new M2C_LABA_GET_INFO();
            msg.total_score = 1200;
            msg.high_score = 7;
            int updated = 0;
            System.Action on_update = () => updated++;
            PluginMM.laba.model.EventUpdate += on_update;
            try
            {
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_LABA_GET_INFO, msg));
            }
            finally
            {
                PluginMM.laba.model.EventUpdate -= on_update;
            }
            Assert.Equal(1, updated);
            Assert.Same(msg, PluginMM.laba.model.LabaInfo);
            Assert.Equal(1200L, PluginMM.laba.model.LabaInfo.total_score);
        }
    }
}
