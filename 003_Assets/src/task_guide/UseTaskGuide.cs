/*
 * Points an arrow at the first item of the main UI task list when that item is active, accepts
 * input and the main role is idle. OnCheck records the reason for a failed condition through
 * SetCheckError; OnRun looks the item up again and waits for the arrow tip.
 */
using System.Collections;
using UnityEngine;

using entity;
using mainui;
using mygui2;

namespace task_guide
{
    /// <summary>
    /// 打开主界面任务指引页签动画
    /// </summary>
    class UseTaskGuide : GuideBase
    {
        protected override bool OnCheck()
        {
            TaskLogic task_logic = PluginMM.mainui.left_side_bar.task_logic;

            GameObject first_obj = task_logic.GetFirstItem();
            if (first_obj == null || first_obj.activeInHierarchy == false)
            {
                SetCheckError("UseTaskGuide OnCheck  FirstItem is null", first_obj);
                return false;
            }

            bool is_can_input = UIManager.IsCanInput(first_obj);
            if (is_can_input == false)
            {
                SetCheckError("UseTaskGuide OnCheck obj.IsCanInput = false obj={0}   ", first_obj);
                return false;
            }

            if (PluginMM.mainRole.IsIdle == false)
            {
                SetCheckError("UseTaskGuide OnCheck IsIdle={0} is_running={1}  ", main_obj.IsIdle, is_runing);
                return false;
            }

            return true;
        }

        protected override IEnumerator OnRun()
        {
            TaskLogic task_logic = PluginMM.mainui.left_side_bar.task_logic;
            GameObject first_obj = task_logic.GetFirstItem();
            yield return Task.Call(GuideHelper.ShowArrowTip(first_obj, null, ArrowType.Left, false, false));
            // The step is marked complete only at level 15 or above; below that the coroutine ends
            // without completing it.
            if (main_role.level >= 15)
                SetComplete_Self();
        }
    }
}
