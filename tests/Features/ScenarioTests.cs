using System;
using System.Reflection;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Scenario: the scene triggers' manager (ScenarioControl's) asks the server for a goal's timer
    // (C2M_SCENARIO_ADD_TIMER); the server's M2C_SCENARIO_UPDATE_TIMER gives the timer the goal text counts down.
    [Collection("UnityPlayerLoop")]
    public class ScenarioTests
    {
        [Fact]
        public void ServerTimerReachesTheTriggerManager()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            TimeUtils.SetServerTime(TimeUtils.GetClientTimeMs(), DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), 0);
            TimeUtils.UpdateFrame();
            var msg = new PackScenario.M2C_SCENARIO_UPDATE_TIMER();
            msg.scene_ins_id = 1;
            msg.timer_info = new PackScenario.TimerInfo();
            msg.timer_info.id = 7;
            msg.timer_info.time_start = (ulong)TimeUtils.GetServerTimeMs();
            msg.timer_info.time_end = (ulong)(TimeUtils.GetServerTimeMs() + 90000);
            // handed on as decoded: the message's field names are hidden strings, the codec cannot encode them
            Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_SCENARIO_UPDATE_TIMER, msg));
            var mgr = (scenario.TriggerManager)typeof(ScenarioControl).GetField("_mgr", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(PluginMM.scenario);
            var info = mgr.GetTimerInfo(7);
            Assert.NotNull(info);
            Assert.InRange(info.time_end - TimeUtils.GetGameTimeMs(), 89000L, 90000L);
            Assert.Contains(mgr.GetUITimeText(7, 2), new[] { TimeUtils.Format_Time_By_Seconds(89, false), TimeUtils.Format_Time_By_Seconds(90, false) });
        }
    }
}
