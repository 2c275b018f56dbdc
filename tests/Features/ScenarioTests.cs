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

        // a trigger's "if" compares a global with a symbolic operator ($n > 2, $n != 3 ...)
        [Fact]
        public void IfComparesAGlobalWithItsOperator()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var mgr = (scenario.TriggerManager)typeof(ScenarioControl).GetField("_mgr", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(PluginMM.scenario);
            var flags = BindingFlags.NonPublic | BindingFlags.Instance;
            var globals = typeof(scenario.TriggerManager).GetField("_globals", flags);
            var saved = globals.GetValue(mgr);
            try
            {
                globals.SetValue(mgr, new System.Collections.Generic.Dictionary<string, int>());
                mgr.SetGlobal("n", 3);
                var runner = new scenario.TriggerRunner(mgr);
                var check = typeof(scenario.TriggerRunner).GetMethod("If_CheckCond", flags);
                Assert.True((bool)check.Invoke(runner, new object[] { new scenario.TriggerBase { cmd = "If", arg1 = "$n > 2" } }));
                Assert.False((bool)check.Invoke(runner, new object[] { new scenario.TriggerBase { cmd = "If", arg1 = "$n != 3" } }));
            }
            finally
            {
                globals.SetValue(mgr, saved);
            }
        }

        // the task skip (ScenarioControl's move step) passes a task added by its object id, which has no phase ids
        [Fact]
        public void SkipPassesATaskAddedByItsObjectId()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var mgr = (scenario.TriggerManager)typeof(ScenarioControl).GetField("_mgr", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(PluginMM.scenario);
            var flags = BindingFlags.NonPublic | BindingFlags.Instance;
            var fields = new[] { "_task_list", "_skip_phase_ids" };
            var saved = Array.ConvertAll(fields, f => typeof(scenario.TriggerManager).GetField(f, flags).GetValue(mgr));
            var pos1 = new UnityEngine.GameObject("task1");
            var pos2 = new UnityEngine.GameObject("task2");
            try
            {
                typeof(scenario.TriggerManager).GetMethod("InitTask", flags).Invoke(mgr, null);
                mgr.AddTask(pos1.transform, null, "obj_7");
                mgr.AddTask(pos2.transform, new[] { 5 }, null);
                pos2.transform.position = new UnityEngine.Vector3(4f, 0f, 2f);
                Assert.Equal(pos2.transform.position, mgr.SkipTask(1));
                Assert.False(mgr.IsPhaseSkip(5));
            }
            finally
            {
                for (int i = 0; i < fields.Length; i++)
                    typeof(scenario.TriggerManager).GetField(fields[i], flags).SetValue(mgr, saved[i]);
                UnityEngine.Object.DestroyImmediate(pos1);
                UnityEngine.Object.DestroyImmediate(pos2);
            }
        }
    }
}
