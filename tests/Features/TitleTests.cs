extern alias server;
using System.Collections.Generic;
using System.IO;
using PBBase;
using PackTitle;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Titles: the server's title list reaches TitleModel through the opcode map, as the game joins it.
    [Collection("UnityPlayerLoop")]
    public class TitleTests
    {
        static title_info Title(uint id, uint expire, uint shown, uint active)
        {
            var t = new title_info();
            t.id = id;
            t.expire = expire;
            t.is_show = shown;
            t.is_active = active;
            return t;
        }

        [Fact]
        public void ServerTitleListReachesModelWithShownTitleAndExpiry()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            // the server's clock as the game's time sync sets it (now), then the frame's server time as each frame takes it
            TimeUtils.SetServerTime(TimeUtils.GetClientTimeMs(), System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), 0);
            TimeUtils.UpdateFrame();
            var model = PluginMM.title.model;
            Assert.NotNull(model.all_title); // asked before the server answers (chat, other panels): an empty list
            Assert.False(model.isHave(301));
            int updates = 0;
            Action on_update = () => updates++;
            model.OnTitleUpdate += on_update;
            try
            {
                var msg = new M2C_TITLE_GET_INFO();
                msg.active_num = 2;
                msg.list = new List<title_info> { Title(501, (uint)TimeUtils.GetServerTimeSec() - 60, 0, 0), Title(301, 0, 1, 1) };
                int opcode = (int)OpCodes_S2C.M2C_TITLE_GET_INFO;
                object decoded = Wire.EncodeDecode(M2C_TITLE_GET_INFO.GetPBMsgInfo(), msg, opcode);

                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, decoded));
                Assert.Equal(1, updates);
                Assert.Equal(2, model.title_place_num);
                Assert.Equal(2, model.all_title.Count);
                Assert.Equal(301u, model.all_title[0].id); // the active title sorts first
                Assert.Equal(301, model.GetShowTitle());
                Assert.True(model.isHave(301));   // no expiry: held for good
                Assert.False(model.isHave(501));  // expired a minute ago
                Assert.False(model.isHave(302));  // never got
            }
            finally
            {
                model.OnTitleUpdate -= on_update;
            }
        }

        // TitlePanel (the role panel's "title" button: `menu_renwu`, then `title_panel/title`), built from its
        // view: showing asks for the list, the server's list draws a held title on the held page, and its `activate` asks
        // to wear it; its code takes no close: MyPanel2's default btn_close hides it
        [Fact]
        public void TitlePanelAsksForTheListAndActivatesAHeldTitle()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(System.AppContext.BaseDirectory);
            DB.TitlePageList.Clear();
            DB.TitleBaseList.Clear();
            foreach (string table in new[] { "TitleBase", "TitlePage" })
                DB.ParseAndInitCsvData(table, File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", table + ".xml")));
            MatchEggTests.LoadVipTable(); // the title slots of the role's VIP level
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => { if (text.Contains("C2M_TITLE_")) sent.Add(text); };
            var titles = PluginMM.title.model.all_title;
            PluginMM.title.model.all_title = new List<title_info>(); // nothing heard yet
            UnityEngine.GameObject go = null;
            try
            {
                UnityEngine.Application.logMessageReceived += on_log;
                go = PanelView.Show("titlepanel.json", new TitlePanel());
                Assert.Contains("C2M_TITLE_GET_INFO", Assert.Single(sent));
                var msg = new M2C_TITLE_GET_INFO();
                msg.active_num = 1;
                msg.list = new List<title_info> { Title(301, 0, 0, 0) };
                int opcode = (int)OpCodes_S2C.M2C_TITLE_GET_INFO;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_TITLE_GET_INFO.GetPBMsgInfo(), msg, opcode)));
                UnityEngine.GameObject row = null; // the held title's row on the held titles' page
                foreach (var button in PanelView.Find(go, "titleBody_1").GetComponentsInChildren<UnityEngine.UI.Button>())
                    if (button.name == "activate")
                        row = button.transform.parent.gameObject;
                Assert.False(PanelView.Find(row, "disactivate").activeSelf);
                PanelView.Click(row, "activate");
                Assert.Contains("C2M_TITLE_ACTIVE", sent[1]);
                Assert.IsType<TitlePanel>(PanelView.ClickHides(go, "btn_close"));
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(go);
                PluginMM.title.model.all_title = titles;
                PluginApp.network = network;
            }
        }

        // a title slot of a higher VIP level (`vip_4` under the held titles while the role is VIP 0) only tells the VIP
        // level that opens it: ID_VIP_OPEN, no request
        [Fact]
        public void VipSlotTellsItsVipLevelAndAsksNothing()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(System.AppContext.BaseDirectory);
            DB.TitlePageList.Clear();
            DB.TitleBaseList.Clear();
            foreach (string table in new[] { "TitleBase", "TitlePage" })
                DB.ParseAndInitCsvData(table, File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", table + ".xml")));
            MatchEggTests.LoadVipTable();
            var sent = new List<string>();
            var unwatch = PanelView.WatchSends("C2M_TITLE_", sent);
            var notice_go = PanelView.Notice();
            var titles = PluginMM.title.model.all_title;
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("titlepanel.json", new TitlePanel());
                var msg = new M2C_TITLE_GET_INFO();
                msg.active_num = 1;
                msg.list = new List<title_info> { Title(301, 0, 1, 1) };
                int opcode = (int)OpCodes_S2C.M2C_TITLE_GET_INFO;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_TITLE_GET_INFO.GetPBMsgInfo(), msg, opcode)));
                sent.Clear();
                PanelView.Click(go, "vip_4");
                Assert.Equal(Lang.GetString("ID_VIP_OPEN", "4"), PanelView.Tip());
                Assert.Empty(sent);
            }
            finally
            {
                unwatch();
                PanelView.NoticeBack(notice_go);
                PanelView.Hide(go);
                PluginMM.title.model.all_title = titles;
            }
        }
    }
}
