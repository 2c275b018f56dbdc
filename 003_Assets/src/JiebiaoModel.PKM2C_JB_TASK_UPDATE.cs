/*
 * Holds the current task record and applies partial task-update packets to it: type, status and
 * arrived ids are overwritten in place, then EventJiebiaoInfoUpdate fires. Updates arriving before
 * a task has been set are dropped.
 */
using System;
using PackJb;


internal partial class JiebiaoModel : Model
{

    public event Action EventJiebiaoInfoUpdate;

    // 解镖任务信息
    private PackJb.JBTask _task_info;
    public PackJb.JBTask TaskInfo
    {
        get { return _task_info; }
        set
        {
            _task_info = value;
            // Server time in whole seconds, from milliseconds divided by 1000.
            int now_time = (int)(TimeUtils.GetServerTimeMs() / 1000);
            int passed_seconds = (int)_task_info.start_time - now_time;
        }
    }


    public uint task_type
    {
        get
        {
            if (_task_info != null)
            {
                return _task_info.type;
            }
            else
            {
                // With no task set, 0 is returned as the type.
                return 0;
            }

        }
    }

    // 解镖任务信息更新
    private void ON_PKM2C_JB_TASK_UPDATE(object obj)
    {
        PackJb.PKM2C_JB_TASK_UPDATE data = (PackJb.PKM2C_JB_TASK_UPDATE)obj;

        if (_task_info == null)
        {
            return;
        }

        _task_info.type = data.type;
        _task_info.status = data.status;
        _task_info.arrived_ids = data.arrived_ids;

        if (EventJiebiaoInfoUpdate != null)
        {
            EventJiebiaoInfoUpdate();
        }

    }
}
