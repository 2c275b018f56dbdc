using System.Collections;

namespace scenario
{
    internal partial class TriggerRunner
    {
        // CameraPath 命令: 摄像机沿动画路径走 (见 _do_action_camera_string)
        class CameraPathIterator : RunnerIterator
        {
            public TriggerBase act;

            public CameraPathIterator(int state)
            {
            }

            protected override IEnumerator Body()
            {
                return _trunner._do_action_camera_string(act);
            }
        }
    }
}
