extern alias server;
using System;
using System.Collections.Generic;
using PackTarget;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Target (goals): the server's goals reach TargetModel through the handlers it registers in OnAppInit (the messages'
    // field names only hidden strings hold, so they are handed to the opcode map as decoded, not through the codec); the
    // peerage can be raised only once every goal is done, and a goal's update is copied onto the held one.
    [Collection("UnityPlayerLoop")]
    public class TargetTests
    {
        static target_info Goal(int id, int status, int value)
        {
            var g = new target_info();
            g.id = id;
            g.status = status;
            g.value = value;
            return g;
        }

        // the goals panel lists the goals as they arrive (its redraw on TargetModel's update was never subscribed): the
        // open ones first, and the peerage's upgrade finger only once every goal is done
        [Fact]
        public void MainPanelListsGoalsAsTheyArrive()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            foreach (var t in new[] { "TargetBase", "TargetDetail" })
                DB.ParseAndInitCsvData(t, System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", t + ".xml")));
            TargetMainPanel panel;
            var go = PanelView.Show("targetmainpanel.json", out panel);
            try
            {
                var msg = new M2C_TARGET_GET_INFO();
                msg.ch_target = new target();
                msg.ch_target.peerage = 1;
                msg.ch_target.next_targets = new List<target_info> { Goal(1, 1, 10), Goal(2, 0, 3) };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_TARGET_GET_INFO, msg));
                var list = PanelView.Find(go, "list").GetComponent<UnityEngine.UI.List>();
                Assert.Equal(2, list.ItemCount);
                Assert.Equal("goal 2", PanelView.Find(list.GetItem(0), "title").GetComponent<UnityEngine.UI.Text>().text);
                Assert.False(PanelView.Find(go, "ictask_finger").activeSelf);

                var upd = new M2C_TARGET_UPDATE();
                upd.update_target = Goal(2, 1, 5);
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_TARGET_UPDATE, upd));
                Assert.True(PanelView.Find(go, "ictask_finger").activeSelf);
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.target.model.TargetTask.Clear();
            }
        }

        // the top-left btn_juewei's panel has no close of its own: MyPanel2's default btn_close hides it
        [Fact]
        public void MainPanelClosesByItsCloseButton()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.ParseAndInitCsvData("TargetBase", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "TargetBase.xml")));
            TargetMainPanel panel;
            var go = PanelView.Show("targetmainpanel.json", out panel);
            try
            {
                Assert.Same(panel, PanelView.ClickHides(go, "btn_close"));
            }
            finally
            {
                PanelView.Hide(go);
            }
        }
    }
}
