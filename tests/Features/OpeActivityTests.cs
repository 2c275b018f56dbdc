using System;
using System.Collections;
using PackOpeActivity;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Operations activities: the server's in-scene reach progress reaches OpeActivityCommModel through the opcode map,
    // as the game joins it (the activity menu's answer cannot be encoded: its field names only hidden strings hold).
    [Collection("UnityPlayerLoop")]
    public class OpeActivityTests
    {
        static int Dispatch(PBBase.IPBData msg, PBBase.CPBMessageInfo info, OpCodes_S2C code)
        {
            int opcode = (int)code;
            object decoded = Wire.EncodeDecode(info, msg, opcode);
            int updates = 0;
            Action on_update = () => updates++;
            PluginMM.ope_act_comm.model.InActReachInfoUpdate += on_update;
            try
            {
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, decoded));
            }
            finally
            {
                PluginMM.ope_act_comm.model.InActReachInfoUpdate -= on_update;
            }
            return updates;
        }

        static void ReachInfo(int item_id, int count, int uptime)
        {
            var msg = new M2C_OPE_ACTIVITY_IN_REACH_INFO();
            msg.reach_infos = new Hashtable { { item_id, count } };
            msg.reach_uptimes = new Hashtable { { item_id, uptime } };
            Assert.Equal(1, Dispatch(msg, M2C_OPE_ACTIVITY_IN_REACH_INFO.GetPBMsgInfo(), OpCodes_S2C.M2C_OPE_ACTIVITY_IN_REACH_INFO));
        }

        [Fact]
        public void ServerReachInfoReplacesTheModelsProgress()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.ope_act_comm.model;
            ReachInfo(6000001, 3, 100);
            Assert.Equal(3, model.inact_reach_infos_dic[6000001]);
            Assert.Equal(100, model.inact_reach_uptimes_dic[6000001]);

            ReachInfo(6000002, 1, 200); // a full answer replaces what was held
            Assert.False(model.inact_reach_infos_dic.ContainsKey(6000001));
            Assert.Equal(1, model.inact_reach_infos_dic[6000002]);
        }

        [Fact]
        public void ReachUpdateChangesOneItemAndStampsItWithServerTime()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            TimeUtils.SetServerTime(TimeUtils.GetClientTimeMs(), DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), 0);
            TimeUtils.UpdateFrame();
            var model = PluginMM.ope_act_comm.model;
            ReachInfo(6000003, 2, 100);

            var up = new M2C_OPE_ACTIVITY_IN_REACH_INFO_UP();
            up.act_item_id = 6000004;
            up.reach_num = 5;
            Assert.Equal(1, Dispatch(up, M2C_OPE_ACTIVITY_IN_REACH_INFO_UP.GetPBMsgInfo(), OpCodes_S2C.M2C_OPE_ACTIVITY_IN_REACH_INFO_UP));
            Assert.Equal(2, model.inact_reach_infos_dic[6000003]); // the others stay
            Assert.Equal(5, model.inact_reach_infos_dic[6000004]);
            Assert.True(Math.Abs(TimeUtils.GetServerTimeSec() - model.inact_reach_uptimes_dic[6000004]) <= 2);
        }
    }
}
