using System;
using System.Collections.Generic;
using PackShenBeiWar;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // ShengBei war: the war's time, the top-5 scores and the own score reach ShengBeiModel through the handlers it
    // registers in OnAppInit, as the socket hands them on; the war can be entered only within its time.
    [Collection("UnityPlayerLoop")]
    public class ShengBeiTests
    {
        static void Dispatch(PBBase.CPBMessageInfo info, PBBase.IPBData msg, OpCodes_S2C op)
        {
            object decoded = Wire.EncodeDecode(info, msg, (int)op);
            Assert.True(OpcodeMap.DispatchProbuf((uint)op, decoded));
        }

        static void DispatchTime(int prepare, int finish)
        {
            var time = new B2C_SHENBEIWAR_TIME();
            time.prepare_time = prepare;
            time.start_time = prepare;
            time.finish_time = finish;
            Dispatch(B2C_SHENBEIWAR_TIME.GetPBMsgInfo(), time, OpCodes_S2C.B2C_SHENBEIWAR_TIME);
        }

        [Fact]
        public void ScoresReachModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.shengbei.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.EventTop5ScoreUpdate += on_update;
            model.EventSelfScoreUpdate += on_update;
            try
            {
                var top5 = new PKM2C_SHENBEIWAR_TOP5_SCORE();
                var bob = new ShenBeiWarRoleScore();
                bob.unique_key = "k1";
                bob.rank = 1;
                bob.nick = "Bob";
                bob.score = 900;
                bob.aoi_id = 501;
                top5.top5score = new List<ShenBeiWarRoleScore> { bob };
                Dispatch(PKM2C_SHENBEIWAR_TOP5_SCORE.GetPBMsgInfo(), top5, OpCodes_S2C.PKM2C_SHENBEIWAR_TOP5_SCORE);
                var self = new PKM2C_SHENBEIWAR_SELF_SCORE();
                self.rank = 2;
                self.score = 450;
                Dispatch(PKM2C_SHENBEIWAR_SELF_SCORE.GetPBMsgInfo(), self, OpCodes_S2C.PKM2C_SHENBEIWAR_SELF_SCORE);

                Assert.Equal(2, updates);
                Assert.Equal("Bob", model._war_top5_score.top5score[0].nick);
                Assert.Equal(450, model._war_self_score.score);
            }
            finally
            {
                model.EventTop5ScoreUpdate -= on_update;
                model.EventSelfScoreUpdate -= on_update;
            }
        }

        [Fact]
        public void WarCanBeEnteredOnlyWithinItsTime()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            int now = TimeUtils.GetServerTimeSec();
            DispatchTime(now - 60, now + 3600);
            Assert.True(PluginMM.shengbei.IsCanEnter());
            DispatchTime(now - 7200, now - 3600);
            Assert.False(PluginMM.shengbei.IsCanEnter());
        }
    }
}
