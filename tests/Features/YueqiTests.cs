using System;
using System.Collections.Generic;
using PackYueqi;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Yueqi (instruments): the server's instrument info reaches YueQiModel through the handlers it registers in OnAppInit,
    // as the game joins it; a failed strengthening keeps the instrument, a new star is told as a star-up.
    [Collection("UnityPlayerLoop")]
    public class YueqiTests
    {
        static M2C_YUEQI_GET_CH_INFO Info(int level, int star, int exp)
        {
            var y = new M2C_YUEQI_GET_CH_INFO();
            y.level = level;
            y.star = star;
            y.exp = exp;
            y.xilian = new List<yueqi_xilian>();
            return y;
        }

        static void Strong(M2C_YUEQI_GET_CH_INFO yueqi, bool ok)
        {
            var msg = new M2C_YUEQI_STRONG();
            msg.yueqi = yueqi;
            msg.is_ok = ok;
            PanelView.Dispatch(M2C_YUEQI_STRONG.GetPBMsgInfo(), msg, OpCodes_S2C.M2C_YUEQI_STRONG);
        }

        [Fact]
        public void ServerInfoFillsModelAndStrengtheningResults()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.yue_qi.model;
            int updates = 0, fails = 0, stars = 0;
            Action on_update = () => updates++;
            Action on_fail = () => fails++;
            Action on_star = () => stars++;
            model.EventUpdate += on_update;
            model.EventUpStarFail += on_fail;
            model.EventUpStar += on_star;
            try
            {
                int op = (int)OpCodes_S2C.M2C_YUEQI_GET_CH_INFO;
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(M2C_YUEQI_GET_CH_INFO.GetPBMsgInfo(), Info(2, 1, 30), op)));
                Assert.Equal(1, updates);
                Assert.Equal(2, model.YueqiInfo.level);
                Assert.Equal(30, model.YueqiInfo.exp);

                Strong(Info(2, 2, 0), false);
                Assert.Equal(1, fails);
                Assert.Equal(1, model.YueqiInfo.star); // kept

                Strong(Info(2, 2, 0), true);
                Assert.Equal(1, stars);
                Assert.Equal(2, model.YueqiInfo.star);
            }
            finally
            {
                model.EventUpdate -= on_update;
                model.EventUpStarFail -= on_fail;
                model.EventUpStar -= on_star;
                model.OnRestart();
            }
        }
    }
}
