using System.Collections;

namespace scenario
{
    internal partial class TriggerRunner
    {
        // CameraPos 命令: 摄像机移到物体处 (见 _do_action_camera_clone)
        class CameraPosIterator : RunnerIterator
        {
            public TriggerBase act;

            public CameraPosIterator(int state)
            {
            }

            protected override IEnumerator Body()
            {
                return _trunner._do_action_camera_clone(act);
            }
        }
    }
}
