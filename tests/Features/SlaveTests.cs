using System.Collections.Generic;
using PBBase;
using PackSlave;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Slave (arena captive): the server's slave info reaches SlaveModel through the opcode map, as the game joins it.
    [Collection("UnityPlayerLoop")]
    public class SlaveTests
    {
        [Fact]
        public void ServerSlaveInfoReachesModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.slave.model;
            int got = 0;
            global::Action on_info = () => got++;
            model.OnGetSlaveInfo += on_info;
            try
            {
                var info = new CharacterSlave();
                info.character_id = 4242;
                info.nick = "Alice";
                info.slave_exp = 70;
                info.slave_type = 2;
                info.master_cid = 101;
                info.master_nick = "Bob";
                var counters = new SlaveCounterInfos();
                counters.taohao_time = 1;
                info.counters = counters;
                var msg = new M2C_SLAVE_GET_SLAVE_INFO();
                msg.slave_info = info;
                int opcode = (int)OpCodes_S2C.M2C_SLAVE_GET_SLAVE_INFO;
                object decoded = Wire.EncodeDecode(M2C_SLAVE_GET_SLAVE_INFO.GetPBMsgInfo(), msg, opcode);

                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, decoded));
                Assert.Equal(1, got);
                Assert.Equal("Alice", model.Slaveinfo.nick);
                Assert.Equal(70, model.Slaveinfo.slave_exp);
                Assert.Equal("Bob", model.Slaveinfo.master_nick);
                Assert.Equal(2, model.slavetype);           // a captive: its master's name shows
                Assert.Equal(1, model.couters.taohao_time);
            }
            finally
            {
                model.OnGetSlaveInfo -= on_info;
            }
        }
    }
}
