/*
 * Checks two things about the luck goddess model. First, the main info message and the "ex" info
 * message each go through a wire round trip and the opcode map into their own pair of model
 * fields, and each raises its own event once. Second, getRoundInfo picks a config row by round
 * number. The first test uses the model that PluginMM shares across tests, so it attaches its
 * counters before dispatching and removes them in finally.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Luck goddess / anniversary: the server's round and wish points reach LuckgoddessModel through the handlers it
    // registers in OnAppInit, as the game joins it (its logic in the operation-activity panel finds its children only
    // by hidden strings); a round the activity does not list falls back to its last round's wish cost.
    [Collection("UnityPlayerLoop")]
    public class LuckGoddessTests
    {
        [Fact]
        public void ServerRoundInfoFillsModel()
        {
            // The dispatches below rely on the handlers this call registers.
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.luckGoddess.model;
            int infos = 0, ex_infos = 0;
            Action on_info = () => infos++;
            Action on_ex = () => ex_infos++;
            model.OnGetInfo += on_info;
            model.OnGetExInfo += on_ex;
            // The event counters are removed in finally, so later tests on the shared model do not
            // increment them.
            try
            {
                var msg = new PackLuckGoddess.B2C_OPEACT_LUCK_GODDESS_INFO_GET();
                msg.bout_id = 3;
                msg.exp = 40;
                int op = (int)OpCodes_S2C.B2C_OPEACT_LUCK_GODDESS_INFO_GET;
                // EncodeDecode passes the message through its encoded form. DispatchProbuf must
                // report the opcode as handled for the test to go on.
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(PackLuckGoddess.B2C_OPEACT_LUCK_GODDESS_INFO_GET.GetPBMsgInfo(), msg, op)));
                Assert.Equal(1, infos);
                Assert.Equal(3, model.roundid);
                Assert.Equal(40, model.cur_exp);

                // The ex message writes exroundid and ex_cur_exp and raises OnGetExInfo, which
                // keeps it apart from roundid and cur_exp.
                var ex = new PackLuckGoddessEx.B2C_OPEACT_LUCK_GODDESS_EX_INFO_GET();
                ex.bout_id = 2;
                ex.exp = 15;
                op = (int)OpCodes_S2C.B2C_OPEACT_LUCK_GODDESS_EX_INFO_GET;
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(PackLuckGoddessEx.B2C_OPEACT_LUCK_GODDESS_EX_INFO_GET.GetPBMsgInfo(), ex, op)));
                Assert.Equal(1, ex_infos);
                Assert.Equal(2, model.exroundid);
                Assert.Equal(15, model.ex_cur_exp);
            }
            finally
            {
                model.OnGetInfo -= on_info;
                model.OnGetExInfo -= on_ex;
            }
        }

        /// <summary>
        /// There is no app init here: getRoundInfo reads only the activity item passed to it.
        /// </summary>
        [Fact]
        public void UnlistedRoundTakesLastRoundsWishCost()
        {
            var info = new entity.OpeActivityItem();
            info.c__luck_goddess_confs = new List<entity.LuckGoddessConf>();
            // This builds two rows. Bout 1 has exp 100, equip 21010101 and num 1. Bout 2 has exp
            // 200, equip 21010102 and num 2.
            foreach (int bout in new[] { 1, 2 })
            {
                var c = new entity.LuckGoddessConf();
                c.bout_id = bout;
                c.exp = 100 * bout;
                c.xuyuan_equip_id = 21010100 + bout;
                c.xuyuan_equip_num = bout;
                info.c__luck_goddess_confs.Add(c);
            }
            var model = PluginMM.luckGoddess.model;
            Assert.Equal(100, model.getRoundInfo(info, 1).exp);
            // Round 9 has no row, so the bout 2 row comes back, with exp 200 and equip 21010102.
            var late = model.getRoundInfo(info, 9);
            Assert.Equal(2, late.bout_id);
            Assert.Equal(200, late.exp);
            Assert.Equal(21010102, late.xuyuan_equip_id);
        }
    }
}
