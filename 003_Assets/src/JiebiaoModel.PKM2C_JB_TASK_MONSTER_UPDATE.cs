/*
 * Puts an update packet's monster list into the current task, raises EventGodPosUpdate, and raises
 * EventJiebiaoInfoUpdate too when the count changed or a list was null.
 */
using UnityEngine;
using PackJb;

internal partial class JiebiaoModel : Model
{
    public event System.Action EventGodPosUpdate;

    private void ON_PKM2C_JB_TASK_GODDESS_UPDATE(object obj)
    {
        PackJb.PKM2C_JB_TASK_MONSTER_UPDATE data = (PackJb.PKM2C_JB_TASK_MONSTER_UPDATE)obj;

        // 没任务什么都不做
        if (_task_info == null)
        {
            return;
        }

        bool same = false;
        if (_task_info.monsters != null && data.monsters != null)
        {
            // Example: 3 monsters before and 2 after gives same false, so the info event fires
            // too.
            same = _task_info.monsters.Count == data.monsters.Count;
        }

        _task_info.monsters = data.monsters;

        if (EventGodPosUpdate != null)
        {
            EventGodPosUpdate();
        }

        if (same == false)
        {
            if (EventJiebiaoInfoUpdate != null)
            {
                EventJiebiaoInfoUpdate();
            }
        }

    }
}
