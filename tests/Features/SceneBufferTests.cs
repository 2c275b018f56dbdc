extern alias server;
using System;
using System.Collections.Generic;
using System.IO;
using PackSceneBuffer;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Scene buffers: entering a scene with SceneBufferRefBase rows hands them to SceneBufferModel and shows
    // SceneBufferPanel, which lists the buffers not picked up; the server's buffer list reaches the panel's items.
    [Collection("UnityPlayerLoop")]
    public class SceneBufferTests
    {
        [Fact]
        public void ServerBuffersReachThePanelsBuffersNotPickedUp()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            foreach (string table in new[] { "SceneBufferRefBase", "SceneBufferBase" })
                DB.ParseAndInitCsvData(table, File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", table + ".xml")));
            var model = PluginMM.scenebuffer.model;
            model.SetBaseInfo(DB.SceneBufferRefBaseList.FindAll(x => x.scene_id == 20001)); // as entering tollgate 20001 does
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("scenebufferpanel.json", new SceneBufferPanel());
                var list = PanelView.Find(go, "item_list").GetComponent<UnityEngine.UI.List>();
                Assert.Equal(2, list.ItemCount); // 1043 is picked up
                Assert.Equal("buffer 1041", PanelView.Find(list.GetItem(0), "text_title").GetComponent<UnityEngine.UI.Text>().text);

                var buffer = new ChSceneBuffer();
                buffer.id = 1041;
                buffer.cid = 1;
                buffer.num = 2;
                var msg = new M2C_SCENE_BUFFER_GET();
                msg.buffers = new List<ChSceneBuffer> { buffer };
                msg.cd_expire_comm = 0;
                msg.cd_stime_comm = 0;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_SCENE_BUFFER_GET,
                    Wire.EncodeDecode(M2C_SCENE_BUFFER_GET.GetPBMsgInfo(), msg, (int)OpCodes_S2C.M2C_SCENE_BUFFER_GET)));
                var shown = (entity.ChSceneBuffer)mygui_ext.GetData(PanelView.Find(list.GetItem(0), "ttttt"));
                Assert.Equal(2, shown.num); // a use click now sends C2M_SCENE_BUFFER_USE
            }
            finally
            {
                PanelView.Hide(go);
                model.Buffers.Clear();
                model.SetBaseInfo(null);
            }
        }
            // the server's buffer list carries the scene's common cooldown (cd_expire_comm, as the update does), which the
        // model never kept: a tap on a buffer in that cooldown sent C2M_SCENE_BUFFER_USE instead of the cooldown's tip
        [Fact]
        public void ServerBuffersCommonCooldownTipsInsteadOfUsing()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            foreach (string table in new[] { "SceneBufferRefBase", "SceneBufferBase" })
                DB.ParseAndInitCsvData(table, File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", table + ".xml")));
            var model = PluginMM.scenebuffer.model;
            model.SetBaseInfo(DB.SceneBufferRefBaseList.FindAll(x => x.scene_id == 20001));
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network();
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            var notice_go = PanelView.Notice();
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("scenebufferpanel.json", new SceneBufferPanel());
                var buffer = new ChSceneBuffer();
                buffer.id = 1041;
                buffer.cid = 1;
                buffer.num = 2;
                var msg = new M2C_SCENE_BUFFER_GET();
                msg.buffers = new List<ChSceneBuffer> { buffer };
                msg.cd_stime_comm = TimeUtils.GetServerTimeMs();
                msg.cd_expire_comm = msg.cd_stime_comm + 600000; // ten minutes of common cooldown left
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_SCENE_BUFFER_GET,
                    Wire.EncodeDecode(M2C_SCENE_BUFFER_GET.GetPBMsgInfo(), msg, (int)OpCodes_S2C.M2C_SCENE_BUFFER_GET)));
                var list = PanelView.Find(go, "item_list").GetComponent<UnityEngine.UI.List>();
                UnityEngine.Application.logMessageReceived += on_log;
                PanelView.Click(list.GetItem(0), "ttttt");
                Assert.DoesNotContain(sent, x => x.Contains("C2M_SCENE_BUFFER_USE"));
                Assert.Equal(Lang.GetString("#sceneMaxnum#"), PanelView.Tip());
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.NoticeBack(notice_go);
                PanelView.Hide(go);
                model.Buffers.Clear();
                model.cd_expire_comm = 0;
                model.cd_stime_comm = 0;
                model.SetBaseInfo(null);
                PluginApp.network = network;
            }
        }
    }
}
