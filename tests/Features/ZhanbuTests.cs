using System;
using PackZhanBu;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Divination: the server's divination info reaches ZhanbuModel through the opcode map, as the game joins it.
    [Collection("UnityPlayerLoop")]
    public class ZhanbuTests
    {
        static int Dispatch(int zhan_bu_id, bool is_expire, bool can_zhan_bu)
        {
            var msg = new M2C_ZHANBU_INFO();
            msg.zhan_bu_id = zhan_bu_id;
            msg.is_expire = is_expire;
            msg.can_zhan_bu = can_zhan_bu;
            int opcode = (int)OpCodes_S2C.M2C_ZHANBU_INFO;
            object decoded = Wire.EncodeDecode(M2C_ZHANBU_INFO.GetPBMsgInfo(), msg, opcode);
            int received = 0;
            Action on_info = () => received++;
            PluginMM.zhanbu.model.OnReceiveZhanbuInfo += on_info;
            try
            {
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, decoded));
            }
            finally
            {
                PluginMM.zhanbu.model.OnReceiveZhanbuInfo -= on_info;
            }
            return received;
        }

        [Fact]
        public void ServerDivinationInfoReachesModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.zhanbu.model;
            Assert.Equal(1, Dispatch(2, false, true));
            Assert.Equal(2, model._zhanbuid);
            Assert.False(model._isexpire);
            Assert.True(model._canzhanbu);
        }

        [Fact]
        public void ExpiredDivinationForgetsTheCard()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.zhanbu.model;
            Dispatch(2, false, true);
            Assert.Equal(1, Dispatch(2, true, false)); // an expired card is no card: a new divination may be drawn
            Assert.Equal(0, model._zhanbuid);
            Assert.True(model._isexpire);
            Assert.False(model._canzhanbu);
        }
    }
}
