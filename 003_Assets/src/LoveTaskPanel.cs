/*
 * Shows the tasks held in the shared LoveTaskModel as list rows and lets the player give one up.
 * OnShow subscribes UpdateUI to the model's EventTaskUpdate and draws at once, and OnHide removes
 * that handler. UpdateUI builds the row list, OnInitTaskItem fills each row and stores its task on
 * it, and OnClick reads that task back.
 */
using UnityEngine;
using System.Collections.Generic;
using entity;
using PackLoverTemple;

public class LoveTaskPanel : mygui2.MyPanel2 {
    private UnityEngine.UI.List _task_list;
    private LoveTaskModel _model;

    protected override void OnInit() {
        _model = PluginMM.love_task.model;
        _task_list = FindChild<UnityEngine.UI.List>("list_task");
    }

    protected override void OnShow() {
        // Subscribing here and unsubscribing in OnHide keeps handlers from piling up across show
        // and hide cycles.
        _model.EventTaskUpdate += UpdateUI;
        UpdateUI();
    }

    protected override void OnHide() {
        _model.EventTaskUpdate -= UpdateUI;
    }

    void UpdateUI() {
        bool is_null = _model.TaskList == null || _model.TaskList.Count <= 0;
        List<ch_task> task_list;
        if (!is_null) {
            task_list = new List<ch_task>();
            foreach (ch_task task in _model.TaskList) {
                task_list.Add(task);
            }
            // A single task is padded with a null entry, so two rows show: the task and a
            // placeholder.
            if (task_list.Count == 1)
                task_list.Add(null);
        }
        else {
            // With no tasks, one null entry is drawn by OnInitTaskItem as the placeholder text.
            task_list = new List<ch_task>();
            task_list.Add(null);
        }

        _task_list.UpdateItems(task_list, OnInitTaskItem);
    }

    void OnInitTaskItem(GameObject item, ch_task task) {
        var name = mygui_ext.FindChild(item, "lab_name");
        mygui_ext.SetData(item, task);

        bool is_null = (task == null);

        // Placeholder rows show a localized text in white and skip the task_base_id lookup.
        if (is_null) {
            mygui_ext.SetTextAndColor(name, Lang.GetString("ui-love-task-txt-1"), Color.white);
            return;
        }

        LoverTempleTaskBase entity = DB.LoverTempleTaskBaseMap[task.task_base_id];

        switch (entity.dst_sort_id) {
            case 3:
            case 4:
                mygui_ext.SetTextAndColor(name, entity.dst_intro, EntityUtils.GetColorByQuality(entity.quality));
                break;
            case 1:
                if (task.monster == null)
                    Log.LogError("情缘任务的怪物列表为空");
                // Each monster adds a line formatted from dst_intro with its nick, finished and
                // needed counts; two monsters give header, separator, line one, separator, line
                // two.
                string descript = Lang.GetString("ui-love-task-monster-find") + Mathf.MsgOffsetV;
                monster_scedule ms;
                for (int i = 0; i < task.monster.Count; i++) {
                    // is_null is reused to mean the current entry is the last, so no separator
                    // trails it.
                    is_null = (i == task.monster.Count - 1);

                    ms = task.monster[i];
                    string monster_nick = DB.MonsterBaseMap[ms.monster_id].nick;
                    descript += string.Format(entity.dst_intro, monster_nick,
                                              ms.fin_cnt, ms.need_cnt);
                    if (!is_null)
                        descript += Mathf.MsgOffsetV;
                }

                mygui_ext.SetTextAndColor(name, descript, EntityUtils.GetColorByQuality(entity.quality));
                break;
            case 2:
                string target;
                descript = Lang.GetString("ui-love-task-target") + Mathf.MsgOffsetV;
                caiji_scedule cs;
                for (int i = 0; i < task.caiji.Count; i++) {
                    cs = task.caiji[i];
                    // Gather ids missing from GatherBaseMap show as ??? rather than being looked
                    // up.
                    target = "???";
                    if (DB.GatherBaseMap.HasKey(cs.caiji_id))
                        target = DB.GatherBaseMap[cs.caiji_id].nick;
                    descript += string.Format(entity.dst_intro,
                                              target, cs.fin_cnt, cs.need_cnt);

                    is_null = (i == task.caiji.Count - 1);
                    if (!is_null)
                        descript += Mathf.MsgOffsetV;
                }

                mygui_ext.SetTextAndColor(name, descript, EntityUtils.GetColorByQuality(entity.quality));
                break;
            default:
                mygui_ext.SetTextAndColor(name, string.Format("未识别的任务类型: {0}", entity.dst_sort_id), Color.white);
                break;
        }
    }

    protected override void OnClick(string id) {
        // Placeholder rows carry null data, so clicks on them do nothing.
        ch_task task_info = mygui_ext.GetData(_cur_sender.gameObject) as ch_task;
        if (task_info == null)
            return;

        // The task is given up only after the player confirms; the lambda captures the clicked
        // row's task.
        CommonMessagePanel.ShowYesNo(
            "", Lang.GetString("ui-love-task-study-hint"), () => { _model.GiveupTask(task_info.task_id); });
    }
}
