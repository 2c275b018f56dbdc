extern alias server;
using System;
using PackLoverTemple;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Lover temple: its messages serve the love task; the temple's time-out reaches LoveTaskModel through the opcode map,
    // and LoveTaskResultPanel (which the love task's Control shows on it), built from its view, shows the finished tasks
    // and the rewards
    [Collection("UnityPlayerLoop")]
    public class LoverTempleTests
    {
        [Fact]
        public void ServerTempleTimeOutReachesLoveTaskModelAndResultPanel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            GoddessPartyTests.LoadItems(server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory));
            var model = PluginMM.love_task.model;
            UnityEngine.GameObject go = null;
            try
            {
                var msg = new PKM2C_LOVE_TEMPLE_TIME_OUT();
                msg.fin_task_num = 3;
                msg.equips = new System.Collections.Hashtable { { 21010101, 2 } };
                int opcode = (int)OpCodes_S2C.PKM2C_LOVE_TEMPLE_TIME_OUT;
                object decoded = Wire.EncodeDecode(PKM2C_LOVE_TEMPLE_TIME_OUT.GetPBMsgInfo(), msg, opcode);

                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, decoded));
                Assert.Equal(3, model.TimeOutResult.fin_task_num);

                go = PanelView.Show("lovetaskresultpanel.json", new LoveTaskResultPanel());
                Assert.Equal(Lang.GetString("ui-love-task-timeout-hint", 3), PanelView.Find(go, "label_tips").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal(2, PanelView.Find(go, "item_container").transform.childCount); // the prototype and one reward
            }
            finally
            {
                PanelView.Hide(go);
                model.ClearData();
            }
        }

        // The love task plays in the lover temple's scenes (scene sort SceneDefs.SCENE_SORT_ID_LOVER_TEMPLE, the sort the
        // scene defs give the temple and its objects' wanfa data): LoveTaskControl is that sort's behaviour (it was
        // registered under sort 65, a guess the scene defs give the moshendian, so the temple found no behaviour, no panels)
        [Fact]
        public void LoveTaskIsTheLoverTempleScenesBehaviour()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            Assert.Same(PluginMM.love_task, PluginMM.scene.GetBehaviour(entity.SceneDefs.SCENE_SORT_ID_LOVER_TEMPLE));
        }
    }
}
