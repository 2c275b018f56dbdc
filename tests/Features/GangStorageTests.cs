extern alias server;
using System.Collections.Generic;
using PackGangStorage;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Gang storage: the server's storage page reaches GangStorageModel through the handler it registers in OnAppInit;
    // the main gang panel's hide clears it back to the first pages.
    [Collection("UnityPlayerLoop")]
    public class GangStorageTests
    {
        [Fact]
        public void StorageAnswerReachesModelAndClearGoesBackToFirstPages()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.gangstorage.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.OnUpdateStorage += on_update;
            try
            {
                var msg = new B2C_GANG_STORAGE_GET();
                msg.total_count = 12;
                msg.gang_storages = new List<PackGangStorage.GangStorageInfo>();
                msg.gang_size = 200;
                msg.member_size = 20;
                msg.count = 0;
                msg.member_cnt = 3;
                int opcode = (int)OpCodes_S2C.B2C_GANG_STORAGE_GET;
                object decoded = Wire.EncodeDecode(B2C_GANG_STORAGE_GET.GetPBMsgInfo(), msg, opcode);

                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, decoded));
                Assert.Equal(1, updates);
                Assert.Equal(12, model.getStorgeItemnum());
                Assert.Equal(3, model.GetMyItemNum());
                Assert.Equal(200, model.max_size);
                Assert.Equal(20, model.memberSize);

                model.cur_pageids[2] = 5;
                model.ClearStorage();
                Assert.Equal(new[] { 1, 1, 1, 1 }, model.cur_pageids);
                Assert.Empty(model.StorageList);
            }
            finally
            {
                model.OnUpdateStorage -= on_update;
                model.ClearStorage();
            }
        }

        // The storage page's log button opens the log panel, which asks for the log and lists its answer, newest first
        // (its handler was never subscribed).
        [Fact]
        public void LogAnswerFillsTheLogPanel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            GoddessPartyTests.LoadItems(server::GameServer.HttpServer.FindRepoRoot(System.AppContext.BaseDirectory)); // 21010101
            var go = LineupView.Show("gangstoragelogpanel.json", new GangStorageLogPanel());
            try
            {
                var msg = new B2C_GANG_STORAGE_LOG_GET();
                msg.storage_log = new List<s_log>
                {
                    new s_log { log_type = 1, operator_name = "Bob", equip_id = 21010101, operated_name = "", timestamp = 1700000000 },
                    new s_log { log_type = 1, operator_name = "Carl", equip_id = 21010101, operated_name = "", timestamp = 1700086400 },
                };
                int opcode = (int)OpCodes_S2C.B2C_GANG_STORAGE_LOG_GET;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(B2C_GANG_STORAGE_LOG_GET.GetPBMsgInfo(), msg, opcode)));
                var rows = new List<string>();
                foreach (UnityEngine.Transform row in LineupView.Find(go, "Logs").transform)
                    if (row.gameObject.activeSelf)
                        rows.Add(row.Find("TimeText").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal(2, rows.Count);
                Assert.True(string.CompareOrdinal(rows[0], rows[1]) > 0); // the later one first
            }
            finally
            {
                LineupView.Hide(go);
                PluginApp.network = network;
            }
        }
    }
}
