using System.Collections;

namespace scenario
{
    internal partial class TriggerRunner
    {
        // CutScene 命令: 播放过场 (见 _do_action_play_scene)
        class CutSceneIterator : RunnerIterator
        {
            public TriggerBase act;

            public CutSceneIterator(int state)
            {
            }

            protected override IEnumerator Body()
            {
                return _trunner._do_action_play_scene(act);
            }
        }
    }
}
