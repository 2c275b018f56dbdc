/*
 * Runs the weekly task panel: showing it subscribes three model events and requests the week-task
 * data, and each score or award reply asks for that data again. The week-task reply reaches
 * UpdateUI, which draws the finished count, a score bar with reward markers and a sorted task list
 * whose rows UpdateTaskItems fills. OnClick reads the data attached to the tapped object and
 * either shows a tip or reward panel, sends a claim, or navigates through GotoTask. A coroutine
 * counts down to the week's end time, and UpdateRedDot sets the menu's red flag while any task has
 * status 1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UIList = UnityEngine.UI.List;

internal partial class TaskWeekLogic : mygui2.UILogic
{
    /// <summary>
    /// Stays null until OnInit assigns it, and every other method reads the model through it.
    /// </summary>
    private OpeActivityModel _model;

    protected override void OnInit()
    {
        _model = PluginMM.opeActivity.model;
    }
    protected override void OnTerm()
    {
    }
    /// <summary>
    /// Handlers are attached before the request goes out, so the reply's OnReceiveWeekTask reaches
    /// UpdateUI. Each OnShow adds the handlers again, so it needs a matching OnHide or UpdateUI
    /// runs once per extra subscription.
    /// </summary>
    protected override void OnShow()
    {
        OpeActivityModel model = _model;
        model.OnReceiveWeekTask += UpdateUI;
        model.OnReceiveTaskAward += HandleOnReceiveTaskAward;
        model.OnReceiveTaskScore += HandleOnReceiveTaskScore;
        model.SendC2M_TASK_WEEK_MAIN();
    }
    /// <summary>
    /// After a score reward is claimed, the main data is fetched again so the markers pick up the
    /// new awarded_score_arr.
    /// </summary>
    void HandleOnReceiveTaskScore()
    {
        OpeActivityModel model = _model;
        model.SendC2M_TASK_WEEK_MAIN();
    }
    /// <summary>
    /// After a task award is claimed, the main data is fetched again so the row's status and button
    /// change.
    /// </summary>
    void HandleOnReceiveTaskAward(int t1)
    {
        OpeActivityModel model = _model;
        model.SendC2M_TASK_WEEK_MAIN();
    }

    /// <summary>
    /// Removes exactly the three handlers OnShow added.
    /// </summary>
    protected override void OnHide()
    {
        OpeActivityModel model = _model;
        model.OnReceiveTaskAward -= HandleOnReceiveTaskAward;
        model.OnReceiveTaskScore -= HandleOnReceiveTaskScore;
        model.OnReceiveWeekTask -= UpdateUI;
    }

    /// <summary>
    /// Orders tasks by task_status ascending, then by the configured level_begin, then by task_id.
    /// For example, statuses 1 and 3 put the status 1 task first. When either config row is missing
    /// the pair compares equal, and List.Sort is not stable, so their order is not fixed.
    /// </summary>
    private static int compTaskWeek(object taskA, object taskB)
    {
        PackTaskWeek.TaskWeekInfo taskWeekInfo = (PackTaskWeek.TaskWeekInfo)taskA;
        PackTaskWeek.TaskWeekInfo taskWeekInfo2 = (PackTaskWeek.TaskWeekInfo)taskB;
        int result;
        if (taskWeekInfo.task_status != taskWeekInfo2.task_status)
        {
            int task_status = taskWeekInfo.task_status;
            result = task_status.CompareTo(taskWeekInfo2.task_status);
        }
        else
        {
            // Each comparison does two linear searches over the config list.
            entity.TaskWeekBase taskWeekBase = DB.TaskWeekBaseList.Find((entity.TaskWeekBase x) => x.id == taskWeekInfo.task_id);
            entity.TaskWeekBase taskWeekBase2 = DB.TaskWeekBaseList.Find((entity.TaskWeekBase x) => x.id == taskWeekInfo2.task_id);
            if (taskWeekBase == null || taskWeekBase2 == null)
            {
                result = 0;
            }
            else if (taskWeekBase.level_begin != taskWeekBase2.level_begin)
            {
                result = taskWeekBase.level_begin.CompareTo(taskWeekBase2.level_begin);
            }
            else
            {
                result = taskWeekInfo.task_id.CompareTo(taskWeekInfo2.task_id);
            }
        }
        return result;
    }

    private void UpdateUI()
    {
        // Nothing is drawn until the week-task reply has filled _task_main.
        bool flag0 = _model._task_main != null;
        if (!flag0)
        {
            return;
        }
        // The countdown starts only when it is not already running, so later refreshes keep the
        // end_time it was first given.
        bool running = base.IsTaskRuning(R.taskWeek.task_updateTime);
        if (!running)
        {
            base.StartTask(R.taskWeek.task_updateTime, _UpdateTime(_model._task_main.end_time));
        }
        mygui_ext.SetText(base.FindChild(R.taskWeek.finish_info, false, true), Lang.GetString(R.taskWeek.format_kuaisu, new object[]
        {
            _model._task_main.finish_num,
            _model._task_main.task_num
        }));
        GameObject scoreRoot = base.FindChild(R.taskWeek.score_root, false, true);
        // Reward markers are the conditions with sort_id 1, sorted by cond, so the last one holds
        // the largest threshold and becomes the bar's full scale. An empty list makes
        // list[list.Count - 1] throw.
        List<entity.RewardCond> list = DB.RewardCondList.FindAll((entity.RewardCond x) => x.sort_id == 1);
        list.Sort((entity.RewardCond x, entity.RewardCond y) => x.cond.CompareTo(y.cond));
        int num = list[list.Count - 1].cond;
        // Multiplying by 1f forces float division: my_score 150 with a top cond of 300 gives 0.5.
        float value = _model._task_main.my_score * 1f / num;
        mygui_ext.FindChild(scoreRoot, R.taskWeek.score, false, true).GetComponent<ClipSlider>().SetValues(0f, value);
        UIList scoreList = mygui_ext.FindChild(scoreRoot, R.taskWeek.score, false, true).GetComponent<UIList>();
        // Markers are rebuilt from scratch on every refresh, so none linger from the previous
        // data.
        scoreList.RemoveAllItems(false);
        Rect rect = mygui_ext.FindChild<RectTransform>(scoreRoot, R.taskWeek.score, false, true).rect;
        float width = rect.width;
        int i = 0;
        while (i < list.Count)
        {
            GameObject gameObject = scoreList.AddItem();
            // Renaming the item makes a tap on it arrive in OnClick with the bg_ing id.
            gameObject.name = R.taskWeek.bg_ing;
            // The RewardCond attached here is what OnClick reads back to build the reward panel.
            mygui_ext.SetData(gameObject, list[i]);
            mygui_ext.SetText(mygui_ext.FindChild(gameObject, R.taskWeek.cond_text, false, true), list[i].cond.ToString());
            Vector2 anchoredPosition = gameObject.GetComponent<RectTransform>().anchoredPosition;
            // Places the marker in proportion to its threshold: width 600, cond 100 and top cond
            // 300 give x = 200, and the top marker sits at the far edge.
            gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(width * list[i].cond / num, anchoredPosition.y);
            bool flag = false;
            // Reached and already claimed shows the orange sprite with no effect. Reached but
            // unclaimed shows haojiang with the claim effect. Not reached shows haojiang only.
            bool flag2 = _model._task_main.my_score >= list[i].cond;
            if (flag2)
            {
                int num2 = 0;
                while (num2 < _model._task_main.awarded_score_arr.Count)
                {
                    bool flag5 = _model._task_main.awarded_score_arr[num2] == list[i].cond;
                    if (flag5)
                    {
                        flag = true;
                        break;
                    }
                    num2++;
                }
                bool flag6 = flag;
                if (flag6)
                {
                    mygui_ext.SetSprite(mygui_ext.FindChild(gameObject, R.taskWeek.bg, false, true), R.taskWeek.orange);
                    base.ClearEffect(gameObject);
                }
                else
                {
                    mygui_ext.SetSprite(mygui_ext.FindChild(gameObject, R.taskWeek.bg, false, true), R.taskWeek.haojiang);
                    base.PlayEffect(R.taskWeek.ui_kuaisurenwu_lingqu, gameObject, Vector2.zero, 1800f, -5);
                }
            }
            else
            {
                mygui_ext.SetSprite(mygui_ext.FindChild(gameObject, R.taskWeek.bg, false, true), R.taskWeek.haojiang);
            }
            i++;
        }
        // Sorts the model's own list in place, so the displayed order is also the order the model
        // keeps.
        List<PackTaskWeek.TaskWeekInfo> tasks = _model._task_main.tasks;
        tasks.Sort(new Comparison<PackTaskWeek.TaskWeekInfo>(compTaskWeek));
        GameObject parent = base.FindChild(R.taskWeek.view_list, false, true);
        UIList component = parent.GetComponent<UIList>();
        // UpdateTaskItems is invoked for each task to fill its row.
        component.UpdateItems<PackTaskWeek.TaskWeekInfo>(_model._task_main.tasks, new Action<GameObject, PackTaskWeek.TaskWeekInfo>(UpdateTaskItems), 0);
        // The red dot is recomputed from the same freshly received task list.
        UpdateRedDot();
    }

    /// <summary>
    /// Fills one task row from its config entry. The lookup result is used without a null check, so
    /// a task_id missing from the config throws here.
    /// </summary>
    void UpdateTaskItems(GameObject item, PackTaskWeek.TaskWeekInfo data)
    {
        entity.TaskWeekBase taskBaseInfo = DB.TaskWeekBaseList.Find((entity.TaskWeekBase x) => x.id == data.task_id);
        mygui_ext.SetText(mygui_ext.FindChild(item, R.taskWeek.taskname, false, true), taskBaseInfo.title);
        mygui_ext.SetText(mygui_ext.FindChild(item, R.taskWeek.info, false, true), string.Concat(new object[]
        {
            data.cond_cnt,
            "/",
            taskBaseInfo.cond
        }));
        ClipSlider component = mygui_ext.FindChild(item, R.taskWeek.slider, false, true).GetComponent<ClipSlider>();
        // Progress is cond_cnt over the config's target: 3 of 5 gives 0.6.
        component.SetValues(0f, 1f * data.cond_cnt / taskBaseInfo.cond);
        UIList slider = mygui_ext.FindChild<UIList>(item, R.taskWeek.slider_list, false, true);
        slider.RemoveAllItems(false);
        for (int i = 0; i < taskBaseInfo.equips.Count; i++)
        {
            GameObject gameObject6 = slider.AddItem();
            // Each equips entry is an ArrayList of [equip id, count]. Parsing through ToString
            // accepts either numeric or string values.
            ArrayList arrayList = taskBaseInfo.equips[i] as ArrayList;
            int equip_id = int.Parse(arrayList[0].ToString());
            int num = int.Parse(arrayList[1].ToString());
            entity.EquipBase equipBase = DB.EquipBaseMap[equip_id];
            mygui_ext.SetData(gameObject6, equipBase);
            equip_ext.SetEquipBoxNoTips(mygui_ext.FindChild(gameObject6, R.buttonwithtext.box, false, true), equip_id, num, 0, 2, true);
        }
        GameObject gameObject2 = mygui_ext.FindChild(item, R.taskWeek.btn, false, true);
        GameObject gameObject3 = mygui_ext.FindChild(gameObject2, R.taskWeek.gotoText, false, true);
        GameObject gameObject4 = mygui_ext.FindChild(gameObject2, R.taskWeek.receiveText, false, true);
        GameObject gameObject5 = mygui_ext.FindChild(gameObject2, R.taskWeek.info, false, true);
        // Status 1 shows the receive button and status 2 shows the goto button, which appears only
        // when func_id is positive. Any other status shows the info text. The task data is
        // attached to the visible button so OnClick can find it.
        bool flag6 = data.task_status == 1;
        if (flag6)
        {
            gameObject5.SetActive(false);
            gameObject3.SetActive(false);
            gameObject4.SetActive(true);
            mygui_ext.SetData(gameObject4, data);
            base.PlayEffect(R.taskWeek.ui_iconjianbian1, gameObject4, Vector2.zero, 0f, -5);
        }
        else
        {
            bool flag8 = data.task_status == 2;
            if (flag8)
            {
                gameObject5.SetActive(false);
                gameObject4.SetActive(false);
                bool flag7 = taskBaseInfo.func_id <= 0;
                if (flag7)
                {
                    gameObject3.SetActive(false);
                }
                else
                {
                    gameObject3.SetActive(true);
                    mygui_ext.SetData(gameObject3, data);
                }
            }
            else
            {
                gameObject5.SetActive(true);
                gameObject3.SetActive(false);
                gameObject4.SetActive(false);
            }
        }
    }

    protected override void OnClick(string id)
    {
        // Equipment boxes are matched by prefix and handled before the exact id checks.
        bool flag0 = id.StartsWith(R.taskWeek.equipItem);
        if (flag0)
        {
            entity.EquipBase equipBase = mygui_ext.GetData(_cur_sender) as entity.EquipBase;
            PluginMM.packageControl.showItemTip(equipBase);
            return;
        }
        string a = id;
        bool flag = a == null;
        if (!flag)
        {
            bool flag2 = a == R.taskWeek.bg_ing;
            if (flag2)
            {
                // Recovers the RewardCond attached to the marker in UpdateUI.
                entity.RewardCond data2 = mygui_ext.FindData<entity.RewardCond>(_cur_sender);
                List<entity.EquipItem> list = new List<entity.EquipItem>();
                for (int i = 0; i < data2.equips.Count; i++)
                {
                    ArrayList arrayList = data2.equips[i] as ArrayList;
                    int equip_id = int.Parse(arrayList[0].ToString());
                    int num = int.Parse(arrayList[1].ToString());
                    entity.EquipItem equipItem = new entity.EquipItem();
                    equipItem.equip_id = equip_id;
                    equipItem.stack_num = num;
                    list.Add(equipItem);
                }
                string @string = Lang.GetString(R.taskWeek.reward_title);
                string subTitle = "";
                string text = "";
                subTitle = Lang.GetString(R.taskWeek.reward_cond_format, new object[]
                {
                    data2.cond
                });
                Debug.Log(string.Concat(new object[]
                {
                    R.taskWeek.log_cond,
                    data2.cond,
                    R.taskWeek.log_score,
                    _model._task_main.my_score
                }));
                bool flag5 = false;
                // The reward panel's claim option (flag5) is enabled only when the threshold is
                // reached and not yet claimed. List<int>.Find returns 0 when nothing matches, so a
                // positive cond found in awarded_score_arr counts as claimed.
                bool flag6 = data2.cond <= _model._task_main.my_score;
                if (flag6)
                {
                    int awarded = _model._task_main.awarded_score_arr.Find((int x) => x == data2.cond);
                    if (awarded <= 0)
                    {
                        flag5 = true;
                        text = Lang.GetString(R.common.rewardTips);
                    }
                    else
                    {
                        text = Lang.GetString(R.taskWeek.reward_received);
                    }
                }
                else
                {
                    text = Lang.GetString(R.common.rewardTips);
                }
                // The callback sends the score claim, and its reply triggers
                // HandleOnReceiveTaskScore, which refreshes the panel.
                CommonRewardPanel.ShowRewardPanel(@string, list, subTitle, text, flag5, delegate
                {
                    _model.SendC2M_TASK_WEEK_TASK_SCORE(data2.cond);
                }, true);
            }
            else
            {
                bool flag3 = a == R.taskWeek.receiveText;
                if (flag3)
                {
                    PackTaskWeek.TaskWeekInfo data = mygui_ext.FindData<PackTaskWeek.TaskWeekInfo>(_cur_sender);
                    // Sends the claim for this task, and the award reply refreshes the panel
                    // through HandleOnReceiveTaskAward.
                    _model.SendC2M_TASK_WEEK_TASK_AWARD(data.task_id);
                }
                else
                {
                    bool flag7 = a == R.taskWeek.gotoText;
                    if (flag7)
                    {
                        PackTaskWeek.TaskWeekInfo data3 = mygui_ext.FindData<PackTaskWeek.TaskWeekInfo>(_cur_sender);
                        entity.TaskWeekBase taskWeekBase = DB.TaskWeekBaseList.Find((entity.TaskWeekBase x) => x.id == data3.task_id);
                        // m_fulipanel is hidden before navigating, so the destination opens
                        // without it on top.
                        PluginMM.opeActivity.m_fulipanel.Hide();
                        GotoTask(taskWeekBase.sort_id);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Maps a task's config sort_id to the screen or activity that progresses it. Ids not listed,
    /// such as 12 or anything below 3, do nothing.
    /// </summary>
    private void GotoTask(int sort_id)
    {
        switch (sort_id)
        {
            case 3:
                PluginMM.activityMainCtrl.ShowMainPanel(R.activity.panelid_gonggao, "");
                break;
            case 4:
                PluginMM.wanfa.EnterDailyWanfa(DailyActiveDef.BaowuQiangduoType);
                break;
            case 5:
                PluginMM.wanfa.EnterDailyWanfa(DailyActiveDef.ArenaType);
                break;
            case 6:
                PluginMM.tollgate_ui_main.CheckAndShowTollgate();
                break;
            case 7:
                PluginMM.wanfa.ShowBossPanel(0);
                break;
            case 8:
                PluginMM.pet.ShowMainPanel(R.pet.panel_chukong, "");
                break;
            case 9:
                PluginMM.wanfa.EnterDailyWanfa(DailyActiveDef.G2v2Type);
                break;
            case 10:
                PluginMM.wanfa.EnterDailyWanfa(DailyActiveDef.DragonMoney);
                break;
            case 11:
                PluginMM.wanfa.EnterDailyWanfa(DailyActiveDef.GangDragon);
                break;
            case 13:
                PluginMM.wanfa.EnterDailyWanfa(DailyActiveDef.GangWar);
                break;
            case 14:
                PluginMM.wanfa.ShowWanfa(6);
                break;
            case 15:
                PluginMM.voucher.ShowCharge();
                break;
            case 16:
                PluginMM.wanfa.ShowWanfa(10);
                break;
            case 17:
                PluginMM.wanfa.ShowWanfa(116);
                break;
            case 18:
                PluginMM.wanfa.ShowWanfa(114);
                break;
            case 19:
                PluginMM.wanfa.ShowWanfa(2);
                break;
            case 20:
                PluginMM.wanfa.EnterDailyWanfa(DailyActiveDef.MineralWar);
                break;
            case 21:
                PluginMM.friend.ShowPanel(R.friends.panel_friends);
                break;
            case 22:
                PluginMM.gang.EnterGangView(R.gang.panel_zhaocaijinbao, 0);
                break;
        }
    }

    /// <summary>
    /// Recomputes the remaining seconds from server time on each pass: end 1000 and now 940 shows
    /// 60. The loop exits once the time reaches zero, leaving the last text in place.
    /// </summary>
    private IEnumerator _UpdateTime(int end_time)
    {
        GameObject time = base.FindChild(R.taskWeek.time_text, false, true);
        bool running = true;
        while (running)
        {
            int remainTime = end_time - TimeUtils.GetServerTimeSec();
            if (remainTime <= 0)
            {
                break;
            }
            mygui_ext.SetText(time, TimeUtils.Format_Time_By_Seconds(remainTime, true));
            // Yields 500 between updates, which sets the refresh interval.
            yield return 500;
        }
        yield break;
    }
    /// <summary>
    /// Reads the menu entry from PluginMM.opeActivity.model and returns when the week-task menu has
    /// none. It also reads _model._task_main.tasks, so it needs the week-task data to have arrived.
    /// </summary>
    public void UpdateRedDot()
    {
        OpeActivityMenu opeInfo_bypaneltype = PluginMM.opeActivity.model.GetOpeInfo_bypaneltype(OpeActivityPanelType.TASK_WEEK);
        bool flag = false;
        bool flag2 = opeInfo_bypaneltype != null;
        if (!flag2)
        {
            return;
        }
        int i = 0;
        // Any single task with status 1 is enough to raise the flag, so the scan stops at the
        // first match.
        while (i < _model._task_main.tasks.Count)
        {
            bool flag3 = _model._task_main.tasks[i].task_status == 1;
            if (flag3)
            {
                flag = true;
                break;
            }
            i++;
        }
        bool flag4 = !flag;
        if (flag4)
        {
            // Both branches store the flag on the menu entry and push it to the panel's left-side
            // flags, so clearing and setting take the same path.
            opeInfo_bypaneltype.is_has_redflag = false;
            OpeActivityPanel.AddLeftFlags(opeInfo_bypaneltype.id, opeInfo_bypaneltype.is_has_redflag);
        }
        else
        {
            opeInfo_bypaneltype.is_has_redflag = true;
            OpeActivityPanel.AddLeftFlags(opeInfo_bypaneltype.id, opeInfo_bypaneltype.is_has_redflag);
        }
    }
}
