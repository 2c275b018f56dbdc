extern alias server;
using System;
using System.Collections.Generic;
using System.IO;
using PackRandomFireworks;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Fireworks: no Control or Model of its own; the main city's model takes the fireworks messages. The server's
    // random-fireworks config decides which effect the main city plays while its time runs, and the role's own
    // fireworks count is kept.
    [Collection("UnityPlayerLoop")]
    public class FireworksTests
    {
        static void Config(int begin, int end, string effects)
        {
            var msg = new B2C_RANDOM_FIREWORKS_CONFIG();
            msg.begin_time = begin;
            msg.end_time = end;
            msg.effects_ids = effects;
            PanelView.Dispatch(B2C_RANDOM_FIREWORKS_CONFIG.GetPBMsgInfo(), msg, OpCodes_S2C.B2C_RANDOM_FIREWORKS_CONFIG);
        }

        [Fact]
        public void FireworksConfigGivesAnEffectOnlyWithinItsTime()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            TimeUtils.SetServerTime(TimeUtils.GetClientTimeMs(), DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), 0);
            TimeUtils.UpdateFrame();
            var model = PluginMM.mainCity.model;
            int now = TimeUtils.GetServerTimeSec();
            try
            {
                Config(now - 60, now + 3600, "fx_yanhua_1,fx_yanhua_2");
                Assert.Contains(model.GetYanhuaEffectID(), new[] { "fx_yanhua_1", "fx_yanhua_2" });

                Config(now + 60, now + 3600, "fx_yanhua_1"); // not begun
                Assert.Null(model.GetYanhuaEffectID());
                Config(now - 3600, now - 60, "fx_yanhua_1"); // over
                Assert.Null(model.GetYanhuaEffectID());

                var self = new PackFireworksActivity.M2C_FIREWORKS_ROLE_SELF();
                self.rest_times = 3;
                int opcode = (int)OpCodes_S2C.M2C_FIREWORKS_ROLE_SELF;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(PackFireworksActivity.M2C_FIREWORKS_ROLE_SELF.GetPBMsgInfo(), self, opcode)));
                Assert.Equal(3, model.YanhuaRestTime);
            }
            finally
            {
                model.OnRestart();
            }
        }
        // the wedding hall's fireworks panel (YanhuaPanel, the action panel's wedding_show_2 out of the toast time),
        // built from its view: the role's free fireworks from the server (M2C_WEDDING_SELF) let the first one go off
        // (C2M_WEDDING_FIREWORKS); another, with none in the bag, shows its mall price and, with too little silver, sends nothing
        [Fact]
        public void WeddingFireworksPanelFiresAFreeOneAndRefusesOneWithoutSilver()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            UnityEngine.GameObject go = null;
            try
            {
                string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
                GoddessPartyTests.LoadItems(repo);
                if (!DB.ShopEquipMap.HasKey(30002)) // the mall's (shop 3) firework prices
                    DB.ParseAndInitCsvData("ShopEquip", File.ReadAllText(Path.Combine(repo, "003_Assets", "data", "producedata2", "ShopEquip.xml")));
                var self = new PackWedding.M2C_WEDDING_SELF();
                self.issend_gift = 0;
                self.toast_times = 0;
                self.firework_times = 1;
                self.cat_getbox_times = 0;
                int opcode = (int)OpCodes_S2C.M2C_WEDDING_SELF;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(PackWedding.M2C_WEDDING_SELF.GetPBMsgInfo(), self, opcode)));

                if (PluginMM.role.model.role == null)
                    PluginMM.role.model.role = new entity.Character(); // as the login's role
                PluginMM.role.model.role.gold = 0;
                go = PanelView.Show("yanhuapanel.json", new YanhuaPanel());
                Assert.Equal("fireworks", PanelView.Find(PanelView.Find(go, "Button_Left"), "Button_Title_ObjectLabel").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal("当前银币:300", PanelView.Find(PanelView.Find(go, "Button_Middle"), "num_label").GetComponent<UnityEngine.UI.Text>().text);

                UnityEngine.Application.logMessageReceived += on_log;
                PanelView.Click(go, "Button_Middle"); // none held, silver 0: the not-enough tip
                Assert.DoesNotContain(sent, x => x.Contains("C2M_WEDDING_FIREWORKS"));
                PanelView.Click(go, "Button_Left");
                Assert.Contains(sent, x => x.Contains("C2M_WEDDING_FIREWORKS"));
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(go);
                PluginApp.network = network;
            }
        }
    }
}
