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
    }
}
