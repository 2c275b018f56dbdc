/*
 * Connects the love-task model to the scene, map objects and main UI. It registers as the scene
 * behaviour for LOVE_TASK maps and listens to the model's NPC, task and timeout events, plus
 * counter and role changes for the red dot. Each task update rebuilds cached state: the
 * find-member task, the target monster ids, the collect point ids and the dig and collect flags.
 * That state then drives NPC head icons, monster effects, the collect and dig buttons and the
 * distance check in Update. Player input such as touching NPCs or clicking collect and dig is
 * matched against model.TaskList and forwarded to model calls. LeaveScene clears the model and
 * every cached field, so the next entry rebuilds from fresh events.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using mygui2;
using entity;
using scenario;

/// <summary>
/// 情侣任务的游戏逻辑.
/// 任务目标支持，但是更泛化的逻辑在LoveTaskModel里面, LoveTaskControl主要用于负责跟其他插件逻辑的连接.
/// </summary>
partial class LoveTaskControl : SceneBehavior {
    /// <summary>
    /// Counter id used both for the red-dot remaining-time check in CheckReddot and for the counter
    /// lookup that decides whether _AcceptTask builds a reward list.
    /// </summary>
    private const int LOVE_TASK_COUNTER_ID = 67;

    /// <summary>
    /// Must be assigned before OnAppInit runs, because OnAppInit subscribes to its events and a
    /// null model would throw there.
    /// </summary>
    public LoveTaskModel model;

    private LoveTaskSimplePanel _simple_panel = null;
    private LoveTaskPanel _task_bar = null;

    /// <summary>
    /// 目标NPC的相关任务，可能为空值
    /// 一次最多只有一个寻找NPC的任务
    /// </summary>
    private PackLoverTemple.ch_task _find_member_task = null;

    /// <summary>
    /// 当前任务的采集（采药）采集ID
    /// </summary>
    private List<int> _collect_target_ids = new List<int>();

    /// <summary>
    /// 倒计时面板
    /// </summary>
    private TimerPanel _counter_panel = null;
    /// <summary>
    /// 是否存在挖东西的任务.
    /// 挖箱子或从箱子里面扣东西
    /// </summary>
    private bool _has_dig_task = false;
    /// <summary>
    /// 是否存在采集类型的任务，采集任务只能在已经刷新出来的周围采集
    /// 包含采药，采矿，刨土等
    /// </summary>
    private bool _has_collect_task = false;

    /// <summary>
    /// npc对象映射.
    /// </summary>
    private Dictionary<int, ObjBehaviour> _npc_objs = new Dictionary<int, ObjBehaviour>();
    /// <summary>
    /// 目标怪物的ID
    /// </summary>
    private List<int> _target_monster_ids = new List<int>();

    /// <summary>
    /// Spreads the spawned NPCs in rings around the main role: each NPC gets a random position
    /// whose distance band starts at r, and r grows by 2, so the bands are 1–2, 3–4, 5–6 and so on.
    /// </summary>
    public void Test()
    {
       var main_pos = PluginMM.mainRole.GetMainRole().Data.Pos2;
       var npcs = _npc_objs;

       int r = 1;
       foreach(var u in npcs)
       {
           var pos = PluginMM.scene.GetRandomPos(main_pos.x, main_pos.y, r, r + 1);
           u.Value.PlaySetPos(pos.x, pos.y);

           r += 2;
       }
    }

    /// <summary>
    /// 在所有模块Awake之后的回调
    /// </summary>
    public override void OnAppInit()
    {
        // Registering under CopyMapType.LOVE_TASK is what links this behaviour to that map type in
        // PluginMM.scene.
        PluginMM.scene.RegisterBehavior(entity.CopyMapType.LOVE_TASK, this);

        // These subscriptions are made once and stay in place across scene entries; LeaveScene
        // only resets data, not handlers.
        model.EventNpcUpdate += HandleEventNpcUpdate;
        model.EventTaskUpdate += HandleEventTaskUpdate;
        model.EventTimeOut += HandleEventTimeOut;

        // The red dot depends on both the counter's remaining time and the role's lover_cid, so a
        // change in either source re-runs CheckReddot.
        PluginMM.counter.model.CountersChangeEvent += CheckReddot;
        PluginMM.role.model.RoleChangeEvent += CheckReddot;
    }

    public override void EnterScene()
    {
        uint remain_time = PluginMM.counter.GetRemainTime(LOVE_TASK_COUNTER_ID);
        ShowPanel(ref _task_bar);
        ShowPanel(ref _simple_panel);
    }

    public override void LeaveScene()
    {
        // Every field is reset to its initial value. Because _counter_panel becomes null, the
        // first task update after the next entry builds a new TimerPanel from the new EndTime.
        model.ClearData();
        _find_member_task = null;
        _npc_objs.Clear();
        _target_monster_ids.Clear();
        _collect_target_ids.Clear();
        _counter_panel = null;
        _has_dig_task = false;
        _has_collect_task = false;
    }

    /// <summary>
    /// 获得区域切换主界面按钮的样式
    /// </summary>
    public override MainUIMode GetMainUIMode()
    {
        return MainUIMode.LoveTask;
    }

    public override string GetObjCampTitle(ObjBehaviour obj)
    {
        return null;
    }

    public override MainButtonMode GetMainButtonMode()
    {
        return (MainButtonMode)25166848;
    }

    public override int GetSmallMapFogType()
    {
        return 2;
    }

    public override bool AutoOnHorse()
    {
        return true;
    }

    /// <summary>
    /// 获取当前场景的阵营类型
    /// </summary>
    public override ObjCampType GetCamp(ObjData self, ObjData target)
    {
        // Local NPCs are always friendly. Otherwise a target that is the local player, or a target
        // with the same zhenyin, counts as Friend; everything else is Enemy.
        if (self.aoi_type == AoiTypes.LOCAL_NPC)
            return ObjCampType.Friend;
        bool same_team = (target.aoi_type == AoiTypes.LOCAL_PLAYER);
        if (same_team || self.zhenyin == target.zhenyin)
            return ObjCampType.Friend;
        return ObjCampType.Enemy;
    }

    /// <summary>
    /// 点击退出按钮退出当前玩法
    /// </summary>
    public override void OnClickLeave()
    {
        // The leave happens only inside the yes callback; dismissing the dialog keeps the player
        // in the scene.
        CommonMessagePanel.ShowYesNo("", Lang.GetString("LOVE_TASK_LEAVE_CONFIRM_DESC"), () => {
            PluginMM.scene.LeaveCurrentBehaviour();
        });
    }

    /// <summary>
    /// 请求在一个怪物出场的时候挂上去一些多余的粒子特效
    /// 例如帮会战的旗帜
    /// </summary>
    public override int GetMonsterAttachParticalID(MonsterBase mbase)
    {
        // Monsters whose id is in _target_monster_ids get effect 3408115 when they appear; all
        // others get 0. HandleEventTaskUpdate applies the same id to monsters that already exist.
        return _target_monster_ids.Contains(mbase.id) ? 3408115 : 0;
    }

    /// <summary>
    /// 查询某个npc头顶应该如何现实
    /// </summary>
    public override HeadTaskState GetNpcHeadState(ObjBehaviour obj)
    {
        bool has_task = false;

        int npc_id = obj.Data.base_id;
        // An NPC counts as having a task only when its task_id is already in model.TaskDict, that
        // is, the task has been accepted.
        if(model.NpcDict.ContainsKey(npc_id))
        {
            int task_id = model.NpcDict[npc_id].task_id;
            if(model.TaskDict.ContainsKey(task_id))
            {
                has_task = true;
            }
        }

        // The result is None once the NPC's task is in TaskDict, and Drop when it is unknown or
        // not yet accepted.
        return has_task ? HeadTaskState.None : HeadTaskState.Drop;
    }

    /// <summary>
    /// 碰到某个npc了
    /// </summary>
    public override void OnTouchNpc(ObjBehaviour obj)
    {
        int npc_id = obj.Data.base_id;
        // NPCs missing from NpcDict are logged and ignored, since every lookup below is keyed by
        // npc_id.
        if(!model.NpcDict.ContainsKey(npc_id))
        {
            Log.LogError("服务器没有同步此npc的任务!!");
            return;
        }

        int task_id = model.NpcDict[npc_id].task_id;
        // A task that is not yet in TaskDict starts the accept dialog; an accepted task only
        // replays the NPC's intro text.
        if(!model.TaskDict.ContainsKey(task_id))
        {
            SceneTask.Run(_AcceptTask(npc_id));
            return;
        }

        SceneTask.Run(PluginMM.autoPlay.StartTalkWithFakeNpc(npc_id, DB.NpcBaseMap[npc_id].intro));
    }

    private IEnumerator _AcceptTask(int npc_id)
    {
        // Rewards are listed only when the counter exists; otherwise reward_detail stays null and
        // the dialog is shown without rewards.
        entity.LoverTempleTaskBase task_base = GetNpcTaskBase(npc_id);
        string npc_desc = task_base.accept_npc_dialog;
        List<EquipItem> reward_detail = null;
        try {
        var c = PluginMM.counter.GetCounter(LOVE_TASK_COUNTER_ID);
        if (c != null)
        {
            reward_detail = new List<EquipItem>();
            // Each reward entry maps an equip id to a stack count, both converted from their
            // string forms. For example, key "1001" and value "2" become equip_id 1001 and
            // stack_num 2.
            foreach (DictionaryEntry ii in task_base.reward)
            {
                EquipItem ed = new EquipItem ();
                ed.equip_id = ConvertUtils.ToInt(ii.Key.ToString());
                ed.stack_num = ConvertUtils.ToInt(ii.Value.ToString());
                reward_detail.Add(ed);
            }
        }
        } catch (System.Exception e) {
            // A conversion failure is only logged, and the dialog still opens with whatever
            // entries were added before the exception.
            Log.LogError(e.Message);
        }

        yield return Task.Call(PluginMM.autoPlay.StartTalkWithFakeNpc(npc_id, npc_desc, reward_detail));

        // The task id is read from NpcDict after the dialog coroutine finishes, so acceptance uses
        // the dictionary as it is at that moment.
        model.AccpetTask(model.NpcDict[npc_id].task_id);
    }

    public override void SetNpcTextTitle(ObjBehaviour obj)
    {
        HeadInfo head_bar = obj.HeadBar;

        var task_base = GetNpcTaskBase(obj.Data.base_id);

        // The title comes from the NPC's task base, coloured by that task's quality.
        head_bar.SetTextTitle2(task_base.title, EntityUtils.GetColorByQuality(task_base.quality));
    }

    public override void Update()
    {
        // TimeUtils.CheckFreq with this key and 200 gates the check below, so it does not run on
        // every frame.
        if (!TimeUtils.CheckFreq("local_time:pos_sync:lt", 200))
        {
            return;
        }

        // The check applies only while a find-member task is active and the team has exactly two
        // aoi ids.
        bool check_sync = (null != this._find_member_task) && (this.model.TeamAoiIds != null) && (this.model.TeamAoiIds.Count == 2);
        if (!check_sync)
        {
            return;
        }

        // Picks the team member whose aoi id is not the main role's. If neither differs, aoi_id
        // stays 0.
        int aoi_id = 0;
        foreach(var i in this.model.TeamAoiIds)
        {
            if(i != PluginMM.mainRole.GetMainRoleData().aoi_id)
            {
                aoi_id = i;
                break;
            }
        }

        ObjBehaviour cp = PluginMM.obj.GetObject(aoi_id, false);
        if (null == cp)
        {
            return;
        }

        // Positions within 2 units complete the task. For example, (10,10) and (11,11.5) are about
        // 1.80 apart, so FinishTask is called. This repeats on each passing check until a task
        // update clears _find_member_task.
        bool can_finish = Vector2.Distance(cp.Data.Pos2, PluginMM.mainRole.GetMainRoleData().Pos2) <= 2;
        if (can_finish)
        {
            model.FinishTask(_find_member_task.task_id);
        }
    }

    public void Enter()
    {
        PluginMM.team.ShowTeamList(
                14, 
                0
        );
    }

    public override void ClickCollect()
    {
        // Returns early while the main role reports IsCaijiCommand, so a new collect is not
        // started over a running one.
        if(PluginMM.mainRole.GetMainRole().IsCaijiCommand())
        {
            return;
        }

        int task_id = 0;
        int collect_id = 0;

        // Takes the first unfinished collect point within range, in task-list order; both outputs
        // are 0 on a miss.
        bool has_collect = GetAroundCollectionInfo(out collect_id, out task_id);
        if(!has_collect)
        {
            BaseMM.notice.ShowTip(Lang.GetString("LOVE_TASK_NO_COLLECT_ARROUND"));
            return;
        }
        TryCollect(collect_id, task_id);
    }

    /// <summary>
    /// 完成采集任务采集的处理
    /// </summary>
    private bool TryCollect(int collect_id, int task_id)
    {
        var main_obj = PluginMM.mainRole.GetMainRole();
        // CheckUnderHorse is called before the animation starts; PlayCaijiAnim's result then
        // decides whether anything further happens.
        PluginMM.mainRole.CheckUnderHorse();

        var result = main_obj.PlayCaijiAnim(5);

        if (result)
        {
            // model.FinishCollect runs only from the progress bar's completion callback, while
            // model.Collect below is sent right away. So the start and the finish of a collect are
            // reported separately.
            SimpleProgressiPanel.ShowProgress(5, Lang.GetString("LOVE_TASK_COLLECT_CAPTION"), () => {
                model.FinishCollect(collect_id, task_id);
            });

            model.Collect(collect_id);
        }

        return result;
    }

    /// <summary>
    /// 点击领宝箱按钮触发的相应
    /// </summary>
    public override void ClickDig()
    {
        if(PluginMM.mainRole.GetMainRole().IsCaijiCommand())
        {
            return;
        }

        int status = 0;
        // GetDigTaskID returns 0 or less when nothing is in reach. status carries the wabao phase,
        // 1 or 2, that TryDig and the model need.
        int task_id = GetDigTaskID(out status);
        if(0 >= task_id)
        {
            BaseMM.notice.ShowTip(Lang.GetString("LOVE_TASK_NO_DIG_ARROUND"));
            return;
        }

        TryDig(status, task_id);
    }

    /// <summary>
    /// 执行挖坑任务的挖坑动作
    /// </summary>
    private bool TryDig(int status, int task_id)
    {
        var main_obj = PluginMM.mainRole.GetMainRole();
        PluginMM.mainRole.CheckUnderHorse();
        // This mirrors TryCollect: model.Dig is sent at once and model.FinishDig only when the
        // 5-step progress bar completes.
        var it = main_obj.PlayCaijiAnim(5);

        if(it)
        {
            SimpleProgressiPanel.ShowProgress(5, Lang.GetString("LOVE_TASK_DIG_CAPTION"), () => {
                model.FinishDig(status, task_id);
            });

            model.Dig(status, task_id);
        }

        return it;
    }

    /// <summary>
    /// 获取寻找npc的任务信息
    /// </summary>
    private entity.LoverTempleTaskBase GetNpcTaskBase(int npc_id)
    {
        // Unlike OnTouchNpc, nothing checks the key here, so callers must pass an npc_id that is
        // present in model.NpcDict.
        int task_base_id = model.NpcDict[npc_id].task_base_id;
        var task_base = DB.LoverTempleTaskBaseMap[task_base_id];

        return task_base;
    }

    /// <summary>
    /// 处理npc数据刷新逻辑
    /// </summary>
    private void HandleEventNpcUpdate()
    {
        var npc_dict = model.NpcDict;
        // Every previously spawned local NPC is removed before respawning, so _npc_objs always
        // matches the latest NpcDict, keyed by its keys.
        foreach (var i in _npc_objs)
        {
            PluginMM.obj.RemoveObject(i.Value.Data.aoi_id);
        }
        _npc_objs.Clear();

        foreach(var i in npc_dict)
        {
            if (!this._npc_objs.ContainsKey(i.Key))
            {
                var npc = PluginMM.obj.model.AddLocalNpc(i.Value.npc_id, i.Value.x, i.Value.y);
                _npc_objs[i.Key] = npc;
            }
            else
            {
                _npc_objs[i.Key].PlaySetPos(i.Value.x, i.Value.y);
            }
        }
    }

    /// <summary>
    /// 处理任务刷新逻辑
    /// </summary>
    private void HandleEventTaskUpdate()
    {
        // The timer panel is built once per scene stay. Its end time is game time in ms plus the
        // remaining server seconds times 1000. For example, EndTime 1000 with server time 940
        // gives 60,000 ms ahead.
        if (null == _counter_panel)
        {
            _counter_panel = new TimerPanel();
            _counter_panel.Init(
                TimeUtils.GetGameTimeMs() + 1000 * (this.model.EndTime - TimeUtils.GetServerTimeSec()),
                1,
                30, 60
            );
            // When the countdown ends the panel simply hides; the result panel comes from the
            // model's EventTimeOut instead.
            _counter_panel.time_end_callback = _counter_panel.Hide;
            _counter_panel.Show();
        }

        foreach (var i in this._npc_objs)
        {
            i.Value.OnLoadWanfaData();
        }

        // All derived state is rebuilt from scratch. Previously shown collect points are hidden
        // first, so points of finished or removed tasks disappear.
        _find_member_task = null;
        _target_monster_ids.Clear();
        _has_dig_task = false;
        _has_collect_task = false;

        foreach (var i in _collect_target_ids)
        {
            PluginMM.static_obj.ShowCollect(i, false);
        }
        _collect_target_ids.Clear();

        // dst_sort_id chooses the kind of task: 4 is find member (the last one seen wins), 1 kills
        // monsters, 2 collects and 3 digs.
        foreach(var i in this.model.TaskList)
        {
            var task_base = DB.LoverTempleTaskBaseMap[i.task_base_id];
            if(4 == task_base.dst_sort_id)
            {
                _find_member_task = i;
            }
            else if(1 == task_base.dst_sort_id)
            {
                //杀怪.
                if(null != i.monster)
                {
                    foreach(var j in i.monster)
                    {
                        // Monsters already at or above their count are skipped, as are duplicates.
                        // For example, need_cnt 5 with fin_cnt 5 is not targeted.
                        if(j.need_cnt <= j.fin_cnt || _target_monster_ids.Contains(j.monster_id))
                        {
                            continue;
                        }

                        _target_monster_ids.Add(j.monster_id);
                    }
                }
            }
            else if(2 == task_base.dst_sort_id)
            {
                //采集
                _has_collect_task = true;
                foreach(var j in i.caiji)
                {
                    // Only collect points with work left are shown and tracked, matching the
                    // filter used in GetAroundCollectionInfo.
                    if(j.need_cnt <= j.fin_cnt)
                    {
                        continue;
                    }

                    PluginMM.static_obj.ShowCollect(j.caiji_id, true);
                    _collect_target_ids.Add(j.caiji_id);
                }
            }
            else if(3 == task_base.dst_sort_id)
            {
                //挖东西.
                _has_dig_task = true;
            }
        }

        // The collect and dig buttons follow the flags just rebuilt, so they show only while such
        // a task exists.
        PluginMM.mainui.right_bar.SetIconLogicOpen(MainButtonMode.Collect, _has_collect_task);
        PluginMM.mainui.right_bar.SetIconLogicOpen(MainButtonMode.Dig, _has_dig_task);

        if (_has_collect_task)
        {
            CheckGuide_Collect();
        }

        if (_has_dig_task)
        {
            CheckGuide_Dig();
        }

        var objs = PluginMM.obj.GetAllObject();
        for (int i = 0; i < objs.Length; i++)
        {
            var o = objs[i];
            // Only monsters whose base_id is targeted get the effect, reusing the id from
            // GetMonsterAttachParticalID for objects that were already spawned.
            bool changed = o.Data.aoi_type == entity.AoiObjectType.AOI_OBJECT_TYPE_ID_MONSTER && _target_monster_ids.Contains(o.Data.base_id);
            if(changed)
            {
                o.AddMonsterAttachEffect(3408115);
            }
        }
    }

    /// <summary>
    /// 检查福利红点逻辑
    /// </summary>
    public void CheckReddot()
    {
        // The red dot is shown when the counter has remaining time and the role has a nonzero
        // lover_cid; otherwise the flag is removed.
        string flag_id = "flag_jiuguan_jici" + DailyWanfaUILogic.GetItemName(DailyActiveDef.LoversCity);
        uint remain_time = PluginMM.counter.GetRemainTime(LOVE_TASK_COUNTER_ID);
        bool flag_state = PluginMM.role.model.role.lover_cid != 0;
        if(0 < remain_time && flag_state)
        {
            UILogic.AddFlag(flag_id, FlagType.RedDot);
            return;
        }

        UILogic.RemoveFlag(flag_id);
    }

    /// <summary>
    /// 倒计时结束以后自动显示结算面板
    /// </summary>
    private void HandleEventTimeOut()
    {
        LoveTaskResultPanel panel = new LoveTaskResultPanel();
        panel.Show();
    }

    /// <summary>
    /// 检查周围是否有采集点
    /// </summary>
    private bool HasCollectAround()
    {
        int caiji_id = 0, task_id = 0;
        // The short-circuit skips the range scan entirely when no collect task exists.
        return this._has_collect_task && GetAroundCollectionInfo(out caiji_id, out task_id);
    }

    /// <summary>
    /// 检查周围是否有挖坑点
    /// </summary>
    private bool HasRewardBoxAround()
    {
        int target_status = 0;
        return _has_dig_task && (GetDigTaskID(out target_status) > 0);
    }

    /// <summary>
    /// 检查主角范围内是否存在采集点
    /// ISSUE: 如果范围内同时存在两个以上的采集点呢？
    /// </summary>
    private bool GetAroundCollectionInfo(out int caiji_id, out int task_id)
    {
        ObjBehaviour main_obj = PluginMM.mainRole.GetMainRole();
        Vector3 pos = main_obj.Data.pos;
        foreach(var i in this.model.TaskList)
        {
            // Only collect-type tasks are scanned. A null caiji list is logged and skipped rather
            // than stopping the search.
            var task_base = DB.LoverTempleTaskBaseMap[i.task_base_id];
            if(2 != task_base.dst_sort_id)
            {
                continue;
            }

            if(null == i.caiji)
            {
                Log.LogError("sync_lover_temple_task服务器没有给出caiji_scedule数据");
                continue;
            }

            foreach(var j in i.caiji)
            {
                if(j.fin_cnt >= j.need_cnt)
                {
                    continue;
                }

                // The first unfinished point within radius 5 of the main role wins; later tasks
                // and points are not examined.
                if(PluginMM.static_obj.HasCollect(pos, 5, j.caiji_id))
                {
                    task_id = i.task_id;
                    caiji_id = j.caiji_id;
                    return true;
                }
            }
        }

        caiji_id = 0;
        task_id = 0;
        return false;
    }

    /// <summary>
    /// 检查主角附近是否存在宝箱
    /// ISSUE: 如果范围内同时存在两个以上的宝箱呢？
    /// </summary>
    private int GetDigTaskID(out int status)
    {
        status = 0;
        ObjBehaviour main_obj = PluginMM.mainRole.GetMainRole();
        // Distances are 2D, using Pos2. Status 1 measures to the bt point and status 2 to the bx
        // point; any other status is skipped.
        Vector2 src = main_obj.Data.Pos2, dst_1, dst_2;
        float dist;

        foreach(var i in this.model.TaskList)
        {
            if(!DB.LoverTempleTaskBaseMap.HasKey(i.task_base_id))
            {
                Log.LogError("client config error, npc id {0} does not exit", i.task_base_id);
                continue;
            }

            var task_base = DB.LoverTempleTaskBaseMap[i.task_base_id];
            if(3 != task_base.dst_sort_id)
            {
                //不是挖东西的任务
                continue;
            }

            if(null == i.wabao)
            {
                Log.LogError("sync_lover_temple_task服务器没有给出wabao数据");
                continue;
            }

            if(1 == i.wabao.status)
            {
                dst_2 = new Vector2((float)i.wabao.bt_x, (float)i.wabao.bt_y);
                dist = Vector2.Distance(src, dst_2);
                // The range is inclusive. For example, with the role at (0,0) and a point at
                // (3,4), the distance is exactly 5 and it matches.
                if(5 >= dist)
                {
                    status = 1;
                    return i.task_id;
                }
            }
            else if(2 == i.wabao.status)
            {
                dst_1 = new Vector2((float)i.wabao.bx_x, (float)i.wabao.bx_y);
                dist = Vector2.Distance(src, dst_1);
                if(5 >= dist)
                {
                    status = 2;
                    return i.task_id;
                }
            }
        }

        return 0;
    }
    
    /// <summary>
    /// 采集系统的新手引导
    /// </summary>
    private void CheckGuide_Collect()
    {
        // The string key is passed to TaskEx.RunOnce, so repeated task updates reuse the same key
        // for this guide coroutine.
        TaskEx.RunOnce(
            _PlayGuide(task_guide.GuideId.LoverTask_Collect, MainButtonMode.Collect, HasCollectAround), 
            "LOVE_TASK_GUIDE_COLLECT"
        );
    }

    /// <summary>
    /// 挖箱子系统的新手引导
    /// </summary>
    private void CheckGuide_Dig()
    {
        TaskEx.RunOnce(
            _PlayGuide(task_guide.GuideId.LoverTask_Dig, MainButtonMode.Dig, HasRewardBoxAround), 
            "LOVE_TASK_GUIDE_DIG"
        );
    }

    private IEnumerator _PlayGuide(task_guide.GuideId guide_id, MainButtonMode btn_id, Func<bool> fn_calc_status)
    {
        _LoveTaskGuideHelper helper = new _LoveTaskGuideHelper();
        helper.fn_calc_status = fn_calc_status;
        helper.owner = this;

        // A guide that is already complete exits before any polling starts.
        if(task_guide.GuideManager.IsComplete(guide_id))
        {
            yield break;
        }

        helper.has_click = false;
        Action eventer = helper.OnClick;
        helper.time_next = 0;
        helper.cached_result = false;
        helper.get_cached_status = helper.CalcCachedStatus;
        Func<bool> test_done = helper.IsShowing;

        // The loop runs only while this behaviour IsActive. When no target is nearby, it rechecks
        // about once per 1000 wait.
        while(IsActive)
        {
            if(!helper.get_cached_status())
            {
                yield return 1000;
                continue;
            }

            // A missing button ends the guide without marking it complete.
            GameObject go = PluginMM.mainui.right_bar.GetIconGo(btn_id);
            if(null == go)
            {
                Log.LogError("逻辑错误，没有这个按钮{0}", "" + btn_id);
                yield break;
            }

            // helper.OnClick records a click and helper.IsShowing is passed as test_done; only a
            // recorded click marks the guide complete.
            yield return Task.Call(task_guide.GuideHelper.ShowArrowTip((object)go, null, task_guide.ArrowType.Right, false, false, eventer, test_done));

            if(helper.has_click)
            {
                task_guide.GuideManager.SetComplete(guide_id);
                yield break;
            }

            yield return 1000;
        }
    }
}

/// <summary>
/// Holds the state shared between _PlayGuide and the delegates it hands to ShowArrowTip: the click
/// flag, the cached nearby status and its next refresh time.
/// </summary>
class _LoveTaskGuideHelper {
    public bool has_click = false;
    public float time_next = 0;
    public bool cached_result = false;
    public Func<bool> get_cached_status = null;
    public LoveTaskControl owner;
    public Func<bool> fn_calc_status;

    public void OnClick() {
        this.has_click = true;
    }

    public bool CalcCachedStatus()
    {
        bool rsp = false; 
        // fn_calc_status is evaluated at most once per second of Time.time; time_next starting at
        // 0 forces the first call. For example, an evaluation at 12.3 is reused until Time.time
        // passes 13.3.
        if(Time.time > time_next)
        {
            time_next = Time.time + 1;
            cached_result = fn_calc_status();
        }

        rsp = cached_result;
        return rsp;
    }

    public bool IsShowing()
    {
        // The arrow counts as showing only while the owner is active and the cached nearby status
        // is true.
        return owner.IsActive && get_cached_status();
    }
}
