using System.Collections;

namespace scenario
{
    internal partial class TriggerRunner
    {
        // CameraLookAt 命令: 摄像机转向目标 (见 _do_action_camera_lookat)
        class CameraLookAtIterator : RunnerIterator
        {
            public TriggerBase act;

            public CameraLookAtIterator(int state)
            {
            }

            protected override IEnumerator Body()
            {
                return _trunner._do_action_camera_lookat(act);
            }
        }
    }
}
