/*
 * Turns task data into display strings for task panels, and picks a fixed pair of item ids by the
 * current role's prof. FormatTaskDstIntro fills the task's intro template from its progress
 * counts, then lets the task status override the result, while GetTaskStatusTxt gives the matching
 * bracketed green label. Every method is stateless and reads only its arguments or the PluginMM
 * role model.
 */
using System.Collections.Generic;
using entity;
using System.Runtime.CompilerServices;
using UnityEngine.UI;

public static class TaskUtils
{
		
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static string FormatTaskDstIntro(TaskBase task_base, CharacterTask task)
        {
            string intro = task_base.dst_intro;

            // Which arguments fill the template depends on dst_sort_id. For example, sort 5 with
            // dst_obj_title "Wolf", fin_cnt 3 and need_cnt 10 turns "{0} {1}/{2}" into "Wolf
            // 3/10". Other sorts, and sort 4 without special_dst_id 110, keep the raw template.
            switch (task_base.dst_sort_id)
            {
                case 4:
                    if (task_base.special_dst_id == 110)
                    {
                        intro = string.Format(intro, task.fin_cnt, task.need_cnt);
                    }
                    break;
                case 5:
                    intro = string.Format(intro, task_base.dst_obj_title, task.fin_cnt, task.need_cnt);
                    break;
                case 6:
                    intro = string.Format(intro, task_base.dst_obj_title, task.fin_cnt, task.need_cnt);
                    break;
            }

            // Status 2 or 12 replaces the intro built above entirely, so progress counts never
            // show in those states. Only the NPC nick differs between the two.
            switch (task.status)
            {
                case 2:
                    intro = Lang.GetString("TASK_DELIVER_DST_DESC", task_base.deliver_npc_nick);
                    break;
                case 12:
                    intro = Lang.GetString("TASK_DELIVER_DST_DESC", task_base.accept_npc_nick);
                    break;
            }

            return intro;
        }
		
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetTaskStatusTxt(CharacterTask task)
        {
            string task_status = "";
            switch (task.status)
            {
                case 12:
                    task_status = Lang.GetString("TASK_NO_ACPT");
                    break;
                case 1:
                    task_status = Lang.GetString("TASK_DOING");
                    break;
                case 2:
                    task_status = Lang.GetString("TASK_DELIVER");
                    break;
            }

            // Statuses other than 12, 1 and 2 leave an empty string, which skips the brackets and
            // colour and is returned as is.
            if (!string.IsNullOrEmpty(task_status))
            {
                task_status = HtmlUtils.SetColor("(" + task_status + ")", TextStyleId.Green);
            }

            return task_status;
        }
		
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static List<int> GetDressTaskZhbeiEquipId()
        {
            // Each call builds a new list. Prof values outside 1 to 3 get an empty list rather
            // than null.
            switch(PluginMM.role.model.role.prof)
            {
                case 1:
                    List<int> ids = new List<int>();
                    ids.Add(10011001);
                    ids.Add(10011008);
                    return ids;
                case 2:
                    List<int> ids2 = new List<int>();
                    ids2.Add(10012001);
                    ids2.Add(10012008);
                    return ids2;
                case 3:
                    List<int> ids3 = new List<int>();
                    ids3.Add(10013001);
                    ids3.Add(10013008);
                    return ids3;
                default:
                    return new List<int>();
            }
        }
		
}
