extern alias server;
using System;
using System.Collections.Generic;
using PackJb;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Escort (jiebiao): the task update reaches JiebiaoModel through the handler it registers in OnAppInit and
    // changes the task the outdoor task info gave it (OutdoorModel sets it).
    // The message's field names only hidden strings hold, so it cannot cross the wire: the decoded message is handed
    // to the opcode map as the socket would hand it on.
    [Collection("UnityPlayerLoop")]
    public class JiebiaoTests
    {
        static PKM2C_JB_TASK_UPDATE Update(uint type, byte status)
        {
            var msg = new PKM2C_JB_TASK_UPDATE();
            msg.type = type;
            msg.status = status;
            msg.arrived_ids = new List<uint> { 3 };
            return msg;
        }

        [Fact]
        public void TaskUpdateChangesTheOutdoorTask()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.jiebiao.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.EventJiebiaoInfoUpdate += on_update;
            try
            {
                var task = new JBTask();
                task.start_time = 0;
                model.TaskInfo = task;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.PKM2C_JB_TASK_UPDATE, Update(1, 2)));

                Assert.Equal(1, updates);
                Assert.Equal(1u, model.task_type);
                Assert.Equal(2, model.TaskInfo.status);
                Assert.Equal(new List<uint> { 3 }, model.TaskInfo.arrived_ids);
            }
            finally
            {
                model.EventJiebiaoInfoUpdate -= on_update;
            }
        }

        static PackCounters.counter Counter(uint id, uint count, uint storeup)
        {
            var c = new PackCounters.counter();
            c.base_id = id;
            c.count = count;
            c.now_storeup_count = storeup;
            return c;
        }

        // The outdoor task panel (`outdoortaskpanel.json`) with the escort task the outdoor task info gives: its escort
        // line reads the escort's guard and attack counters (41, 42, as JiebiaoControl's accept does); it read them under
        // ids no counter has and threw, leaving the line empty; a task not yet started now shows its intro
        [Fact]
        public void OutdoorTaskPanelShowsTheEscortTask()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var small_map = PluginMM.mainui.small_map;
            if (small_map == null)
                PluginMM.mainui.small_map = new mainui.SmallMapLogic(); // the main UI's small map, no effect on it
            var counters = PluginMM.counter.model.counters;
            PluginMM.counter.model.counters = new Dictionary<uint, PackCounters.counter>();
            PluginMM.counter.model.counters[41] = Counter(41, 0, 3);
            PluginMM.counter.model.counters[42] = Counter(42, 1, 3);
            UnityEngine.GameObject go = null;
            try
            {
                var info = new PackOutdoor.M2C_OUTDOOR_GET_TASK_INFO();
                info.task_type = PackOutdoor.TASK_TYPE.JBTask;
                info.jiebiao = new JBTask();
                info.jiebiao.type = 0;
                info.jiebiao.status = 2;
                info.jiebiao.start_time = 0;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_OUTDOOR_GET_TASK_INFO, info));
                go = PanelView.Show("outdoortaskpanel.json", new OutdoorTaskPanel());
                Assert.Equal(Lang.GetString("jb_task_intro_normal"), PanelView.Find(go, "Intro").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.counter.model.counters = counters;
                PluginMM.mainui.small_map = small_map;
                PluginApp.network = network;
            }
        }

        // the same panel with a task waiting to start (status 1) shows the counters' intro, and once the task turns to a
        // monster task (PKM2C_JB_TASK_UPDATE) the monsters left: no resource path before either text
        [Fact]
        public void OutdoorTaskPanelIntroShowsNoPath()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var small_map = PluginMM.mainui.small_map;
            if (small_map == null)
                PluginMM.mainui.small_map = new mainui.SmallMapLogic(); // the main UI's small map, no effect on it
            var counters = PluginMM.counter.model.counters;
            PluginMM.counter.model.counters = new Dictionary<uint, PackCounters.counter>();
            PluginMM.counter.model.counters[41] = Counter(41, 0, 3);
            PluginMM.counter.model.counters[42] = Counter(42, 1, 3);
            UnityEngine.GameObject go = null;
            try
            {
                var info = new PackOutdoor.M2C_OUTDOOR_GET_TASK_INFO();
                info.task_type = PackOutdoor.TASK_TYPE.JBTask;
                info.jiebiao = new JBTask();
                info.jiebiao.status = 1;
                info.jiebiao.start_time = 0;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_OUTDOOR_GET_TASK_INFO, info));
                go = PanelView.Show("outdoortaskpanel.json", new OutdoorTaskPanel());
                var intro = PanelView.Find(go, "Intro").GetComponent<UnityEngine.UI.Text>();
                Assert.Equal(Lang.GetString("to_receive_a_mission", 0, 3) + "\n" + Lang.GetString("task_guai_num1", 1, 3), intro.text);
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.PKM2C_JB_TASK_UPDATE, Update(2, 2)));
                Assert.Equal(Lang.GetString("task_guai_num", 5, 5), intro.text);
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.counter.model.counters = counters;
                PluginMM.mainui.small_map = small_map;
                PluginApp.network = network;
            }
        }
    }
}
