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
    }
}
