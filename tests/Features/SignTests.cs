using PackSign;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Sign-in: the server's sign info reaches SignModel through the handlers it registers in OnAppInit, as the game joins it.
    [Collection("UnityPlayerLoop")]
    public class SignTests
    {
        static object Decoded(long signed_days, long last_signed_sec)
        {
            var sign = new Sign();
            sign.signed_days_num = (int)signed_days;
            sign.signed_8days_num = 0;
            sign.last_signed_day = last_signed_sec;
            sign.last_signed_8day = 0;
            sign.accum_time = 0;
            sign.login_time = 0;
            var msg = new M2C_SIGN_GET_INFO();
            msg.sign = sign;
            return Wire.EncodeDecode(M2C_SIGN_GET_INFO.GetPBMsgInfo(), msg, (int)OpCodes_S2C.M2C_SIGN_GET_INFO);
        }

        [Fact]
        public void ServerSignInfoReachesModelWithTodaysState()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            TimeUtils.SetServerTime(TimeUtils.GetClientTimeMs(), System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), 0);
            TimeUtils.UpdateFrame();
            var model = PluginMM.sign.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.OnSignUpdate += on_update;
            try
            {
                // 3 days signed, the last one 40 days ago (another day of the month): today can be signed
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_SIGN_GET_INFO, Decoded(3, TimeUtils.GetServerTimeSec() - 40 * 86400)));
                Assert.Equal(1, updates);
                Assert.Equal(3, model.signed_days_num);
                Assert.False(model.TodaySignFlag);
                Assert.Equal(1, model.SignStarDay);
                Assert.Equal(28, model.SignStopDay);
            }
            finally
            {
                model.OnSignUpdate -= on_update;
            }
        }

        [Fact]
        public void SignedTodayAndPastAMonthStartsTheNextMonth()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            TimeUtils.SetServerTime(TimeUtils.GetClientTimeMs(), System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), 0);
            TimeUtils.UpdateFrame();
            var model = PluginMM.sign.model;
            // 30 days signed, the last one now: today is signed, the panel shows days 29 to 56
            Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_SIGN_GET_INFO, Decoded(30, TimeUtils.GetServerTimeSec())));
            Assert.True(model.TodaySignFlag);
            Assert.Equal(29, model.SignStarDay);
            Assert.Equal(56, model.SignStopDay);
        }

        // Double sign: the server's double-award info reaches DoubleSignModel (its panel's children only hidden strings name)
        [Fact]
        public void ServerDoubleAwardInfoReachesModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.doublesign.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.OndateUpdate += on_update;
            try
            {
                var msg = new PackDoubleAward.M2C_DOUBLE_AWARD_INFO();
                msg.equip_id = 10071004;
                msg.equip_num = 2;
                msg.award_state = 0;
                int opcode = (int)OpCodes_S2C.M2C_DOUBLE_AWARD_INFO;
                object decoded = Wire.EncodeDecode(PackDoubleAward.M2C_DOUBLE_AWARD_INFO.GetPBMsgInfo(), msg, opcode);

                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, decoded));
                Assert.Equal(1, updates);
                Assert.Equal(10071004, model.info.equip_id);
                Assert.Equal(2, model.info.equip_num);
                Assert.Equal(0, model.info.award_state);
            }
            finally
            {
                model.OndateUpdate -= on_update;
            }
        }
    }
}
