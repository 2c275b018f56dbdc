using System;
using System.Collections.Generic;
using PackDragonTrain;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // XunLong (dragon train): the scene's score list and the own rank reach XunLongModel through the handlers it
    // registers in OnAppInit, as the socket hands them on; the main panel needs the role's dragon first.
    [Collection("UnityPlayerLoop")]
    public class XunLongTests
    {
        static void Dispatch(PBBase.CPBMessageInfo info, PBBase.IPBData msg, OpCodes_S2C op)
        {
            object decoded = Wire.EncodeDecode(info, msg, (int)op);
            Assert.True(OpcodeMap.DispatchProbuf((uint)op, decoded));
        }

        [Fact]
        public void SceneScoresReachModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.xunlong.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.EventSceneInfoUpdate += on_update;
            try
            {
                var info = new M2C_DRAGONTRAIN_GLOBAL_INFO();
                info.pass_need_score = 1000;
                info.cur_score = 250;
                var bob = new ScoreRankItem();
                bob.name = "Bob";
                bob.rank = 1;
                bob.score = 2500;
                bob.dragon_star = 3;
                info.ranks = new List<ScoreRankItem> { bob };
                Dispatch(M2C_DRAGONTRAIN_GLOBAL_INFO.GetPBMsgInfo(), info, OpCodes_S2C.M2C_DRAGONTRAIN_GLOBAL_INFO);
                var self = new M2C_DRAGONTRAIN_SELF_INFO();
                self.score = 800;
                self.rank = 2;
                Dispatch(M2C_DRAGONTRAIN_SELF_INFO.GetPBMsgInfo(), self, OpCodes_S2C.M2C_DRAGONTRAIN_SELF_INFO);

                Assert.Equal(1, updates);
                Assert.Equal(250, model.SceneInfo.cur_score);
                Assert.Equal("Bob", model.SceneInfo.ranks[0].name);
                Assert.Equal(2, model.SelfRank.rank);
            }
            finally
            {
                model.EventSceneInfoUpdate -= on_update;
            }
        }
    }
}
