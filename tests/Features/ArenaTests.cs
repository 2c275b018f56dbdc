using System.Collections.Generic;
using PBBase;
using PackArena;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Arena: the server's rank and the opponents' ranks reach ArenaModel through the opcode map, as the game joins it.
    [Collection("UnityPlayerLoop")]
    public class ArenaTests
    {
        static object Dispatch(IPBData msg, CPBMessageInfo info, OpCodes_S2C op)
        {
            int opcode = (int)op;
            object decoded = Wire.EncodeDecode(info, msg, opcode);
            Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, decoded));
            return decoded;
        }

        static ArenaChRank Rank(int cid, string nick, int rank)
        {
            var r = new ArenaChRank();
            r.cid = cid;
            r.nick = nick;
            r.rank = rank;
            r.old_rank = rank;
            r.level = 30;
            r.prof = 1;
            r.fight_capacity = 1000 * rank;
            return r;
        }

        [Fact]
        public void ServerRankAndOpponentsReachModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            PluginMM.role.model.role.id = 4242;
            var model = PluginMM.arena.model;
            int rank_updates = 0, other_updates = 0;
            global::Action on_rank = () => rank_updates++;
            global::Action on_other = () => other_updates++;
            model.EventRankUpdate += on_rank;
            model.EventOtherArenaUpdate += on_other;
            try
            {
                var info = new M2C_ARENA_INFO_GET();
                info.rank = 12;
                info.old_rank = 9;
                info.reward_exp = 3000;
                Dispatch(info, M2C_ARENA_INFO_GET.GetPBMsgInfo(), OpCodes_S2C.M2C_ARENA_INFO_GET);
                Assert.Equal(1, rank_updates);
                Assert.Equal(12, model.rank);
                Assert.Equal(12, model.GetArenaRank(4242)); // the role's own rank is cached under its id
                Assert.Equal(3000, model.rank_reward_exp);
                Assert.True(model.RankDescMark);            // fell from 9 to 12: the honour list's red dot

                var ranks = new M2C_ARENA_EN_VIEW_RANKS_GET();
                ranks.arr_arena_rank = new List<ArenaChRank> { Rank(101, "Bob", 10), Rank(102, "Eve", 11), Rank(4242, "Me", 12) };
                Dispatch(ranks, M2C_ARENA_EN_VIEW_RANKS_GET.GetPBMsgInfo(), OpCodes_S2C.M2C_ARENA_EN_VIEW_RANKS_GET);
                Assert.Equal(1, other_updates);
                Assert.Equal(3, model.OtherAneraRanks.Count);
                Assert.Equal("Eve", model.GetRobNick(102));
                Assert.Equal("", model.GetRobNick(999));
            }
            finally
            {
                model.EventRankUpdate -= on_rank;
                model.EventOtherArenaUpdate -= on_other;
                model.SetRankDesc(false);
                PluginMM.role.model.role = role;
            }
        }

        [Fact]
        public void PkStartForOpponentWithoutDetailDoesNotStartFight()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.arena.model;
            int starts = 0;
            global::Action<ChArenaDetail, int> on_start = (d, r) => starts++;
            model.EventStartPK += on_start;
            try
            {
                model.ArenaAttribDict.Remove(555);
                var msg = new M2C_ARENA_PK_START();
                msg.is_need_pk = true;
                msg.passive_pk_cid = 555;
                msg.passive_pk_rank = 3;
                Dispatch(msg, M2C_ARENA_PK_START.GetPBMsgInfo(), OpCodes_S2C.M2C_ARENA_PK_START);
                Assert.Equal(0, starts); // the opponent's fight data never came: a tip, no fight
            }
            finally
            {
                model.EventStartPK -= on_start;
            }
        }

        // a scene with the auto-play button (the arena's main UI) shows it on the right bar, named by the auto-play state
        [Fact]
        public void RightBarShowsTheAutoPlayButtonWithItsName()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var bar = new mainui.ButtonBar_RightSide();
            UnityEngine.GameObject go = null;
            try
            {
                go = LineupView.Show("right_side_bar_root.json", bar);
                bar.SetButtonMode(MainButtonMode.AutoPlay);
                var btn = LineupView.Find(go, "btn_autoplay");
                Assert.True(btn.activeSelf);
                Assert.Equal(Lang.GetString(PluginMM.autoPlay.IsScenePlay ? Lang.Str_AutoPlay2 : Lang.Str_AutoPlay1), btn.GetComponentInChildren<UnityEngine.UI.Text>().text);
            }
            finally
            {
                LineupView.Hide(go);
            }
        }
    }
}
