/*
 * Keeps the client copy of the daily task feature and its damaoxian mode, filled from server
 * replies and passed to the UI through events. OnAppInit ties each server opcode to a Recv
 * handler. Each Send method builds a request, and its reply handler later updates TaskList, the
 * score, the claimed box list or maoxian_info. The sort_type from the info reply picks which
 * branch later handlers take: updateNotify for the ordinary list with its four score boxes, or
 * updateDaMaoXianNotify for the counter-driven mode. Both notify paths rewrite done_flag, the
 * bottom menu red dot and whether that menu entry is logically open.
 */
using System;
using System.Collections.Generic;
using System.Text;
using entity;

//日常任务模块
public class DailyTaskModel : Model  
{
    /// <summary>
    /// Raised after a non-2 info reply, after a box reward, and after a task update in mode 1.
    /// </summary>
    public event Action OnDailyTaskUpdate;  //当前界面数据刷新
    public event Action<int> OnGetTask;  //接取成功
    /// <summary>
    /// Gets the entry matched by reply id, or null, and its index in TaskList, which is 0 when
    /// nothing matched.
    /// </summary>
    public event Action<ChDailyTaskInfo, int> OnGetReward;  //领取奖励成功
    public event Action OnDamaxianUpdate;
    /// <summary>
    /// Gets the raw step reply and the id 0 task entry, or null when the reply carries no task.
    /// </summary>
    public event Action<PackDailyTask.M2C_DMX_NEXT_STEP, ChDailyTaskInfo> OnDamaxianStep;
    /// <summary>
    /// Raised at the end of every info reply, whichever mode it selected.
    /// </summary>
    public event Action OnDailyIconChange;
    
    public DailyTaskControl control;      //当前管理界面
    public int TaskLevel;        //任务等级
    public int TaskScore;  //当前积分
    /// <summary>
    /// Entries are updated in place by id from server messages; only updateAllTask rebuilds the
    /// whole list.
    /// </summary>
    public List<ChDailyTaskInfo> TaskList = new List<ChDailyTaskInfo>(); 
    /// <summary>
    /// Box indices already claimed. GetBoxAwardStatus reports any index in here as over, whatever
    /// the score.
    /// </summary>
    public List<int> GetRewardList = new List<int>(); 
    public int FinishTaskNum;  //已完成任务数
    public int TotalTaskNum;  //总共任务数
    public int max_score_level = 4;
    /// <summary>
    /// Set only by the info reply. Handlers other than RecvGetInfo treat 1 as the ordinary mode and
    /// any other value as damaoxian.
    /// </summary>
    public int sort_type;  //当前排序类型
    /// <summary>
    /// Replaced by mode 2 info replies and by every step reply; updateDaMaoXianNotify does nothing
    /// while it is null.
    /// </summary>
    public PackDailyTask.damaoxianInfo maoxian_info;
    /// <summary>
    /// Left true only when every task reports over and, in ordinary mode, no box can be claimed.
    /// </summary>
    public bool done_flag;

    bool getPackageFlag = false;
    int lasttaskid;

