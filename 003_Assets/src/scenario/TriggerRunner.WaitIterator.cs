using System.Collections;

namespace scenario
{
    internal partial class TriggerRunner
    {
        // Wait 命令: 等到帧时间走完 (见 do_action_task_wait)
        class WaitIterator : RunnerIterator
        {
            public TriggerBase act;

            public WaitIterator(int state)
            {
            }

            protected override IEnumerator Body()
            {
                return _trunner.do_action_task_wait(act);
            }
        }
    }
}
