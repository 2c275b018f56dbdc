using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Auto play: the right bar's btn_autoplay toggles the scene play (AutoPlayControl.ToggleScenePlay); the scene play
    // counts as started from its first step, and a stop leaves it (its leave clears the state), so the next tap starts it again.
    [Collection("UnityPlayerLoop")]
    public class AutoPlayTests
    {
        [Fact]
        public void StoppedScenePlayStartsAgainOnTheNextToggle()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var config = BaseApp.config;
            BaseApp.config = new UnityEngine.GameObject("config").AddComponent<BaseConfig>(); // as BaseApp's start makes it
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            PluginMM.role.model.role.level = 1; // the open functions' level condition
            var auto = PluginMM.autoPlay;
            var talk_count = typeof(AutoPlayControl).GetField("_talk_count", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            try
            {
                PanelView.OpenFuncs(55);
                talk_count.SetValue(auto, 1); // an NPC talk goes on: the scene play waits in its talk step
                auto.ToggleScenePlay(false);
                Assert.True(auto.IsScenePlay);
                auto.ToggleScenePlay(false);
                Assert.False(auto.IsScenePlay);
                auto.ToggleScenePlay(false);
                Assert.True(auto.IsScenePlay);
            }
            finally
            {
                auto.StopScenePlay();
                talk_count.SetValue(auto, 0);
                PluginMM.func_open.model.OnRestart();
                PluginMM.role.model.role = role;
                BaseApp.config = config;
            }
        }

        // A task's walk (a task bar tap on a task in progress: its first step moves to the task's scene) ends its scene
        // move: the move's flag stayed on once the walk had run, so every later walk or NPC talk (StartGamePlay) was
        // refused and NPC taps and task taps did nothing.
        [Fact]
        public void TaskWalkEndsItsSceneMove()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var config = BaseApp.config;
            BaseApp.config = new UnityEngine.GameObject("config").AddComponent<BaseConfig>();
            var auto = PluginMM.autoPlay;
            try
            {
                auto.StartMoveToScene(PluginMM.scene.model.scene_id); // no scene to go through: the move ends at once
                Task.UpdateAll();
                Assert.False(auto.IsMovingScene);
            }
            finally
            {
                auto.StopGamePlay();
                typeof(AutoPlayControl).GetField("_is_moving_scene", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(auto, false);
                BaseApp.config = config;
            }
        }

        // A scene entry restores a saved scene play with StartScenePlay(1f): its first step waits a second of game time
        // (Task ended a WaitForSeconds after one frame, so every timed wait of the scene play lasted a frame).
        [Fact]
        public void ScenePlayStartsAfterItsDelay()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var config = BaseApp.config;
            BaseApp.config = new UnityEngine.GameObject("config").AddComponent<BaseConfig>();
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            PluginMM.role.model.role.level = 1;
            var auto = PluginMM.autoPlay;
            var talk_count = typeof(AutoPlayControl).GetField("_talk_count", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            try
            {
                PanelView.OpenFuncs(55);
                talk_count.SetValue(auto, 1); // past the delay the scene play waits in its talk step
                auto.StartScenePlay(1f);
                UnityEngine.StandInLoop.Frame(0.3f);
                Task.UpdateAll();
                Assert.False(auto.IsScenePlay);
                for (int i = 0; i < 3; i++) { UnityEngine.StandInLoop.Frame(0.3f); Task.UpdateAll(); }
                Assert.True(auto.IsScenePlay);
            }
            finally
            {
                auto.StopScenePlay();
                talk_count.SetValue(auto, 0);
                PluginMM.func_open.model.OnRestart();
                PluginMM.role.model.role = role;
                BaseApp.config = config;
            }
        }
    }
}
