using System;
using PackLoverRing;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Lover ring: the server's ring info reaches LoverRingModel through the opcode map, as the game joins it.
    [Collection("UnityPlayerLoop")]
    public class LoverRingTests
    {
        [Fact]
        public void ServerRingInfoReachesModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.loverring.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.OnLoverRingUpdate += on_update;
            try
            {
                var msg = new M2C_LOVER_RING_INFO();
                msg.cur_level = 3; // not the training answer's level 2, which another test may leave in the model
                msg.cur_exp = 30;
                msg.had_tupo = true;
                int opcode = (int)OpCodes_S2C.M2C_LOVER_RING_INFO;
                object decoded = Wire.EncodeDecode(M2C_LOVER_RING_INFO.GetPBMsgInfo(), msg, opcode);

                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, decoded));
                Assert.Equal(1, updates);
                Assert.Equal(3, model.cur_level);
                Assert.Equal(30, model.cur_exp);
                Assert.True(model.tupo_flag);
            }
            finally
            {
                model.OnLoverRingUpdate -= on_update;
            }
        }
            // a training answer without a crit (exp_multi 1) hands the ring page the level and love points before and after
        // (OnRingUpdateResp, which runs its exp bar); a breakthrough answer marks the ring broken through (OnTupoResp)
        [Fact]
        public void TrainAnswerHandsOldAndNewLevelAndTupoAnswerMarksTheRing()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.loverring.model;
            model.cur_level = 1;
            model.cur_exp = 10;
            model.tupo_flag = false;
            var got = new System.Collections.Generic.List<int>();
            int tupo = 0;
            Action<int, int, int, int> on_train = (l0, e0, l1, e1) => got.AddRange(new[] { l0, e0, l1, e1 });
            Action on_tupo = () => tupo++;
            model.OnRingUpdateResp += on_train;
            model.OnTupoResp += on_tupo;
            try
            {
                var msg = new M2C_LOVER_RING_TRAIN();
                msg.exp_multi = 1;
                msg.add_exp = 20;
                msg.cur_level = 2;
                msg.cur_exp = 5;
                msg.had_tupo = false;
                int op = (int)OpCodes_S2C.M2C_LOVER_RING_TRAIN;
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(M2C_LOVER_RING_TRAIN.GetPBMsgInfo(), msg, op)));
                Assert.Equal(new[] { 1, 10, 2, 5 }, got);
                Assert.Equal(2, model.cur_level);
                Assert.Equal(5, model.cur_exp);

                op = (int)OpCodes_S2C.M2C_LOVER_RING_TUPO;
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(M2C_LOVER_RING_TUPO.GetPBMsgInfo(), new M2C_LOVER_RING_TUPO(), op)));
                Assert.Equal(1, tupo);
                Assert.True(model.tupo_flag);
            }
            finally
            {
                model.OnRingUpdateResp -= on_train;
                model.OnTupoResp -= on_tupo;
            }
        }
    }
}
