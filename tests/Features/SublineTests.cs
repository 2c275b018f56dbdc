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

        // the play panel's subline page (WanfaSublineLogic) on the children its code looks up: a counters update from
        // the server (M2C_COUNTER_UPDATE, handed on as decoded: its field names are hidden strings) redraws the
        // subline's remaining rewards (OnCountersChange, which nothing subscribed to the counters' CountersChangeEvent)
        [Fact]
        public void CountersUpdateRedrawsTheSublinePagesRemainingRewards()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            LineupView.Ready();
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            if (!DB.ActiveBaseMap.HasKey(1))
                DB.ActiveBaseMap.Add(1, new entity.ActiveBase { id = 1, counter_id = 9901 }); // the subline's total rewards
            var root = LineupView.Node(null, "subline_page");
            LineupView.Node(root, "ctrl/title/btn_add").AddComponent<UnityEngine.UI.Button>();
            LineupView.Node(root, "ctrl/title/btn_more");
            LineupView.Node(root, "ctrl/title/double_reward").AddComponent<UnityEngine.UI.Text>();
            var remain = LineupView.Node(root, "ctrl/title/btn_result/text").AddComponent<UnityEngine.UI.Text>();
            LineupView.Node(root, "ctrl/sr").AddComponent<UnityEngine.UI.ScrollRect>();
            var item = LineupView.Node(root, "ctrl/sr/list/item"); // the list's item prototype
            item.AddComponent<UnityEngine.EventSystems.UIState>();
            item.SetActive(false);
            item.transform.parent.gameObject.AddComponent<UnityEngine.UI.List>().item_proto_id = "item";
            var page = new WanfaSublineLogic();
            try
            {
                LineupView.Bind(page, root);
                root.SetActive(true);
                Assert.Equal(Lang.GetString("wanfa_subline_char_result_remain", 0u), remain.text);
                var counter = new PackCounters.counter { base_id = 9901, count = 1, now_storeup_count = 3 };
                var msg = new PackCounters.M2C_COUNTER_UPDATE();
                msg.counters = new System.Collections.Generic.List<PackCounters.counter> { counter };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_COUNTER_UPDATE, msg));
                Assert.Equal(Lang.GetString("wanfa_subline_char_result_remain", 2u), remain.text);
            }
            finally
            {
                UnityEngine.Object.DestroyImmediate(root);
                PluginMM.counter.model.counters.Remove(9901);
                PluginMM.role.model.role = role;
            }
        }
    }
}
