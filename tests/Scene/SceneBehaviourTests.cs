using Xunit;

namespace Tests.Scene
{
    using Assert = Xunit.Assert;

    // SceneControl picks the behaviour of a scene by its scene sort id; the scene Controls register themselves at plugin start.
    public class SceneBehaviourTests
    {
        [Fact]
        public void SceneBehaviourIsChosenBySortIdElseTheDefault()
        {
            PluginStart.FireOnAppInit();

            Assert.Same(PluginMM.mainCity, PluginMM.scene.GetBehaviour(entity.SceneDefs.SCENE_SORT_ID_NORMAL_MCITY));
            Assert.Same(PluginMM.default_scene, PluginMM.scene.GetBehaviour(-1));
            Assert.Same(PluginMM.default_scene, PluginMM.scene.CurrentBehavior);
        }
    }
}
