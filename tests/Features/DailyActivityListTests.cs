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
                go = LineupView.Show("wanfamainpanel.json", out panel);
                var race = LineupView.Find(LineupView.Find(go, "item_116"), "btn").GetComponent<UnityEngine.UI.Text>();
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
                LineupView.Hide(go);
                role_model.role = role;
                gang_battle.battle_info = old_info;
                PluginApp.network = network;
            }
        }
    }
}
