/*
 * Shows the finished task count and the reward count from the model's TaskSimpleInfo in one label.
 * The label is redrawn on show and on each EventTaskSimpleInfo raised while shown.
 */
using UnityEngine;
using UnityEngine.UI;
using PackLoverTemple;
using entity;

/// <summary>
/// 情缘任务领取简易面板.
/// </summary>
public class LoveTaskSimplePanel : mygui2.MyPanel2 {
    private LoveTaskModel _model;

    protected override void OnInit() {
        _model = PluginMM.love_task.model;
    }

    protected override void OnShow() {
        _model.EventTaskSimpleInfo += UpdateUI;
        UpdateUI();
    }

    protected override void OnHide() {
        _model.EventTaskSimpleInfo -= UpdateUI;
    }

    void UpdateUI() {
        int day_num, finish_num;
        bool is_null = (_model.TaskSimpleInfo == null);
        // Missing info shows both numbers as zero rather than leaving the label unset.
        if (is_null) {
            finish_num = 0;
            day_num = 0;
        }
        else {
            finish_num = _model.TaskSimpleInfo.fin_task_num;
            // day_num takes reward_num, the second value passed to the localized text.
            day_num = _model.TaskSimpleInfo.reward_num;
        }
        SetText("lab_task_num", Lang.GetString("ui-love-task-num", finish_num, day_num));
    }
}
