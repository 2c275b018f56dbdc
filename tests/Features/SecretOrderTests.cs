using System;
using System.Collections.Generic;
using PackSecretOrder;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Secret order (battle pass) / fight pass: the server's joined secret order reaches SecretOrderModel through the
    // handlers it registers in OnAppInit, as the game joins it, its six grid words kept for the order's kind (1 daily,
    // else the activity's); the fight pass info reaches FightPassModel, valid only with its function (286) open.
    [Collection("UnityPlayerLoop")]
    public class SecretOrderTests
    {
        [Fact]
        public void ServerJoinedOrderFillsDailyWords()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.secretorder.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.OnSecretUpdate += on_update;
            try
            {
                var msg = new B2C_SECRET_ORDER_JOINED();
                msg.type = 1;
                msg.grid1 = "a";
                msg.grid2 = "b";
                msg.grid3 = "c";
                msg.grid4 = "d";
                msg.grid5 = "e";
                msg.grid6 = "f";
                int op = (int)OpCodes_S2C.B2C_SECRET_ORDER_JOINED;
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(B2C_SECRET_ORDER_JOINED.GetPBMsgInfo(), msg, op)));
                Assert.Equal(1, updates);
                Assert.Equal(new[] { "a", "b", "c", "d", "e", "f" }, model.GetSecretStr(1).ToArray());
                Assert.Empty(model.GetSecretStr(2));
            }
            finally
            {
                model.OnSecretUpdate -= on_update;
                model.OnRestart();
            }
        }

        [Fact]
        public void FightPassInfoReachesModelButIsInvalidWhileFunctionClosed()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.fightpass.model;
            var msg = new PackFightPassport.M2C_FIGHT_PASSPORT_GET_INFO();
            msg.is_valid = 1;
            msg.valid_expire = 2000000000;
            msg.first_date = 20260101;
            msg.all_rewards = new List<PackFightPassport.Rewards>();
            int op = (int)OpCodes_S2C.M2C_FIGHT_PASSPORT_GET_INFO;
            Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(PackFightPassport.M2C_FIGHT_PASSPORT_GET_INFO.GetPBMsgInfo(), msg, op)));
            Assert.Equal(1, model.data.is_valid);
            Assert.False(PluginMM.func_open.IsFuncOpen(286));
            Assert.False(model.isvalid());
            model.data = null;
        }
    }
}
