/*
 * Builds what the NPC talk view shows and handles auto-play task steps. NPC dialog, talk buttons
 * and click actions each come from walking the NPC's npc_sort_ids and switching on the NpcFunction
 * value of each entry. _DoTask sets up the current task and then runs a sub-coroutine chosen by
 * the task status; the sub-coroutines read the stored _cur_task. Small handlers clear the shared
 * moving, playing and talk-count state when those actions end.
 */
using entity;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using UnityEngine;

partial class AutoPlayControl : Control
{

    /// <summary>
    /// One entry of NPC talk: its TalkType, the text, and the NPC base id it belongs to.
    /// </summary>
    class TalkInfo
    {
        public TalkType type;
        public string content;
        public int npc_base_id; // 说这句话的 NPC (命令里要移除的那个)
    }

    /// <summary>
    /// Starts from the NPC's intro text. Each KeFuShiJi entry replaces it with the dialog from the
    /// global charm plugin, so the last such entry wins. If npc_sort_ids is null, the intro is
    /// returned unchanged.
    /// </summary>
    string GetNpcDialog(NpcBase npc_base)
    {
        string dialog = npc_base.intro;
        int[] ids = npc_base.npc_sort_ids;
        if (ids != null)
        {
            for (int i = 0; i < ids.Length; i++)
            {
                int id = ids[i];
                switch (id)
                {
                    case (int)NpcFunction.KeFuShiJi:
                        bool has_service = false;
                        // The service flag is not used here; only the dialog text matters.
                        PluginMM.global_charm.GetNpcDialigInfo(npc_base, out dialog, out has_service);
                        break;
                }

            }
        }
        return dialog;
    }

    /// <summary>
    /// Buttons appear in the order of npc_sort_ids, and each known function adds its own buttons.
    /// For example, ids [Marry, GemInset] give three marriage buttons and then one gem button.
    /// Unknown ids add nothing, and a null id array gives an empty list.
    /// </summary>
    List<KeyValuePair<string, Action>> GetTalkBtnCallBacks(NpcBase npc_base)
    {
        List<KeyValuePair<string, Action>> btn_list = new List<KeyValuePair<string, Action>>();
        int[] ids = npc_base.npc_sort_ids;
        if (ids != null)
        {
            for (int i = 0; i < ids.Length; i++)
            {
                int id = ids[i];
                switch (id)
                {
                    case (int)NpcFunction.KeFuShiJi:
                        string dialog = "";
                        bool has_service = false;
                        PluginMM.global_charm.GetNpcDialigInfo(npc_base, out dialog, out has_service);
                        // The service button is added only when the charm plugin reports a service
                        // for this NPC.
                        if (has_service)
                            btn_list.Add(new KeyValuePair<string, Action>(Lang.GetString("global_charm_service_title"), () =>
                            {
                                PluginMM.global_charm.ShowMainPanel();
                            }));
                        break;

                    case (int)NpcFunction.Marry:
                        btn_list.Add(new KeyValuePair<string, Action>(Lang.GetString("lovers_btn_know_marry"), () =>
                        {
                            PluginMM.lovers.ShowKnowMarryDialog();
                        }));
                        btn_list.Add(new KeyValuePair<string, Action>(Lang.GetString("lovers_btn_get_marry_gift"), () =>
                        {
                            PluginMM.lovers.OnNpcTalkFetchMarryGift();
                        }));
                        btn_list.Add(new KeyValuePair<string, Action>(Lang.GetString("lovers_btn_apply_marry"), () =>
                        {
                            PluginMM.lovers.OnNpcTalkApplyMarry();
                        }));
                        break;

                    case (int)NpcFunction.Divorce:
                        btn_list.Add(new KeyValuePair<string, Action>(Lang.GetString("lovers_btn_divorce_intro"), () =>
                        {
                            PluginMM.lovers.ShowKnowDivorceDialog();
                        }));
                        btn_list.Add(new KeyValuePair<string, Action>(Lang.GetString("lovers_btn_apply_divorce"), () =>
                        {
                            PluginMM.lovers.OnNpcTalkApplyDivorce();
                        }));
                        break;

                    case (int)NpcFunction.GemInset:
                        btn_list.Add(new KeyValuePair<string, Action>(Lang.GetString("npc_talk_button_gem_open"), () =>
                        {
                            PluginMM.packageControl.ShowPackagePanel(2);
                        }));
                        break;

                    case (int)NpcFunction.Role:
                        btn_list.Add(new KeyValuePair<string, Action>(Lang.GetString("npc_talk_button_chg_role_apperance"), () =>
                        {
                            PluginMM.role_appear.ShowDesignPanel(false);
                        }));
                        break;

                    case (int)NpcFunction.HairStyle:
                        // Uses the same label as Role; the two differ only in the flag passed to
                        // ShowDesignPanel.
                        btn_list.Add(new KeyValuePair<string, Action>(Lang.GetString("npc_talk_button_chg_role_apperance"), () =>
                        {
                            PluginMM.role_appear.ShowDesignPanel(true);
                        }));
                        break;
                }

            }
        }
        return btn_list;
    }