    //增加回调
    public override void OnAppInit()
    {
        // Each registration pairs an opcode with its handler and the message type the payload is
        // parsed into.
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_DAILY_TASK_QUICK_FIN, RecvQuickDone, typeof(PackDailyTask.M2C_DAILY_TASK_QUICK_FIN));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_DAILY_TASK_ACCUM_REWAR, RecvGetExpReward, typeof(PackDailyTask.M2C_DAILY_TASK_ACCUM_REWAR));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_DAILY_TASK_OPEN, RecvGetTask, typeof(PackDailyTask.M2C_DAILY_TASK_OPEN));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_DAILY_TASK_REWARD, RecvGetReward, typeof(PackDailyTask.M2C_DAILY_TASK_REWARD));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_DAILY_TASK_GET_INFO, RecvGetInfo, typeof(PackDailyTask.M2C_DAILY_TASK_GET_INFO));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_DAILY_TASK_UPDATE, RecvTaskUpgrade, typeof(PackDailyTask.M2C_DAILY_TASK_UPDATE));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_DAILY_TASK_FINISH, RecvTaskFinish, typeof(PackDailyTask.M2C_DAILY_TASK_FINISH));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_DMX_NEXT_STEP, RecvDMXStep, typeof(PackDailyTask.M2C_DMX_NEXT_STEP));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_DAILY_TASK_UPGRADE, RecvUpLevel, typeof(PackDailyTask.M2C_DAILY_TASK_UPGRADE));
        // Counter changes re-run the damaoxian red dot check, so a change in stored tries shows
        // without any task message.
        PluginMM.counter.model.CountersChangeEvent += updateDaMaoXianNotify;
    }

    public override void OnDayChange()
    {
        // The list stays empty until the info reply arrives and rebuilds it.
        TaskList.Clear();
        SendGetInfo();
    }

    public override void OnRestart()
    {
        TaskList.Clear();
    }

    public bool haveDamaoxianNum(bool showtip)
    {
        //获取大冒险次数是否足够
        PackCounters.counter counter1 = PluginMM.counter.GetCounter(82);
        // Counter 82 counts as available only when now_storeup_count exceeds count. For example, 3
        // and 3 gives false, 5 and 3 gives true; a missing counter gives false.
        if (counter1 == null || counter1.now_storeup_count <= counter1.count)
        {
            if (showtip)
            {
                BaseMM.notice.ShowTip(Lang.GetString(279874));
            }

            return false;
        }

        return true;
    }

    public int GetLevelScore(int level)
    {
        int score;
        // Score needed for boxes 1 to 4. Any other index needs 0, so any non-negative score meets
        // it.
        switch (level)
        {
            case 1: score = 40; break;
            case 2: score = 80; break;
            case 3: score = 120; break;
            case 4: score = 150; break;
            default: score = 0; break;
        }

        return score;
    }

    public bool HaveTask(int taskid)
    {
        bool have = false;
        int i = 0;
        for (i = 0; i < TaskList.Count; i++)
        {
            if (TaskList[i].id == taskid)
            {
                have = true;
                break;
            }
        }

        return have;
    }

    public int GetBoxAwardStatus(int boxindex)
    {
        int status;
        // The claimed check runs first, so a claimed box stays over even though the score still
        // meets its threshold.
        for (int i = 0; i < GetRewardList.Count; i++)
        {
            if (GetRewardList[i] == boxindex)
            {
                return DailyTaskStatus.over;
            }
        }

        // With TaskScore 90, box 1 (40) and box 2 (80) can be taken, while box 3 (120) and box 4
        // (150) are still to do.
        bool isHaveScore = TaskScore >= GetLevelScore(boxindex);
        if (isHaveScore)
        {
            status = DailyTaskStatus.canGet;
        }
        else
        {
            status = DailyTaskStatus.wantToDo;
        }
        return status;
    }

    public List<EquipItem> GetBoxRewardList(int rewardindex)
    {
        Type t = typeof(DailyTaskUpgrade);
        // The config row is TaskLevel minus 1, so level 1 reads row 0; TaskLevel must be at least
        // 1 before this is called.
        DailyTaskUpgrade upconf = DB.DailyTaskUpgradeList[TaskLevel - 1];
        // The field is looked up by name: a localized prefix plus the box index, read by
        // reflection.
        System.Reflection.FieldInfo myItemInfo = t.GetField(Lang.GetString(279906) + rewardindex);
        System.Collections.Hashtable eList = myItemInfo.GetValue(upconf) as System.Collections.Hashtable;
        List<EquipItem> itemlist = new List<EquipItem>();

        // Each Hashtable key becomes an item id and each value its stack count, converted with
        // Convert.ToInt32.
        foreach (System.Collections.DictionaryEntry item in eList)
        {
            int id = Convert.ToInt32(item.Key);
            int num = Convert.ToInt32(item.Value);
            EquipItem einfo = new EquipItem();
            einfo.equip_id = id;
            einfo.stack_num = num;
            itemlist.Add(einfo);
        }

        return itemlist;
    }

    //任务状态.
    public int GetTaskStatus(ChDailyTaskInfo info)
    {
        int status;
        // Id 0 is the damaoxian entry (see RecvDMXStep). It is reported as over without a config
        // lookup, so it never holds done_flag false.
        if (info.id == 0)
        {
            status = DailyTaskStatus.over;
        }
        else
        {
            // Every other id must be present in DailyTaskBaseMap.
            DailyTaskBase tbase = DB.DailyTaskBaseMap[info.id];
            // Reaching need_count is what counts as done. is_reward then separates already claimed
            // (over) from claimable (canGet).
            bool isHaveCount = info.count >= tbase.need_count;
            if (isHaveCount)
            {
                if (info.is_reward)
                {
                    status = DailyTaskStatus.over;
                }
                else
                {
                    status = DailyTaskStatus.canGet;
                }
            }
            else
            {
                status = DailyTaskStatus.wantToDo;
            }
        }
        return status;
    }

    //排序算法
    public int SortTask(ChDailyTaskInfo infoa, ChDailyTaskInfo infob)
    {
        // Order is canGet first, then wantToDo, then over, with ties broken by ascending id. For
        // example, a canGet task with id 9 against a wantToDo task with id 2 returns -1, and two
        // over tasks with ids 5 and 3 return 2.
        int compare;
        int scorea = GetTaskStatus(infoa);
        int scoreb = GetTaskStatus(infob);
        if ((scorea == DailyTaskStatus.canGet) && (scoreb != DailyTaskStatus.canGet))
        {
            compare = -1;
        }
        else if ((scorea != DailyTaskStatus.canGet) && (scoreb == DailyTaskStatus.canGet))
        {
            compare = 1;
        }
        else if ((scorea == DailyTaskStatus.wantToDo) && (scoreb != DailyTaskStatus.wantToDo))
        {
            compare = -1;
        }
        else if ((scorea != DailyTaskStatus.wantToDo) && (scoreb == DailyTaskStatus.wantToDo))
        {
            compare = 1;
        }
        else
        {
            compare = infoa.id - infob.id;
        }
        return compare;
    }

    void updateTask(PackDailyTask.dailyTaskInfo info)
    {
        // Searches by id, then either copies the server fields into the found entry or appends a
        // new entry.
        bool isfind = false;
        int i = 0;
        for (i = 0; i < TaskList.Count; i++)
        {
            if (TaskList[i].id == info.id)
            {
                isfind = true;
                break;
            }
        }

        if (isfind)
        {
            ConvertUtils.CopyProbufFields<PackDailyTask.dailyTaskInfo, entity.ChDailyTaskInfo>(info, TaskList[i]);
        }
        else
        {
            ChDailyTaskInfo clientinfo = new ChDailyTaskInfo();
            ConvertUtils.CopyProbufFields<PackDailyTask.dailyTaskInfo, entity.ChDailyTaskInfo>(info, clientinfo);
            TaskList.Add(clientinfo);
        }
    }

    void updateNotify()  //更新小红点
    {
        // When function 37 is closed, the flag, red dot and menu state are all left as they were.
        if (!PluginMM.func_open.IsFuncOpen(37))   //判断功能是否开放（必须要加上！！！）
        {
            return;
        }

        string flagid = MainUIUtils.GetMenuFlagId(BottomMenuType.DailyTask);
        done_flag = true;
        // One task that is not over is enough to clear done_flag.
        for (int i = 0; i < TaskList.Count; i++)  //读取任务状态
        {
            int status = GetTaskStatus(TaskList[i]);
            if (status != DailyTaskStatus.over)
            {
                done_flag = false;
                break;
            }
        }

        // Indices 1 to 4 match the thresholds in GetLevelScore.
        for (int i = 1; i < 5; i++)  //读取宝箱状态
        {
            if (GetBoxAwardStatus(i) == DailyTaskStatus.canGet)
            {
                done_flag = false;
                break;
            }
        }

        // In ordinary mode the red dot and the menu open state both follow done_flag.
        if (done_flag)
        {
            mygui2.UILogic.RemoveFlag(flagid);
        }
        else
        {
            mygui2.UILogic.AddFlag(flagid, mygui2.FlagType.RedDot);
        }

        if (done_flag)
        {
            PluginMM.mainui.bottom_menu.SetLogicOpen(BottomMenuType.DailyTask, false);
        }
        else
        {
            PluginMM.mainui.bottom_menu.SetLogicOpen(BottomMenuType.DailyTask, true);
        }
    }

    void updateDaMaoXianNotify()  //大冒险小红点
    {
        // Counter events therefore change nothing while in ordinary mode.
        if (sort_type == 1)
        {
            return;
        }

        if (!PluginMM.func_open.IsFuncOpen(219))
        {
            return;
        }

        if (maoxian_info == null)
        {
            return;
        }

        string flagid = MainUIUtils.GetMenuFlagId(BottomMenuType.DailyTask);

        //是否有次数
        bool havenum = maoxian_info.shaizi_type == 2 || haveDamaoxianNum(false);

        done_flag = true;
        for (int i = 0; i < TaskList.Count; i++)
        {
            int status = GetTaskStatus(TaskList[i]);
            if (status != DailyTaskStatus.over)
            {
                done_flag = false;
                break;
            }
        }

        Log.LogInfo("damaoxian notify", done_flag);

        // Here the red dot follows only havenum; done_flag only decides whether the menu stays
        // logically open.
        if (!havenum)
        {
            mygui2.UILogic.RemoveFlag(flagid);
        }
        else
        {
            mygui2.UILogic.AddFlag(flagid, mygui2.FlagType.RedDot);
        }

        // The menu closes only when all tasks are over and no try remains.
        if (done_flag && !havenum)
        {
            PluginMM.mainui.bottom_menu.SetLogicOpen(BottomMenuType.DailyTask, false);
        }
        else
        {
            PluginMM.mainui.bottom_menu.SetLogicOpen(BottomMenuType.DailyTask, true);
        }
    }

    public void SendGetInfo()
    {
        PackDailyTask.C2M_DAILY_TASK_GET_INFO message = new PackDailyTask.C2M_DAILY_TASK_GET_INFO();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_DAILY_TASK_GET_INFO, message);
    }

    void updateAllTask(List<PackDailyTask.dailyTaskInfo> taskinfo)
    {
        // A null list leaves TaskList untouched; otherwise the list is cleared and rebuilt in
        // server order.
        if ((object)taskinfo != null)
        {
            TaskList.Clear();
            for (int i = 0; i < taskinfo.Count; i++)
            {
                ChDailyTaskInfo clientinfo = new ChDailyTaskInfo();
                ConvertUtils.CopyProbufFields<PackDailyTask.dailyTaskInfo, entity.ChDailyTaskInfo>(taskinfo[i], clientinfo);
                TaskList.Add(clientinfo);
            }
        }
    }

    public void RecvGetInfo(object obj)
    {
        // Recorded when an info reply arrives.
        getPackageFlag = true;
        PackDailyTask.M2C_DAILY_TASK_GET_INFO info = obj as PackDailyTask.M2C_DAILY_TASK_GET_INFO;
        sort_type = info.sort_id.Value;

        // Mode 2 keeps dmx and builds the list from its tasks; level, score, box list and counts
        // keep their old values.
        if (sort_type == 2)
        {
            //记录大冒险任务状态信息
            maoxian_info = info.dmx;
            updateAllTask(info.dmx.tasks);
            updateDaMaoXianNotify();

            if ((object)OnDamaxianUpdate != null)
            {
                OnDamaxianUpdate();
            }
        }
        else
        {
            TaskLevel = info.level;
            TaskScore = info.score;
            updateAllTask(info.visible_tasks);

            // The claimed box list is replaced only when the reply includes one.
            if ((object)info.accum_rewarded_list != null)
            {
                GetRewardList.Clear();
                for (int i = 0; i < info.accum_rewarded_list.Count; i++)
                {
                    int typeid = info.accum_rewarded_list[i];
                    GetRewardList.Add(typeid);
                }
            }

            FinishTaskNum = info.fin_num;
            TotalTaskNum = info.task_num;
            // The notify path runs before the event, so listeners see an up-to-date done_flag.
            updateNotify();

            if ((object)OnDailyTaskUpdate != null)
            {
                OnDailyTaskUpdate();
            }
        }

        if ((object)OnDailyIconChange != null)
        {
            OnDailyIconChange();
        }
    }


    ///////////////////////领取任务奖励//////////////////////////
    //领取日常任务，发送领取
    public void SendGetReward(int taskid)
    {
        PackDailyTask.C2M_DAILY_TASK_REWARD message = new PackDailyTask.C2M_DAILY_TASK_REWARD();
        message.id = taskid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_DAILY_TASK_REWARD, message);
        // Keeps the id of the most recent reward request after sending it.
        lasttaskid = taskid;
    }

    void RecvGetReward(object obj)
    {
        PackDailyTask.M2C_DAILY_TASK_REWARD info = obj as PackDailyTask.M2C_DAILY_TASK_REWARD;

        // The tip is shown before any state changes.
        BaseMM.notice.ShowTip(Lang.GetString(279952));

        // The new score comes from the reply, so box states follow it on the next notify.
        TaskScore = info.score;
        entity.ChDailyTaskInfo rewardtask = null;
        int typeid = 0;
        for (int i = 0; i < TaskList.Count; i++)
        {
            if (TaskList[i].id == info.id)
            {
                // The matched entry is overwritten with new_task from the reply.
                ConvertUtils.CopyProbufFields<PackDailyTask.dailyTaskInfo, entity.ChDailyTaskInfo>(info.new_task, TaskList[i]);
                rewardtask = TaskList[i];
                typeid = i;
                break;
            }
        }

        // The mode picks which red dot logic runs after the reward.
        if (sort_type == 1)
        {
            updateNotify();
        }
        else
        {
            updateDaMaoXianNotify();
        }

        if ((object)OnGetReward != null)
        {
            OnGetReward(rewardtask, typeid);
        }
    }

    //领取历练值宝箱
    public void SendGetExpReward(int typeid)
    {
        PackDailyTask.C2M_DAILY_TASK_ACCUM_REWAR message = new PackDailyTask.C2M_DAILY_TASK_ACCUM_REWAR();
        message.type = typeid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_DAILY_TASK_ACCUM_REWAR, message);
    }

    void RecvGetExpReward(object obj)
    {
        PackDailyTask.M2C_DAILY_TASK_ACCUM_REWAR message = obj as PackDailyTask.M2C_DAILY_TASK_ACCUM_REWAR;

        BaseMM.notice.ShowTip(Lang.GetString(279952));

        // The Contains check keeps a repeated reply from adding the same box twice.
        if (!GetRewardList.Contains(message.type))
        {
            GetRewardList.Add(message.type);
        }
        // Runs the ordinary notify path whatever the mode.
        updateNotify();

        if ((object)OnDailyTaskUpdate != null)
        {
            OnDailyTaskUpdate();
        }
    }




    //玩家升级领取新奖励
    public void SendUpLevel()
    {
        PackDailyTask.C2M_DAILY_TASK_UPGRADE message = new PackDailyTask.C2M_DAILY_TASK_UPGRADE();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_DAILY_TASK_UPGRADE, message);
    }

    void RecvUpLevel(object obj)
    {
        PackDailyTask.M2C_DAILY_TASK_UPGRADE message = obj as PackDailyTask.M2C_DAILY_TASK_UPGRADE;

        // Only shows a tip; no model state changes here.
        BaseMM.notice.ShowTip(Lang.GetString(279998));
    }

    //接取任务，发送接取
    public void SendGetTask(int taskid)
    {
        PackDailyTask.C2M_DAILY_TASK_OPEN message = new PackDailyTask.C2M_DAILY_TASK_OPEN();
        message.id = taskid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_DAILY_TASK_OPEN, message);
    }

    void RecvGetTask(object obj)
    {
        PackDailyTask.M2C_DAILY_TASK_OPEN info = obj as PackDailyTask.M2C_DAILY_TASK_OPEN;

        int i = 0;
        for (i = 0; i < TaskList.Count; i++)
        {
            // Only is_opened changes on the matched entry. FinishTaskNum is taken from the reply
            // even when no entry matched.
            if (TaskList[i].id == info.id)
            {
                TaskList[i].is_opened = true;
                break;
            }
        }

        FinishTaskNum = info.fin_num;

        if ((object)OnGetTask != null)
        {
            OnGetTask(info.id);
        }
    }

    // 发送快速完成请求
    public void SendQuickDone(int taskid)
    {
        PackDailyTask.C2M_DAILY_TASK_QUICK_FIN message = new PackDailyTask.C2M_DAILY_TASK_QUICK_FIN();
        message.id = taskid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_DAILY_TASK_QUICK_FIN, message);
    }

    //收到快速完成返回
    void RecvQuickDone(object obj)
    {
        PackDailyTask.M2C_DAILY_TASK_QUICK_FIN info = obj as PackDailyTask.M2C_DAILY_TASK_QUICK_FIN;
    }

    // 发送完成某个任务
    public void SendTaskFinish(int taskid)
    {
        PackDailyTask.C2M_DAILY_TASK_FINISH message = new PackDailyTask.C2M_DAILY_TASK_FINISH();
        message.id = taskid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_DAILY_TASK_FINISH, message);
    }

    //收到完成某个任务的返回结果
    void RecvTaskFinish(object obj)
    {
        PackDailyTask.M2C_DAILY_TASK_FINISH info = obj as PackDailyTask.M2C_DAILY_TASK_FINISH;
    }


    //发送大冒险下一步请求
    public void SendDMXStep(int start, int stop)
    {
        PackDailyTask.C2M_DMX_NEXT_STEP message = new PackDailyTask.C2M_DMX_NEXT_STEP();
        message.step_start = start;
        message.step_end = stop;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_DMX_NEXT_STEP, message);
        // Logs the requested step range.
        Log.LogInfo("send", start, stop);
    }

    //收到大冒险下一步返回结果
    void RecvDMXStep(object obj)
    {
        PackDailyTask.M2C_DMX_NEXT_STEP info = obj as PackDailyTask.M2C_DMX_NEXT_STEP;

        Log.LogInfo("recv", info.event_id, info.jump_poses);

        // Replaced before the notify check, so havenum reads the new shaizi_type.
        maoxian_info = info.data.dmx;

        entity.ChDailyTaskInfo rewardtask = null;
        // Without a task in the reply, rewardtask stays null for listeners.
        if (info.task != null)
        {
            //刷新任务
            for (int i = 0; i < TaskList.Count; i++)
            {
                // Only the first entry with id 0 is refreshed.
                if (TaskList[i].id == 0)  //找到大冒险任务
                {
                    ConvertUtils.CopyProbufFields<PackDailyTask.dailyTaskInfo, entity.ChDailyTaskInfo>(info.task, TaskList[i]);
                    rewardtask = TaskList[i];
                    break;
                }
            }
        }

        updateDaMaoXianNotify();

        if ((object)OnDamaxianStep != null)
        {
            OnDamaxianStep(info, rewardtask);
        }
    }

    void RecvTaskUpgrade(object obj)   //收到任务状态更新消息
    {
        PackDailyTask.M2C_DAILY_TASK_UPDATE info = obj as PackDailyTask.M2C_DAILY_TASK_UPDATE;

        // The task is merged before the branch, so both modes see the updated entry.
        updateTask(info.task);

        // Only mode 1 takes the finished count and score from this message.
        if (sort_type == 1)
        {
            FinishTaskNum = info.fin_num;
            TaskScore = info.score;
            updateNotify();

            if ((object)OnDailyTaskUpdate != null)
            {
                OnDailyTaskUpdate();
            }
        }
        else
        {
            updateDaMaoXianNotify();

            if ((object)OnDamaxianUpdate != null)
            {
                OnDamaxianUpdate();
            }
        }
    }
}
