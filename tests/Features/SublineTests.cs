extern alias server;
using System;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Subline: SublineControl is the scene behaviour of the subline scenes (sorts 7 and 27, as its OnAppInit registers
    // them); in them monsters (AOI type 5) and the rest stand in two camps. Its messages' field names only hidden
    // strings hold, so the finish and the guaranteed reward cannot be sent.
    [Collection("UnityPlayerLoop")]
    public class SublineTests
    {
        [Fact]
        public void SublineScenesTakeItsBehaviourWithMonstersAgainstTheRest()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            Assert.Same(PluginMM.subline, PluginMM.scene.GetBehaviour(entity.SceneDefs.SCENE_SORT_ID_SUBLINE));
            Assert.Same(PluginMM.subline, PluginMM.scene.GetBehaviour(entity.SceneDefs.SCENE_SORT_ID_SUBLINE_EMENG));

            var role = new ObjData { aoi_type = 1 };
            var other_role = new ObjData { aoi_type = 1 };
            var monster = new ObjData { aoi_type = 5 };
            var boss = new ObjData { aoi_type = 5 };
            Assert.Equal(ObjCampType.Friend, PluginMM.subline.GetCamp(role, other_role));
            Assert.Equal(ObjCampType.Enemy, PluginMM.subline.GetCamp(role, monster));
            Assert.Equal(ObjCampType.Enemy, PluginMM.subline.GetCamp(monster, role));
            Assert.Equal(ObjCampType.Friend, PluginMM.subline.GetCamp(monster, boss));
        }

        // the play panel's subline page (WanfaSublineLogic, subline_logic in wanfamainpanel.json; its total rewards'
        // counter from the stand-in ActiveBase row 1): a counters update from the server (M2C_COUNTER_UPDATE, handed on as decoded: its field names are hidden strings) redraws the
        // subline's remaining rewards (OnCountersChange, which nothing subscribed to the counters' CountersChangeEvent)
        [Fact]
        public void CountersUpdateRedrawsTheSublinePagesRemainingRewards()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            string repo = server::GameServer.HttpServer.FindRepoRoot(System.AppContext.BaseDirectory);
            DB.ParseAndInitCsvData("ActiveBase", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "ActiveBase.xml")));
            var root = PanelView.Load("wanfamainpanel.json");
            var go = PanelView.Find(root, "subline_logic");
            var remain = go.transform.Find("ctrl/title/btn_result/text").GetComponent<UnityEngine.UI.Text>();
            var page = new WanfaSublineLogic();
            try
            {
                PanelView.Bind(page, go);
                go.SetActive(true);
                Assert.Equal(Lang.GetString("wanfa_subline_char_result_remain", 0u), remain.text);
                var counter = new PackCounters.counter { base_id = 9901, count = 1, now_storeup_count = 3 };
                var msg = new PackCounters.M2C_COUNTER_UPDATE();
                msg.counters = new System.Collections.Generic.List<PackCounters.counter> { counter };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_COUNTER_UPDATE, msg));
                Assert.Equal(Lang.GetString("wanfa_subline_char_result_remain", 2u), remain.text);
            }
            finally
            {
                PanelView.Hide(root);
                PluginMM.counter.model.counters.Remove(9901);
                PluginMM.role.model.role = role;
            }
        }
    }
}