    /// <summary>
    /// Returns the action for a plain click on the NPC. A Marry entry sets it to a marriage-gift
    /// fetch, and a Divorce entry leaves the current value as it is. It returns null when no Marry
    /// id is present.
    /// </summary>
    Action GetTalkClickedCallBack(NpcBase npc_base)
    {
        Action cur_list = null;
        int[] ids = npc_base.npc_sort_ids;
        if (ids != null)
        {
            for (int i = 0; i < ids.Length; i++)
            {
                int id = ids[i];
                switch (id)
                {
                    case (int)NpcFunction.Marry:
                        cur_list = new Action(() => { PluginMM.lovers.model.SendFetchMarryGift(); });
                        break;

                    case (int)NpcFunction.Divorce:
                        break;
                }
            }
        }
        return cur_list;
    }

    public void StartTouchTransfer(ObjBehaviour target, bool is_click_obj)
    {
    }

    void OnCancel()
    {
        // Cancel and stop-moving both just clear the scene-moving flag.
        _is_moving_scene = false;
    }

    void OnStopMoving()
    {
        _is_moving_scene = false;
    }

    void OnStopPlayingCommand()
    {
        _is_playing_command = false;
    }

    /// <summary>
    /// Static, so it touches only the task plugin's talk panel and no instance state.
    /// </summary>
    static void _hideTalk()
    {
        NpcTalkPanel panel = PluginMM.task.GetNpcTalkPanel();
        panel.PlayHide();
    }

    void OnTalkEnd()
    {
        this.Trace("顿悟拼图使用顿悟道具，打开道具展示界面说话啦");
        // Each finished talk lowers the pending talk count by one.
        _talk_count--;
    }

    IEnumerator _DoTask(CharacterTask ct)
    {
        this.Trace("提交任务： {0}", ct.task_id, ct.task_base.title, ct.status);
        // Before running a task, the horse check is made and any scene playback is stopped, so
        // that the task steps start from a still state.
        PluginMM.mainRole.CheckOnHorse(true);
        StopScenePlay();
        // Must be stored before the sub-coroutines run, because they read _cur_task rather than
        // taking a parameter.
        _cur_task = ct;
        Task.SetLeave(LeaveDoTask);
        switch (ct.status)
        {
            case (int)TaskStatus.TASK_STAT_CAN_NOT_DELIVER:
                yield return Task.Call(_DoTaskCanNotDeliver());
                break;

            case (int)TaskStatus.TASK_STAT_CAN_DELIVER:
                yield return Task.Call(_DoTaskCanDeliver());
                break;

            case (int)TaskStatus.TASK_STAT_CAN_ACCEPT:
                yield return Task.Call(_DoTaskCanAccept());
                break;

            case (int)TaskStatus.TASK_STAT_LEVEL_LIMIT:
                // Shows the item only when the role is below the task's minimum level. For
                // example, with minimum 30 and role level 25, has_request_level is false and
                // ShowItemGet runs; at level 30 nothing happens.
                bool has_request_level = ct.task_base.character_level_min <= PluginMM.role.model.role.level;
                if (!has_request_level)
                    PluginMM.packageControl.ShowItemGet(89000001);
                break;
        }
    }

    IEnumerator _DoTaskCanNotDeliver()
    {
        this.Trace("DoTaskCanNotDeliver");
        TaskBase task_base = _cur_task.task_base;

        // The move to the accept scene is yielded before the talk, so the talk with the accepting
        // NPC is requested after the move step.
        yield return Task.Call(_MoveToScene(task_base.accept_scene_id));
        yield return Task.Call(_TalkWithNpc(task_base.accept_npc_id, _cur_task, "", null));

        yield break;
    }
}
