using System;
using PackLoverTemple;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Love task: the server's finished-task count reaches LoveTaskModel through the opcode map, as the game joins it.
    [Collection("UnityPlayerLoop")]
    public class LoveTaskTests
    {
        [Fact]
        public void ServerFinishedTaskCountReachesModelAndRestartClearsIt()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.love_task.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.EventTaskSimpleInfo += on_update;
            try
            {
                var msg = new PKM2C_LOVER_TEMPLE_FIN_TASK_UPDATE();
                msg.fin_task_num = 2;
                msg.reward_num = 5;
                int opcode = (int)OpCodes_S2C.PKM2C_LOVER_TEMPLE_FIN_TASK_UPDATE;
                object decoded = Wire.EncodeDecode(PKM2C_LOVER_TEMPLE_FIN_TASK_UPDATE.GetPBMsgInfo(), msg, opcode);

                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, decoded));
                Assert.Equal(1, updates);
                Assert.Equal(2, model.TaskSimpleInfo.fin_task_num);
                Assert.Equal(5, model.TaskSimpleInfo.reward_num);

                model.OnRestart(); // a restart clears what the server sent
                Assert.Null(model.TaskSimpleInfo);
                Assert.Empty(model.TaskDict);
                Assert.Empty(model.NpcDict);
            }
            finally
            {
                model.EventTaskSimpleInfo -= on_update;
            }
        }

        // the love task panel, built from its view, with no task yet: its list shows the one "no task" row
        [Fact]
        public void TaskPanelShowsItsNoTaskRow()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var go = PanelView.Show("lovetaskpanel.json", new LoveTaskPanel());
            try
            {
                var item = PanelView.Node(go, "list_task").GetComponentsInChildren<UnityEngine.UI.Text>(false);
                Assert.Single(item);
                Assert.NotEqual("", item[0].text);
            }
            finally
            {
                PanelView.Hide(go);
            }
        }
    }
}
