/*
 * Runs an NPC conversation as a coroutine. The dialog text is parsed into talk entries, and each
 * entry is shown in turn on the shared NPC talk panel. Command entries hide the panel and run as
 * sub-coroutines. After the last entry it waits for a click, then either stores the next function
 * to run, invokes a click callback, completes the task talk via DoneTalk, or stops.
 */
using System;
using System.Collections;
using System.Collections.Generic;

internal partial class AutoPlayControl : Control
{

    /// <summary>
    /// Speaker kind of a talk entry. Command entries are executed instead of displayed, and a
    /// conversation whose final entry is not Npc or ASide gets an extra NPC line appended.
    /// </summary>
    public enum TalkType
    {
        ASide = 0,
        Npc = 1,
        Player = 2,
        Command = 3,
        
    }

    /// <summary>
    /// reward_list reaches the panel only with the last entry, and is_has_func_btn adds the NPC's
    /// button callbacks to that entry only.
    /// </summary>
    private IEnumerator _Talk(entity.NpcBase npc_base, string npc_dialog, TalkType def_type, entity.CharacterTask ctask, List<entity.EquipItem> reward_list, List<object> func_list, ObjData npc_data, bool is_has_func_btn)
    {
        Trace(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(238764), npc_base.nick, ctask, ctask != null ? ctask.task_id : 0, reward_list, func_list, npc_dialog);
        List<TalkInfo> talk_list = _Talk_ParseTalkInfo(npc_dialog, def_type);
        NpcTalkPanel panel = PluginMM.task.GetNpcTalkPanel();
        // The panel is shared, so a skip left over from an earlier talk must not fast-forward this
        // one.
        panel.is_clicked_skip = false;
        string progress_key = null;
        // Including the status keeps separate progress for the same task in different statuses.
        if (ctask != null)
            progress_key = string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(212674), ctask.task_id, ctask.status);
        _talk_count++;
        Task.SetLeave(new Action(OnTalkEnd));

        for (int index = 0; index < talk_list.Count; index++)
        {
            // Waits one frame before each entry.
            yield return null;

            TalkInfo info = talk_list[index];
            bool is_last = index == talk_list.Count - 1;
            panel.Clicked = null;
            Trace(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(238958), info.type, info.content, is_last, panel.is_clicked_skip);

            // Appends the last NPC line so the talk ends on an NPC line. For example, [Npc,
            // Command] becomes three entries, and the appended one is met later as the new last
            // entry.
            if (is_last && info.type != TalkType.Npc && info.type != TalkType.ASide)
            {
                talk_list.Add(_Talk_GetLastNpcDialog(talk_list));
                is_last = false;
            }

            if (info.type == TalkType.Command)
            {
                // Records the index just past this command under the task's progress key.
                if (progress_key != null)
                    _talk_progress[progress_key] = index + 1;
                panel.PlayHide();
                yield return Task.Call(_PlayCommand(info.content));
                // Clears skip so it does not carry past the command into the next entry.
                panel.is_clicked_skip = false;
                continue;
            }

            // While skipping, lines are not shown, and the wait below returns at once.
            if (!panel.is_clicked_skip)
            {
                if (is_last && is_has_func_btn)
                {
                    List<KeyValuePair<string, Action>> buttons = GetTalkBtnCallBacks(npc_base);
                    panel.Dialog(npc_base, info.content, info.type, ctask, func_list, is_last ? reward_list : null, buttons);
                }
                else
                {
                    panel.Dialog(npc_base, info.content, info.type, ctask, func_list, is_last ? reward_list : null, null);
                }
            }

            if (is_last)
            {
                // Without a task, a click is awaited only if func_list is given. A clicked
                // function, or the string fetched with 239120, sets _talk_next_func.
                if (ctask == null && npc_base.id != 10075)
                {
                    if (func_list != null)
                    {
                        while (panel.Clicked == null && panel.IsShow)
                            yield return null;

                        if (func_list.Contains(panel.Clicked))
                        {
                            _talk_next_func = panel.Clicked;
                            yield break;
                        }
                        if (panel.Clicked != null && panel.Clicked.Equals(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(239120)))
                        {
                            _talk_next_func = GetNextTaskTalk(func_list);
                            yield break;
                        }
                    }
                }
                else
                {
                    // Repeats until a break; clearing Clicked at the end of each pass makes other
                    // labels wait for a further click.
                    while (true)
                    {
                        while (panel.Clicked == null && !panel.is_clicked_skip && panel.IsShow)
                            yield return null;

                        // Closing the panel without skipping ends the conversation.
                        if (!panel.is_clicked_skip && !panel.IsShow)
                        {
                            Trace(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(239094));
                            yield break;
                        }

                        if (ctask == null)
                        {
                            if (npc_base.id == 10075)
                            {
                                // For NPC 10075, this click invokes the callback only on the marry
                                // gift dialog; otherwise it breaks to the ordinary wait below.
                                if (panel.Clicked != null && panel.Clicked.Equals(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(239120)) && panel.IsMarryGiftDialog())
                                {
                                    Action callback = GetTalkClickedCallBack(npc_base);
                                    if (callback != null)
                                        callback.Invoke();
                                    yield break;
                                }
                                break;
                            }
                        }
                        else
                        {
                            // With a task, this label or a skip completes the talk.
                            if ((panel.Clicked != null && panel.Clicked.Equals(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(239120))) || panel.is_clicked_skip)
                            {
                                Trace(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(239132));
                                PluginMM.task.DoneTalk(ctask);
                                yield break;
                            }
                            // Clicked is left set, so the wait below returns at once and the next
                            // check ends the coroutine.
                            if (panel.Clicked != null && panel.Clicked.Equals(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(239174)))
                                break;
                        }

                        panel.Clicked = null;
                        if (panel.is_clicked_skip)
                            break;
                    }
                }
            }

            while (panel.Clicked == null && !panel.is_clicked_skip && panel.IsShow)
                yield return null;

            // Ends the talk if the panel closed or the 239174 label was clicked.
            if (!panel.IsShow || (panel.Clicked != null && panel.Clicked.Equals(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(239174))))
            {
                Trace(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(239094));
                yield break;
            }
        }

        // Reached only when no entry ended the conversation early.
        Trace(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(239190));
    }
}
