extern alias server;
using System;
using System.Collections.Generic;
using PackZhanBu;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Divination: the server's divination info reaches ZhanbuModel through the opcode map, as the game joins it.
    [Collection("UnityPlayerLoop")]
    public class ZhanbuTests
    {
        static int Dispatch(int zhan_bu_id, bool is_expire, bool can_zhan_bu)
        {
            var msg = new M2C_ZHANBU_INFO();
            msg.zhan_bu_id = zhan_bu_id;
            msg.is_expire = is_expire;
            msg.can_zhan_bu = can_zhan_bu;
            int opcode = (int)OpCodes_S2C.M2C_ZHANBU_INFO;
            object decoded = Wire.EncodeDecode(M2C_ZHANBU_INFO.GetPBMsgInfo(), msg, opcode);
            int received = 0;
            Action on_info = () => received++;
            PluginMM.zhanbu.model.OnReceiveZhanbuInfo += on_info;
            try
            {
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, decoded));
            }
            finally
            {
                PluginMM.zhanbu.model.OnReceiveZhanbuInfo -= on_info;
            }
            return received;
        }

        [Fact]
        public void ServerDivinationInfoReachesModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.zhanbu.model;
            Assert.Equal(1, Dispatch(2, false, true));
            Assert.Equal(2, model._zhanbuid);
            Assert.False(model._isexpire);
            Assert.True(model._canzhanbu);
        }

        [Fact]
        public void ExpiredDivinationForgetsTheCard()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.zhanbu.model;
            Dispatch(2, false, true);
            Assert.Equal(1, Dispatch(2, true, false)); // an expired card is no card: a new divination may be drawn
            Assert.Equal(0, model._zhanbuid);
            Assert.True(model._isexpire);
            Assert.False(model._canzhanbu);
        }

        // the divination panel built from its view, the held card expired: its card list shows the card to draw
        // (`Card0 0`, a `Card` click id), whose tap asks the server to draw (C2M_ZHANBU_BEGIN)
        [Fact]
        public void ExpiredCardShowsACardWhoseTapDraws()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            if (PluginApp.network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            UnityEngine.GameObject go = null;
            try
            {
                var panel = new ZhanbuMainPanel();
                go = PanelView.Show("zhanbumainpanel.json", panel);
                Dispatch(0, true, true);
                System.Threading.Thread.Sleep(110); // the panel's show waits in real time for the info, then draws the cards
                global::Task.UpdateAll();
                UnityEngine.Application.logMessageReceived += on_log;
                PanelView.Click(go, "Card0 0");
                Assert.Contains(sent, x => x.Contains("C2M_ZHANBU_BEGIN"));
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(go);
            }
        }

        // a held card not yet expired shows alone in the card list (`Card0 0`); its tap draws nothing
        [Fact]
        public void HeldCardsTapDrawsNothing()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            if (PluginApp.network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            UnityEngine.GameObject go = null;
            try
            {
                var panel = new ZhanbuMainPanel();
                go = PanelView.Show("zhanbumainpanel.json", panel);
                Dispatch(2, false, true);
                System.Threading.Thread.Sleep(110); // the panel's show waits in real time for the info, then draws the card
                global::Task.UpdateAll();
                UnityEngine.Application.logMessageReceived += on_log;
                PanelView.Click(go, "Card0 0");
                Assert.DoesNotContain(sent, x => x.Contains("C2M_ZHANBU_BEGIN"));
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(go);
            }
        }

        // the held card's go icon (`little_header_icon`) goes to the function of the card's play: card 2 (a daily task
        // card, wf_type 1003) opens the daily task panel (function 37)
        [Fact]
        public void HeldCardsIconOpensItsPlay()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            if (PluginApp.network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.ParseAndInitCsvData("ZhanBu", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "ZhanBu.xml")));
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            var task_field = typeof(DailyTaskControl).GetField("m_taskpanel", flags);
            var dmx_field = typeof(DailyTaskControl).GetField("m_dmxpanel", flags);
            UnityEngine.GameObject go = null;
            try
            {
                task_field.SetValue(PluginMM.dailytask, null);
                dmx_field.SetValue(PluginMM.dailytask, null);
                var panel = new ZhanbuMainPanel();
                go = PanelView.Show("zhanbumainpanel.json", panel);
                PluginMM.role.model.role.level = 1; // the open functions' level condition
                PanelView.OpenFuncs(37, 243);
                Dispatch(2, false, true);
                System.Threading.Thread.Sleep(110); // the panel's show waits in real time for the info, then draws the card
                global::Task.UpdateAll();
                PanelView.Click(go, "little_header_icon");
                Assert.True(task_field.GetValue(PluginMM.dailytask) != null || dmx_field.GetValue(PluginMM.dailytask) != null);
            }
            finally
            {
                task_field.SetValue(PluginMM.dailytask, null);
                dmx_field.SetValue(PluginMM.dailytask, null);
                PanelView.Hide(go);
            }
        }
    }
}
