using System;
using PackRandomFireworks;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Fireworks: no Control or Model of its own; the main city's model takes the fireworks messages. The server's
    // random-fireworks config decides which effect the main city plays while its time runs, and the role's own
    // fireworks count is kept.
    [Collection("UnityPlayerLoop")]
    public class FireworksTests
    {
        static void Config(int begin, int end, string effects)
        {
            var msg = new B2C_RANDOM_FIREWORKS_CONFIG();
            msg.begin_time = begin;
            msg.end_time = end;
            msg.effects_ids = effects;
            int opcode = (int)OpCodes_S2C.B2C_RANDOM_FIREWORKS_CONFIG;
            Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(B2C_RANDOM_FIREWORKS_CONFIG.GetPBMsgInfo(), msg, opcode)));
        }

        [Fact]
        public void FireworksConfigGivesAnEffectOnlyWithinItsTime()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            TimeUtils.SetServerTime(TimeUtils.GetClientTimeMs(), DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), 0);
            TimeUtils.UpdateFrame();
            var model = PluginMM.mainCity.model;
            int now = TimeUtils.GetServerTimeSec();
            try
            {
                Config(now - 60, now + 3600, "fx_yanhua_1,fx_yanhua_2");
                Assert.Contains(model.GetYanhuaEffectID(), new[] { "fx_yanhua_1", "fx_yanhua_2" });

                Config(now + 60, now + 3600, "fx_yanhua_1"); // not begun
                Assert.Null(model.GetYanhuaEffectID());
                Config(now - 3600, now - 60, "fx_yanhua_1"); // over
                Assert.Null(model.GetYanhuaEffectID());

                var self = new PackFireworksActivity.M2C_FIREWORKS_ROLE_SELF();
                self.rest_times = 3;
                int opcode = (int)OpCodes_S2C.M2C_FIREWORKS_ROLE_SELF;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(PackFireworksActivity.M2C_FIREWORKS_ROLE_SELF.GetPBMsgInfo(), self, opcode)));
                Assert.Equal(3, model.YanhuaRestTime);
            }
            finally
            {
                model.OnRestart();
            }
        }
    }
}
