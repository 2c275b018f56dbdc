/*
 * Keeps the client's state for chapter-based limited tasks from server replies. OnAppInit
 * registers handlers for the list reply and the reward reply. SendReq asks for the list, and
 * SendRecv stores the chapters, picks a current chapter and then raises OnTaskUpdate.
 * SendGetReward sends a claim, and RecvGetReward shows a tip and raises OnTaskReward.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class LimitTaskModel : Model {

    public LimitTaskControl control;
    public List<PackTaskLimit.TaskLimit> chapterList; //章节进度，每个章节的进度

    public PackTaskLimit.TaskLimit targetInfo; //当前任务章节

    /// <summary>
    /// SendRecv sets this to an index into chapterList, or to -1 when no chapter matches.
    /// </summary>
    public int m_target_index; //当前章节起始任务号

    private Action dll;
    public event Action OnTaskUpdate {
        add { dll = (Action)Delegate.Combine(dll, value); }
        remove { dll = (Action)Delegate.Remove(dll, value); }
    }
    private Action dlm;
    public event Action OnTaskReward {
        add { dlm = (Action)Delegate.Combine(dlm, value); }
        remove { dlm = (Action)Delegate.Remove(dlm, value); }
    }

    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_TASK_LIMIT_GET, SendRecv, typeof(PackTaskLimit.M2C_TASK_LIMIT_GET));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_TASK_LIMIT_AWARD, RecvGetReward, typeof(PackTaskLimit.M2C_TASK_LIMIT_AWARD));
    }

    public override void OnRestart()
    {
        // Resets to the same empty state that SendRecv starts from before its search.
        chapterList = null;
        m_target_index = -1;
        targetInfo = null;
    }

	public void SendReq()
	{
        PackTaskLimit.C2M_TASK_LIMIT_GET pack = new PackTaskLimit.C2M_TASK_LIMIT_GET();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_TASK_LIMIT_GET, pack);
	}

	private void SendRecv(object obj)
	{
        PackTaskLimit.M2C_TASK_LIMIT_GET pack = obj as PackTaskLimit.M2C_TASK_LIMIT_GET;

        if (pack.arr_task != null) {
			chapterList = pack.arr_task;
        } else {
            chapterList = null;
        }

        // Cleared before searching, so a null, empty or unmatched list leaves targetInfo null and
        // the index at -1.
        targetInfo = null;
        m_target_index = -1;

		if (chapterList != null && chapterList.Count > 0)
        { 
			// 当前可以领取奖励的章节
			for (int c = 0; c < chapterList.Count; ++c)
            {
				// First pass: the earliest chapter whose own status is 1, or that has any target
				// with status 1, wins. For example, chapters [status 0 with one target at 1,
				// status 1] give index 0.
				if (chapterList[c].status == 1)
				{
					m_target_index = c;
					break;
				}

				if (-1 == m_target_index)
				{
					for (int t = 0; t < chapterList[c].arr_target.Count; ++t)
                    {
						if (chapterList[c].arr_target[t].status == 1)
						{
							m_target_index = c;
							break;
						}
					}
				}

				if (m_target_index > -1)
					break;
			}

			// 当前进行中的章节
			if (-1 == m_target_index)
			{
				// Second pass runs only when the first pass found nothing, and uses the same rule
				// with status 0.
				for (int c = 0; c < chapterList.Count; ++c)
				{
					if (chapterList[c].status == 0)
					{
						m_target_index = c;
						break;
					}

					if (-1 == m_target_index)
					{
						for (int t = 0; t < chapterList[c].arr_target.Count; ++t)
                        {
							if (chapterList[c].arr_target[t].status == 0)
                            {
								m_target_index = c;
								break;
							}
						}
					}

					if (m_target_index > -1)
						break;
				}
			}

			if (m_target_index > -1)
			{
				targetInfo = chapterList[m_target_index];
			}
		}

        // Listeners are raised even when no chapter was chosen or the list is null.
        if (dll != null) {
            dll();
        }
	}

    public void SendGetReward(int chapterid,int taskid)
    {
        PackTaskLimit.C2M_TASK_LIMIT_AWARD pack = new PackTaskLimit.C2M_TASK_LIMIT_AWARD();
        // The chapter id goes into task_id and the task id into target_id.
        pack.task_id = chapterid;
        pack.target_id = taskid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_TASK_LIMIT_AWARD, pack);
    }

	private void RecvGetReward(object obj)
    {
        PackTaskLimit.M2C_TASK_LIMIT_AWARD pack = obj as PackTaskLimit.M2C_TASK_LIMIT_AWARD;
        // The success tip is shown without reading any field of the reply.
        BaseMM.notice.ShowTip(Lang.GetString("LimitTask_GetReward_Succ"), false, false);
        if (dlm != null) {
            dlm();
        }
    }
}
