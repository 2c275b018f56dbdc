/*
 * Handles task-finish packets: stores the packet for ResultData, clears the main role's hate list,
 * then raises EventTaskFinish.
 */
using System;
using PackJb;

internal partial class JiebiaoModel : Model
{
    public event Action EventTaskFinish;

    private PackJb.PKM2C_JB_TASK_FINISH _result_data;
    public PackJb.PKM2C_JB_TASK_FINISH ResultData
    {
        get { return _result_data; }
        set { _result_data = value; }
    }

    // 解镖任务结束
    private void ON_PKM2C_JB_TASK_FINISH(object obj)
    {
        PackJb.PKM2C_JB_TASK_FINISH data = (PackJb.PKM2C_JB_TASK_FINISH)obj;

        // Stored before the event fires so listeners can read ResultData.
        _result_data = data;

        PluginMM.mainRole.model.ClearHateList();

        if (EventTaskFinish != null)
        {
            EventTaskFinish();
        }
    }

}
