using System;
using System.Collections.Generic;
using PackShenYuWar;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Shengyu war: the server's top-5 score list and the own score reach ShengYuModel through the handlers it
    // registers in OnAppInit, as the socket hands them on; ShengYuControl marks the first three with the war's title.
    [Collection("UnityPlayerLoop")]
    public class ShengyuTests
    {
        static void Dispatch(PBBase.CPBMessageInfo info, PBBase.IPBData msg, OpCodes_S2C op)
        {
            object decoded = Wire.EncodeDecode(info, msg, (int)op);
            Assert.True(OpcodeMap.DispatchProbuf((uint)op, decoded));
        }

        static ShenYuWarRoleScore Score(string key, int rank, int aoi_id)
        {
            var s = new ShenYuWarRoleScore();
            s.unique_key = key;
            s.rank = rank;
            s.nick = "Bob" + rank;
            s.score = 1000 - rank * 100;
            s.aoi_id = aoi_id;
            return s;
        }

        [Fact]
        public void ScoreListReachesModelAndRanksTheFirstThree()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.sheng_yu.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.EventScoreListUpdate += on_update;
            try
            {
                var top5 = new PKM2C_SHENYUWAR_TOP5_SCORE();
                top5.top5score = new List<ShenYuWarRoleScore> { Score("k1", 1, 501), Score("k4", 4, 504) };
                Dispatch(PKM2C_SHENYUWAR_TOP5_SCORE.GetPBMsgInfo(), top5, OpCodes_S2C.PKM2C_SHENYUWAR_TOP5_SCORE);
                var self = new PKM2C_SHENYUWAR_SELF_SCORE();
                self.rank = 4;
                self.score = 600;
                Dispatch(PKM2C_SHENYUWAR_SELF_SCORE.GetPBMsgInfo(), self, OpCodes_S2C.PKM2C_SHENYUWAR_SELF_SCORE);

                Assert.Equal(1, updates);
                Assert.Equal(2, model.ScoreList.top5score.Count);
                Assert.Equal("Bob1", model.GetRankData(501).nick);
                Assert.Null(model.GetRankData(999));
                Assert.Equal(600, model.SelfScore.score);
            }
            finally
            {
                model.EventScoreListUpdate -= on_update;
                model.Clear();
            }
        }

        [Fact]
        public void LeavingTheWarClearsItsScores()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.sheng_yu.model;
            var top5 = new PKM2C_SHENYUWAR_TOP5_SCORE();
            top5.top5score = new List<ShenYuWarRoleScore> { Score("k1", 1, 501) };
            Dispatch(PKM2C_SHENYUWAR_TOP5_SCORE.GetPBMsgInfo(), top5, OpCodes_S2C.PKM2C_SHENYUWAR_TOP5_SCORE);
            Assert.NotNull(model.GetRankData(501));

            PluginMM.sheng_yu.LeaveScene();

            Assert.Null(model.ScoreList);
            Assert.Null(model.GetRankData(501));
        }
    }
}
