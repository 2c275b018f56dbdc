using System;
using System.Collections.Generic;
using PackJunBeiWar;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Junbei war: the top-5 scores and the own score reach JunbeiModel through the handlers it registers in
    // OnAppInit, as the socket hands them on; a role's rank is looked up by its aoi id.
    [Collection("UnityPlayerLoop")]
    public class JunbeiTests
    {
        static void Dispatch(PBBase.CPBMessageInfo info, PBBase.IPBData msg, OpCodes_S2C op)
        {
            object decoded = Wire.EncodeDecode(info, msg, (int)op);
            Assert.True(OpcodeMap.DispatchProbuf((uint)op, decoded));
        }

        [Fact]
        public void ScoresReachModelAndRanksAreFoundByAoiId()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.junbei.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.EventJTop5ScoreUpdate += on_update;
            model.EventJSelfScoreUpdate += on_update;
            try
            {
                var top5 = new PKM2C_JUNBEIWAR_TOP5_SCORE();
                var bob = new JunBeiWarRoleScore();
                bob.unique_key = "k1";
                bob.rank = 1;
                bob.nick = "Bob";
                bob.score = 900;
                bob.aoi_id = 501;
                top5.top5score = new List<JunBeiWarRoleScore> { bob };
                Dispatch(PKM2C_JUNBEIWAR_TOP5_SCORE.GetPBMsgInfo(), top5, OpCodes_S2C.PKM2C_JUNBEIWAR_TOP5_SCORE);
                var self = new PKM2C_JUNBEIWAR_SELF_SCORE();
                self.rank = 2;
                self.score = 450;
                Dispatch(PKM2C_JUNBEIWAR_SELF_SCORE.GetPBMsgInfo(), self, OpCodes_S2C.PKM2C_JUNBEIWAR_SELF_SCORE);

                Assert.Equal(2, updates);
                Assert.Equal("Bob", model.GetRankData(501).nick);
                Assert.Null(model.GetRankData(502));
                Assert.Equal(450, model._war_self_score.score);
            }
            finally
            {
                model.EventJTop5ScoreUpdate -= on_update;
                model.EventJSelfScoreUpdate -= on_update;
            }
        }
    }
}
