/*
 * Checks that a wine-info message, encoded and decoded by the game's own codec and dispatched by
 * its opcode, fills WineModel's step, scores and reward lists and raises its update event once.
 */
using System.Collections.Generic;
using PackWine;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Wine making: the server's wine info (step, score, the step's rewards) reaches WineModel through the opcode map,
    // as the game joins it, and its page hears of it.
    [Collection("UnityPlayerLoop")]
    public class WineTests
    {
        [Fact]
        public void ServerWineInfoReachesModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var msg = new B2C_MAKE_WINE_INFO();
            msg.step_id = 2;
            msg.score_has = 150;
            msg.score_upgrade = 300;
            var award = new PackChristmas.DayAwardInfo();
            award.equip_id = 21010101;
            award.equip_num = 3;
            msg.award_random = new List<PackChristmas.DayAwardInfo> { award };
            // An empty fixed-reward list is sent so the test can confirm it arrives as an empty
            // list.
            msg.award_fixed = new List<PackChristmas.DayAwardInfo>();
            int opcode = (int)OpCodes_S2C.B2C_MAKE_WINE_INFO;
            // The model is fed the decoded copy, as the socket would hand it on, rather than the
            // object built above.
            object decoded = Wire.EncodeDecode(B2C_MAKE_WINE_INFO.GetPBMsgInfo(), msg, opcode);
            int updated = 0;
            global::Action on_update = () => updated++;
            var model = PluginMM.opewine.model;
            model.OnWineUpdate += on_update;
            try
            {
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, decoded));
            }
            finally
            {
                // Unsubscribing in finally keeps a failed dispatch from leaving this counter on
                // the shared model for later tests.
                model.OnWineUpdate -= on_update;
            }
            Assert.Equal(1, updated);
            // The message fields land under other names: step_id 2 becomes snow_step, score_has
            // 150 becomes snow_cur_score and score_upgrade 300 becomes snow_need_score.
            Assert.Equal(2, model.snow_step);
            Assert.Equal(150, model.snow_cur_score);
            Assert.Equal(300, model.snow_need_score);
            Assert.Equal(21010101, model.snow_rand_reward[0].equip_id);
            Assert.Empty(model.snow_award_fixed);
        }
    }
}
