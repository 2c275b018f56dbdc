using System.Collections.Generic;
using PBBase;
using PackHeroWay;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Heroway: the server's toplists and joinable teams reach HerowayModel through the opcode map, as the game joins it.
    [Collection("UnityPlayerLoop")]
    public class HerowayTests
    {
        static void Dispatch(IPBData msg, CPBMessageInfo info, OpCodes_S2C op)
        {
            int opcode = (int)op;
            object decoded = Wire.EncodeDecode(info, msg, opcode);
            Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, decoded));
        }

        static toplist_team Team(string id, int rank)
        {
            var t = new toplist_team();
            t.id = id;
            t.title = "team " + id;
            t.total_fc = 1000;
            t.score = 50 - rank;
            t.rank = rank;
            t.members = new List<toplist_member_base>();
            return t;
        }

        // The local toplist (sort 52) sets the local rank, the global one the global rank; each keeps its own list.
        [Fact]
        public void ToplistsReachModelBySort()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.heroway.model;
            int updates = 0;
            global::Action on_update = () => updates++;
            model.OnToplistUpdate += on_update;
            try
            {
                var local = new B2C_HERO_WAY_GET_TOPLIST();
                local.sort_id = 52;
                local.teams = new List<toplist_team> { Team("a", 1), Team("b", 2) };
                local.my_rank = 2;
                Dispatch(local, B2C_HERO_WAY_GET_TOPLIST.GetPBMsgInfo(), OpCodes_S2C.B2C_HERO_WAY_GET_TOPLIST);

                var global = new B2C_HERO_WAY_GET_TOPLIST();
                global.sort_id = 53;
                global.teams = new List<toplist_team> { Team("c", 1) };
                global.my_rank = 9;
                Dispatch(global, B2C_HERO_WAY_GET_TOPLIST.GetPBMsgInfo(), OpCodes_S2C.B2C_HERO_WAY_GET_TOPLIST);

                Assert.Equal(2, updates);
                Assert.Equal(2, model.local_rank);
                Assert.Equal(9, model.global_rank);
                Assert.Equal(2, model.GetToplistlist(52).Count);
                Assert.Equal("team b", model.GetToplistlist(52)[1].title);
                Assert.Equal("c", model.GetToplistlist(53)[0].id);
            }
            finally
            {
                model.OnToplistUpdate -= on_update;
            }
        }

        static team_base_info Joinable(string id, int members, int fc)
        {
            var t = new team_base_info();
            t.id = id;
            t.title = "team " + id;
            t.cpt_nick = "cpt " + id;
            t.member_num = members;
            t.total_fc = fc;
            t.is_code = 0;
            return t;
        }

        // Joinable teams list the emptiest first, and among equals the strongest first.
        [Fact]
        public void JoinableTeamsSortFewestMembersThenStrongest()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.heroway.model;
            var msg = new B2C_HERO_WAY_GET_TEAM_LIST();
            msg.teams = new List<team_base_info> { Joinable("x", 3, 500), Joinable("y", 1, 100), Joinable("z", 1, 900) };
            Dispatch(msg, B2C_HERO_WAY_GET_TEAM_LIST.GetPBMsgInfo(), OpCodes_S2C.B2C_HERO_WAY_GET_TEAM_LIST);
            Assert.Equal(new[] { "z", "y", "x" }, model.join_teamlist.ConvertAll(t => t.id).ToArray());
        }
    }
}
