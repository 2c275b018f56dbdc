using System;
using System.Collections.Generic;
using PackFinalWar;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Mori (final war): the top-5 scores and the own score reach MoriModel through the handlers it registers in
    // OnAppInit, and MoriControl works out the first three (its handler runs before later listeners). The messages'
    // field names only hidden strings hold, so they cannot cross the wire: the decoded messages are handed to the
    // opcode map as the socket would hand them on.
    [Collection("UnityPlayerLoop")]
    public class MoriTests
    {
        [Fact]
        public void ScoresReachModelThroughTheControl()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.mori.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.EventScorelistUpdate += on_update;
            try
            {
                var top5 = new PKM2C_FINALWAR_TOP5_SCORE();
                var bob = new FinalWarRoleScore();
                bob.rank = 1;
                bob.nick = "Bob";
                bob.score = 900;
                bob.aoi_id = 501;
                top5.top5score = new List<FinalWarRoleScore> { bob };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.PKM2C_FINALWAR_TOP5_SCORE, top5));
                var self = new PKM2C_FINALWAR_SELF_SCORE();
                self.rank = 3;
                self.score = 200;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.PKM2C_FINALWAR_SELF_SCORE, self));

                Assert.Equal(1, updates);
                Assert.Equal("Bob", model.ScoreList[0].nick);
                Assert.Equal(200, model.SelfScore.score);
            }
            finally
            {
                model.EventScorelistUpdate -= on_update;
            }
        }
    }
}
