using System.Collections.Generic;
using PBBase;
using PackHeroic;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Heros (hero mansion): the server's heroic ranks reach HerosModel through the opcode map, as the game joins it.
    [Collection("UnityPlayerLoop")]
    public class HerosTests
    {
        static HeroicRank Rank(int rank, string nick, int max_gate)
        {
            var r = new HeroicRank();
            r.rank = rank;
            r.cid = 100 + rank;
            r.nick = nick;
            r.prof = 1;
            r.gang_title = "";
            r.cur_gates = new List<HeroicInfo>();
            r.max_gate = max_gate;
            r.compare_pre = 0;
            return r;
        }

        // Ranks are kept by their place: a later page of the list replaces the rows of the places it names.
        [Fact]
        public void RanksReachModelByPlace()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.heros.model;
            int updates = 0;
            System.Action on_update = () => updates++;
            var before = model.EventTopListUpdate;
            model.EventTopListUpdate += on_update;
            try
            {
                int opcode = (int)OpCodes_S2C.B2C_HEROIC_GET_RANK;
                var msg = new B2C_HEROIC_GET_RANK();
                msg.ranks = new List<HeroicRank> { Rank(1, "Alice", 12), Rank(2, "Bob", 9) };
                msg.max_gate = 7;
                msg.self_rank = 15;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(B2C_HEROIC_GET_RANK.GetPBMsgInfo(), msg, opcode)));

                var again = new B2C_HEROIC_GET_RANK();
                again.ranks = new List<HeroicRank> { Rank(2, "Eve", 10) };
                again.max_gate = 8;
                again.self_rank = 14;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(B2C_HEROIC_GET_RANK.GetPBMsgInfo(), again, opcode)));

                Assert.Equal(2, updates);
                Assert.Equal(8, model.MaxLevel);
                Assert.Equal(14, model.SelfRank);
                Assert.Equal("Alice", model.RanksInfo[1].nick);
                Assert.Equal("Eve", model.RanksInfo[2].nick);
                Assert.Equal(10, model.RanksInfo[2].max_gate);
            }
            finally
            {
                model.EventTopListUpdate = before;
            }
        }
    }
}
