using System;
using PackBestTeam;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Best team: the season's times from the server reach BestTeamModel through the game's codec and OpcodeMap, and the
    // model tells the season's stage from them by the server's clock.
    [Collection("UnityPlayerLoop")]
    public class BestTeamTests
    {
        static time_info Span(int start, int end)
        {
            var t = new time_info();
            t.start_time = start;
            t.end_time = end;
            return t;
        }

        static B2C_BEST_TEAM_GET_TIME_INFO Season(int now, int sign_up_start)
        {
            var msg = new B2C_BEST_TEAM_GET_TIME_INFO();
            msg.baoming = Span(sign_up_start, now + 3600);
            msg.chusai = Span(now + 86400, now + 90000);
            msg.juesai = Span(now + 2 * 86400, now + 2 * 86400 + 3600);
            msg.show = Span(now + 3 * 86400, now + 4 * 86400);
            msg.level = 1;
            return msg;
        }

        static void Dispatch(B2C_BEST_TEAM_GET_TIME_INFO msg)
        {
            int opcode = (int)OpCodes_S2C.B2C_BEST_TEAM_GET_TIME_INFO;
            object decoded = Wire.EncodeDecode(B2C_BEST_TEAM_GET_TIME_INFO.GetPBMsgInfo(), msg, opcode);
            Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, decoded));
        }

        [Fact]
        public void ServerTimeInfoReachesModelInSignUp()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            TimeUtils.SetServerTime(TimeUtils.GetClientTimeMs(), DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), 0);
            TimeUtils.UpdateFrame();
            int now = (int)TimeUtils.GetServerTimeSec();
            var role_model = PluginMM.role.model;
            var role = role_model.role;
            role_model.role = new entity.Character();
            role_model.role.level = 10;
            var model = PluginMM.best_team.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.EventTimeInfoUpdate += on_update;
            try
            {
                Assert.Equal(BestTeamStatus.Invalid, model.GetBestTeamStatus()); // no season known yet
                Dispatch(Season(now, now - 3600));
                Assert.Equal(1, updates);
                Assert.Equal(1, model.TimeInfo.level);
                Assert.Equal(now + 3600, model.TimeInfo.baoming.end_time);
                Assert.Equal(BestTeamStatus.Prepare, model.GetBestTeamStatus()); // sign-up runs, the prelims are tomorrow
            }
            finally
            {
                model.EventTimeInfoUpdate -= on_update;
                model.OnRestart();
                role_model.role = role;
            }
        }

        // A season whose sign-up has not begun is no season yet: the stage is Invalid (the main panel then is not shown)
        [Fact]
        public void SeasonNotYetBegunIsInvalid()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            TimeUtils.SetServerTime(TimeUtils.GetClientTimeMs(), DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), 0);
            TimeUtils.UpdateFrame();
            int now = (int)TimeUtils.GetServerTimeSec();
            var model = PluginMM.best_team.model;
            try
            {
                Dispatch(Season(now, now + 600));
                Assert.NotNull(model.TimeInfo);
                Assert.Equal(BestTeamStatus.Invalid, model.GetBestTeamStatus());
            }
            finally
            {
                model.OnRestart();
            }
        }
    }
}
