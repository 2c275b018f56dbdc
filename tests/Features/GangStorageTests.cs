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
            GoddessPartyTests.LoadItems(server::GameServer.HttpServer.FindRepoRoot(System.AppContext.BaseDirectory));
            var model = PluginMM.gangstorage.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.OnUpdateStorage += on_update;
            try
            {
                var msg = new B2C_GANG_STORAGE_GET();
                msg.total_count = 12;
                msg.gang_storages = new List<PackGangStorage.GangStorageInfo> { new PackGangStorage.GangStorageInfo {
                    id = 1, cid = 2, equip_id = 21010101, exp = 0, equip_json = "", nick = "Bob", quality = 1, rank_weight = 0 } };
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
                Assert.Equal(21010101, Assert.Single(model.StorageList[0]).equip_id); // filed under its item's profession (0)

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
            var go = PanelView.Show("gangstoragelogpanel.json", new GangStorageLogPanel());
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
                foreach (UnityEngine.Transform row in PanelView.Find(go, "Logs").transform)
                    if (row.gameObject.activeSelf)
                        rows.Add(row.Find("TimeText").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal(2, rows.Count);
                Assert.True(string.CompareOrdinal(rows[0], rows[1]) > 0); // the later one first
            }
            finally
            {
                PanelView.Hide(go);
                PluginApp.network = network;
            }
        }

        // The storage page (GangStorageLogic on the gang panel's view's m_storage; a tab that only hidden strings open)
        // asks for the storage at its start and redraws on the answer (its handler was never subscribed): a
        // page counted larger than the items held shows the "more" button
        [Fact]
        public void StorageAnswerRedrawsTheShownStoragePage()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.gangstorage.model;
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var member = PluginMM.gang.model.RoleGangInfo;
            PluginMM.gang.model.RoleGangInfo = new entity.GangMember { gang_job = 1 };
            var go = PanelView.Load("gangpanel.json");
            var root = PanelView.Find(go, "m_storage");
            var more = PanelView.Find(root, "GangBuild");
            try
            {
                PanelView.Bind(new GangStorageLogic(), root);
                Assert.False(more.activeSelf);
                var msg = new B2C_GANG_STORAGE_GET();
                msg.total_count = 12;
                msg.gang_storages = new List<PackGangStorage.GangStorageInfo>();
                msg.gang_size = 200;
                msg.member_size = 20;
                msg.count = 5;
                msg.member_cnt = 0;
                int opcode = (int)OpCodes_S2C.B2C_GANG_STORAGE_GET;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(B2C_GANG_STORAGE_GET.GetPBMsgInfo(), msg, opcode)));
                Assert.True(more.activeSelf);
                Assert.True(PanelView.Find(root, "text_empty").activeSelf);
            }
            finally
            {
                PanelView.Hide(go);
                PluginApp.network = network;
                PluginMM.gang.model.RoleGangInfo = member;
                model.ClearStorage();
                model.cur_page_num = 0;
            }
        }

        // the gang panel's storage page (GangStorageLogic on its shipped view's m_storage, as the panel binds it) draws a
        // row per stored item of the picked profession: its item box (PackageFrame) carries the marks the box drawing
        // looks up by name (it threw at item_icon, so the storage showed no item)
        [Fact]
        public void StoragePageDrawsTheStoredItems()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(System.AppContext.BaseDirectory);
            PanelView.LoadEquipment(); // the weapon of profession 1 (100110041), mapped as DB.PostLoad_EnterGame maps it
            PanelView.Ready();
            var model = PluginMM.gangstorage.model;
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var member = PluginMM.gang.model.RoleGangInfo;
            PluginMM.gang.model.RoleGangInfo = new entity.GangMember { gang_job = 1 };
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character { prof = 2 }; // the logged-in role, of another profession
            int prof = GangStorageLogic.selectprof;
            GangStorageLogic.selectprof = 1; // the profession tab toggle1
            var go = GoddessXianjiTests.ShippedView(repo, "gangpanel");
            var root = go.transform.Find("m_storage").gameObject;
            try
            {
                PanelView.Bind(new GangStorageLogic(), root);
                var msg = new B2C_GANG_STORAGE_GET();
                msg.total_count = 1;
                msg.gang_storages = new List<PackGangStorage.GangStorageInfo> { new PackGangStorage.GangStorageInfo {
                    id = 1, cid = 2, equip_id = 100110041, exp = 0, equip_json = "{\"id\":5}", nick = "Bob", quality = 1, rank_weight = 0 } };
                msg.gang_size = 200;
                msg.member_size = 20;
                msg.count = 1;
                msg.member_cnt = 0;
                int opcode = (int)OpCodes_S2C.B2C_GANG_STORAGE_GET;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(B2C_GANG_STORAGE_GET.GetPBMsgInfo(), msg, opcode)));
                var row = root.transform.Find("list_storage").GetChild(1);
                Assert.Equal("Bob", row.Find("text_nick").GetComponent<UnityEngine.UI.Text>().text);
                Assert.NotNull(row.Find("PackageFrame/item_icon"));
            }
            finally
            {
                UnityEngine.Object.DestroyImmediate(go);
                PluginApp.network = network;
                PluginMM.gang.model.RoleGangInfo = member;
                GangStorageLogic.selectprof = prof;
                PluginMM.role.model.role = role;
                model.ClearStorage();
                model.cur_page_num = 0;
            }
        }

        // the storage page's clear button (BtnGo, a master's) with nothing stored in the picked profession tips that the
        // storage is empty and stays out of the clearing mode
        [Fact]
        public void ClearWithNothingStoredTipsTheStorageIsEmpty()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(System.AppContext.BaseDirectory);
            PanelView.Ready();
            var model = PluginMM.gangstorage.model;
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var member = PluginMM.gang.model.RoleGangInfo;
            PluginMM.gang.model.RoleGangInfo = new entity.GangMember { gang_job = 4 };
            var go = GoddessXianjiTests.ShippedView(repo, "gangpanel");
            var root = go.transform.Find("m_storage").gameObject;
            UnityEngine.GameObject notice_go = null;
            try
            {
                PanelView.Bind(new GangStorageLogic(), root);
                var msg = new B2C_GANG_STORAGE_GET();
                msg.total_count = 0;
                msg.gang_storages = new List<PackGangStorage.GangStorageInfo>();
                msg.gang_size = 200;
                msg.member_size = 20;
                msg.count = 0;
                msg.member_cnt = 0;
                int opcode = (int)OpCodes_S2C.B2C_GANG_STORAGE_GET;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(B2C_GANG_STORAGE_GET.GetPBMsgInfo(), msg, opcode)));
                Assert.True(root.transform.Find("BtnGo").gameObject.activeSelf);
                notice_go = PanelView.Notice();
                PanelView.Click(root, "BtnGo");
                Assert.Equal(Lang.GetString("gang_storage_empty"), PanelView.Tip());
                Assert.False(root.transform.Find("BtnUpLev").gameObject.activeSelf);
            }
            finally
            {
                if (notice_go != null)
                    PanelView.NoticeBack(notice_go);
                UnityEngine.Object.DestroyImmediate(go);
                PluginApp.network = network;
                PluginMM.gang.model.RoleGangInfo = member;
                model.ClearStorage();
                model.cur_page_num = 0;
            }
        }

        // the log panel (the storage page's BtnSet) takes no click and its view lacked MyPanel2's default btn_close, so a
        // player who opened it could not leave it
        [Fact]
        public void LogPanelClosesByItsCloseButton()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var panel = new GangStorageLogPanel();
            var go = PanelView.Show("gangstoragelogpanel.json", panel);
            try
            {
                Assert.Same(panel, PanelView.ClickHides(go, "btn_close"));
            }
            finally
            {
                PanelView.Hide(go);
                PluginApp.network = network;
            }
        }
    }
}
