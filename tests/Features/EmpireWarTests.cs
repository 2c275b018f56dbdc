using System;
using PackDaojianjue;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Empire war: the server's note of the role's own score reaches EmpireWarModel through the opcode map, as the
    // game joins it; the score panel then reads its camp.
    [Collection("UnityPlayerLoop")]
    public class EmpireWarTests
    {
        [Fact]
        public void SelfScoreReachesModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.empire.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.EventSelfUpdate += on_update;
            try
            {
                var msg = new M2C_DAJJ_CH_VS_INFO();
                msg.score = 30;
                msg.camp = 2;
                msg.rank = 4;
                LineupView.Dispatch(M2C_DAJJ_CH_VS_INFO.GetPBMsgInfo(), msg, OpCodes_S2C.M2C_DAJJ_CH_VS_INFO);

                Assert.Equal(1, updates);
                Assert.Equal(30, model.SelfScore);
                Assert.Equal(2, model.SelfCamp);
                Assert.Equal(4, model.SelfRank);
            }
            finally
            {
                model.EventSelfUpdate -= on_update;
                model.Clear();
            }
        }

        [Fact]
        public void WarEndWithoutWinnerCountsAsOwnCampsWin()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.empire.model;
            try
            {
                var self = new M2C_DAJJ_CH_VS_INFO();
                self.score = 60;
                self.camp = 1;
                self.rank = 1;
                LineupView.Dispatch(M2C_DAJJ_CH_VS_INFO.GetPBMsgInfo(), self, OpCodes_S2C.M2C_DAJJ_CH_VS_INFO);

                var fin = new M2C_DJJ_FINISH();
                fin.win_camp = 0;
                fin.result = new System.Collections.Generic.List<daojj_result>();
                var r = new daojj_result();
                r.camp = 1;
                r.score = 120;
                r.ranked_result = new System.Collections.Generic.List<daojj_ch_result>();
                fin.result.Add(r);
                LineupView.Dispatch(M2C_DJJ_FINISH.GetPBMsgInfo(), fin, OpCodes_S2C.M2C_DJJ_FINISH);

                Assert.Equal(1, model.WinCamp);
                Assert.Single(model.Detail_result);
                Assert.Equal(120, model.Detail_result[0].score);
            }
            finally
            {
                model.Clear();
            }
        }
    }
}
