using System.Collections.Generic;
using PackRotaryJiFen;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Rotary score (roulette): the server's roulette info reaches RotaryScoreModel through the opcode map, as the game
    // joins it; a spin's answer replaces its roulette's detail (or adds a roulette not yet listed) and the day's score.
    [Collection("UnityPlayerLoop")]
    public class RotaryScoreTests
    {
        static RotaryJiFenDetail Detail(int sort_id, int level)
        {
            var d = new RotaryJiFenDetail();
            d.sort_id = sort_id;
            d.rotary_level = level;
            d.odds_value = 10;
            d.cond_value = 100;
            return d;
        }

        static void Dispatch(PBBase.CPBMessageInfo info, PBBase.IPBData msg, OpCodes_S2C op)
        {
            object decoded = Wire.EncodeDecode(info, msg, (int)op);
            Assert.True(OpcodeMap.DispatchProbuf((uint)op, decoded));
        }

        [Fact]
        public void ServerRouletteInfoReachesModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var msg = new M2C_ROTARY_JIFEN_INFO();
            msg.detail = new List<RotaryJiFenDetail> { Detail(1, 1), Detail(2, 3) };
            msg.jifen_today = 40;
            msg.uptime = 7;
            int updated = 0;
            global::Action on_update = () => updated++;
            PluginMM.rotary_score.model.RotaryScoreInfoUpEvent += on_update;
            try
            {
                Dispatch(M2C_ROTARY_JIFEN_INFO.GetPBMsgInfo(), msg, OpCodes_S2C.M2C_ROTARY_JIFEN_INFO);
            }
            finally
            {
                PluginMM.rotary_score.model.RotaryScoreInfoUpEvent -= on_update;
            }
            var data = PluginMM.rotary_score.model.rotary_score_data;
            Assert.Equal(1, updated);
            Assert.Equal(7, data.uptime);
            Assert.Equal(40, data.jifen_today);
            Assert.Equal(3, data.detail_dic[2].rotary_level);
        }

        [Fact]
        public void SpinAnswerReplacesItsRouletteOrAddsANewOne()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var msg = new M2C_ROTARY_JIFEN_INFO();
            msg.detail = new List<RotaryJiFenDetail> { Detail(1, 1) };
            msg.jifen_today = 40;
            Dispatch(M2C_ROTARY_JIFEN_INFO.GetPBMsgInfo(), msg, OpCodes_S2C.M2C_ROTARY_JIFEN_INFO);

            var spun = new List<int>();
            global::Action<int> on_spin = sort_id => spun.Add(sort_id);
            var model = PluginMM.rotary_score.model;
            model.RotaryScoreActionEvent += on_spin;
            try
            {
                foreach (var d in new[] { Detail(1, 2), Detail(4, 1) })
                {
                    var act = new M2C_ROTARY_JIFEN_ACTION();
                    act.sort_id = d.sort_id;
                    act.detail = d;
                    act.jifen_today = 40 + d.sort_id;
                    Dispatch(M2C_ROTARY_JIFEN_ACTION.GetPBMsgInfo(), act, OpCodes_S2C.M2C_ROTARY_JIFEN_ACTION);
                }
            }
            finally
            {
                model.RotaryScoreActionEvent -= on_spin;
            }
            Assert.Equal(new[] { 1, 4 }, spun.ToArray());
            var data = model.rotary_score_data;
            Assert.Equal(2, data.detail_list.Count);
            Assert.Equal(2, data.detail_list[0].rotary_level);
            Assert.Equal(1, data.detail_dic[4].rotary_level);
            Assert.Equal(44, data.jifen_today);
        }
    }
}
