using PBBase;
using PackRedGodd;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Red goddess: the server's goddess info reaches RedGoddessModel through the opcode map, as the game joins it.
    [Collection("UnityPlayerLoop")]
    public class RedGoddessTests
    {
        static RedGoddLog Log(int next_free)
        {
            var l = new RedGoddLog();
            l.today_pray_num = 2;
            l.free_pray_num_max = 1;
            l.remain_free_pray_num = 0;
            l.total_pray_num = 12;
            l.last_pray_date = 1700000000;
            l.next_free_pray_date = next_free;
            return l;
        }

        [Fact]
        public void GoddessInfoReachesModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.redgoddess.model;
            int updates = 0;
            global::Action on_update = () => updates++;
            model.OnGoldInfoUpdate += on_update;
            try
            {
                var msg = new M2C_CH_PET_REFRESH_GET_REDGODD_INFO();
                msg.redgodd_log = Log(1);              // the free pray came long ago
                msg.redgodd_pet_id = 1005;
                msg.redgodd_baodi_score = 300;
                int opcode = (int)OpCodes_S2C.M2C_CH_PET_REFRESH_GET_REDGODD_INFO;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_CH_PET_REFRESH_GET_REDGODD_INFO.GetPBMsgInfo(), msg, opcode)));
                Assert.Equal(1, updates);
                Assert.Equal(1005, model.goddess_id);
                Assert.Equal(300, model.baodi_score);
                Assert.Equal(12, model.getLog.total_pray_num);
                Assert.Equal(1, model.getLog.next_free_pray_date);
            }
            finally
            {
                model.OnGoldInfoUpdate -= on_update;
            }
        }
    }
}
