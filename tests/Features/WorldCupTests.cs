using System;
using System.Collections.Generic;
using PackWorldCup;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // World cup: the event's times and the group predictions reach WorldCupModel through the handlers it registers
    // in OnAppInit, as the socket hands them on.
    [Collection("UnityPlayerLoop")]
    public class WorldCupTests
    {
        static void Dispatch(PBBase.CPBMessageInfo info, PBBase.IPBData msg, OpCodes_S2C op)
        {
            object decoded = Wire.EncodeDecode(info, msg, (int)op);
            Assert.True(OpcodeMap.DispatchProbuf((uint)op, decoded));
        }

        [Fact]
        public void TimesAndGroupPredictionsReachModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.worldcup.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.EventTimeInfoUpdate += on_update;
            model.EventTeamPredictUpdate += on_update;
            try
            {
                int now = TimeUtils.GetServerTimeSec();
                var main = new B2C_WORLDCUP_MAIN();
                main.team_predict_begin_time = now - 3600;
                main.team_predict_end_time = now + 3600;
                main.team_predict_result = false;
                main.champion_predict_begin_time = now - 3600;
                main.champion_predict_end_time = now + 3600;
                main.champion_predict_result = false;
                main.team_guess_begin_time = now + 3600;
                main.team_guess_end_time = now + 7200;
                main.team_guess_result = false;
                main.final_guess_begin_time = now + 7200;
                main.final_guess_end_time = now + 9000;
                main.final_guess_result = false;
                main.guess_toplist_begin_time = now + 9000;
                Dispatch(B2C_WORLDCUP_MAIN.GetPBMsgInfo(), main, OpCodes_S2C.B2C_WORLDCUP_MAIN);

                var list = new B2C_WORLDCUP_TEAM_PREDICT_LIST();
                var group = new WorldCupTeamInfo();
                group.is_open = true;
                group.country_info = new List<WorldCupTeamCountryInfo>();
                for (int i = 1; i <= 4; i++)
                {
                    var c = new WorldCupTeamCountryInfo();
                    c.country_id = i;
                    c.is_choice = i == 2;
                    group.country_info.Add(c);
                }
                list.team_info = new List<WorldCupTeamInfo> { group };
                Dispatch(B2C_WORLDCUP_TEAM_PREDICT_LIST.GetPBMsgInfo(), list, OpCodes_S2C.B2C_WORLDCUP_TEAM_PREDICT_LIST);

                Assert.Equal(2, updates);
                Assert.Equal(now + 3600, model.TimeInfo.team_predict_end_time);
                Assert.True(model.TeamPredictInfo.team_info[0].is_open);
                Assert.True(model.TeamPredictInfo.team_info[0].country_info[1].is_choice);
            }
            finally
            {
                model.EventTimeInfoUpdate -= on_update;
                model.EventTeamPredictUpdate -= on_update;
            }
        }
    }
}
