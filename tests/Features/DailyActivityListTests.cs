extern alias server;
using PackGangBattleNew;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // The daily activity list (WanfaMainPanel's huodong page, WanfaHuodongLogic) asks for the gang battle info as it
    // shows and redraws on its answer (its handler was never subscribed): a role grown to the horse race's level
    // loses the "not yet" state of the race's row.
    [Collection("UnityPlayerLoop")]
    public class DailyActivityListTests
    {
        [Fact]
        public void GangBattleInfoRedrawsTheShownList()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(System.AppContext.BaseDirectory);
            DB.ParseAndInitCsvData("ActiveBase", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "ActiveBase.xml")));
            var role_model = PluginMM.role.model;
            var role = role_model.role;
            var gang_battle = PluginMM.gangbattlenew.model;
            var old_info = gang_battle.battle_info;
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            UnityEngine.GameObject go = null;
            try
            {
                role_model.role = new entity.Character(); // level 0, below the horse race's level 1
                WanfaMainPanel panel;
                go = PanelView.Show("wanfamainpanel.json", out panel);
                var race = PanelView.Find(PanelView.Find(go, "item_116"), "btn").GetComponent<UnityEngine.UI.Text>();
                Assert.NotEqual("horse race", race.text);

                role_model.role.level = 1;
                var msg = new B2C_NEW_GANG_BATTLE_INFO();
                msg.battle_info = GangBattleTests.Info(4, 10, 120);
                int opcode = (int)OpCodes_S2C.B2C_NEW_GANG_BATTLE_INFO;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(B2C_NEW_GANG_BATTLE_INFO.GetPBMsgInfo(), msg, opcode)));
                Assert.Equal("horse race", race.text);
            }
            finally
            {
                PanelView.Hide(go);
                role_model.role = role;
                gang_battle.battle_info = old_info;
                PluginApp.network = network;
            }
        }

        // the list also asks for the wedding orders as it shows; the wedding row (110) glows while a wedding runs, and the
        // answer (B2C_WEDDING_GET_ORDERINFO) now redraws it (UpdateUI never heard WeddingModel.OnOrderingUpdate)
        [Fact]
        public void WeddingOrdersRedrawTheShownList()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(System.AppContext.BaseDirectory);
            DB.ParseAndInitCsvData("ActiveBase", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "ActiveBase.xml")));
            var role_model = PluginMM.role.model;
            var role = role_model.role;
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            UnityEngine.GameObject go = null;
            try
            {
                role_model.role = new entity.Character();
                WanfaMainPanel panel;
                go = PanelView.Show("wanfamainpanel.json", out panel);
                var row = PanelView.Find(go, "item_110");
                Assert.False(BaseApp.simpleEffect.HasEffect(row.transform));

                uint now = (uint)TimeUtils.GetServerTimeSec();
                var msg = new PackWedding.B2C_WEDDING_GET_ORDERINFO();
                msg.orders = new System.Collections.Generic.List<PackWedding.WeddingOrder> { new PackWedding.WeddingOrder { weding_id = 1, type = 1, order_status = 2, start_time = now - 60, end_time = now + 600, male_cid = 1, male_nick = "a", female_cid = 2, female_nick = "b", invite_card_status = 0 } };
                int opcode = (int)OpCodes_S2C.B2C_WEDDING_GET_ORDERINFO;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(PackWedding.B2C_WEDDING_GET_ORDERINFO.GetPBMsgInfo(), msg, opcode)));
                Assert.True(BaseApp.simpleEffect.HasEffect(PanelView.Find(go, "item_110").transform));
            }
            finally
            {
                PanelView.Hide(go);
                role_model.role = role;
                PluginMM.wedding.model.orderlist.Clear();
                PluginApp.network = network;
            }
        }

        // the play's bless panel (WanfaBlessPanel, its shipped view; the fuzhan's WanfaBlessing row): its free bless button
        // (Task_Btn) asks for the bless and the answer (M2C_ACTIVE_BLESS_BLESS) redraws it, the button giving way to the buff
        // icon (updateview, which nothing subscribed to the model's OnBlessUpdate)
        [Fact]
        public void BlessAnswerRedrawsTheBlessPanel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(System.AppContext.BaseDirectory);
            DB.ParseAndInitCsvData("WanfaBlessing", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "WanfaBlessing.xml")));
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            var panel = new WanfaBlessPanel();
            panel.wanfa_id = WanFaBlessDef.Fuzhan;
            UnityEngine.GameObject root = null;
            try
            {
                root = PanelView.Show("wanfablesspanel.json", panel);
                Assert.Equal("fuzhan bless", PanelView.Find(root, "Title").GetComponent<UnityEngine.UI.Text>().text);
                var btn = PanelView.Find(root, "Task_Btn");
                Assert.True(btn.activeSelf);
                var b = new PackActive.bless { id = WanFaBlessDef.Fuzhan, free = 1, expire = int.MaxValue };
                var msg = new PackActive.M2C_ACTIVE_BLESS_BLESS { data = new PackActive.M2C_ACTIVE_BLESS_GET { blesses = new System.Collections.Generic.List<PackActive.bless> { b } } };
                // handed on as decoded: the message's field names are hidden strings, the codec cannot encode them
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_ACTIVE_BLESS_BLESS, msg));
                Assert.False(btn.activeSelf);
                Assert.True(PanelView.Find(PanelView.Find(root, "NotOpen"), "BuffIcon").activeSelf);
            }
            finally
            {
                PanelView.Hide(root);
                PluginMM.wanfa.model.blessList = null;
                PluginMM.role.model.role = role;
                PluginApp.network = network;
            }
        }
    }
}
