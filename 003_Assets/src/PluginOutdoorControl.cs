/*
 * Runs the outdoor scene: it registers itself for the outdoor sort id at app start, and on
 * entering the scene it creates an area manager, shows the task panel and checks the linwei guide.
 * LeaveScene undoes these steps. The area manager and the _in_pk_area flag are shared state:
 * InPkArea reads the manager, and GetCamp and GetHeadInfoConfig use InPkArea to decide friend or
 * enemy and which head info to show. The model's task type (1 or 2) sends leave clicks, small-map
 * clicks and area entries to linwei_task or jiebiao. CurrentAreaId, GetAreaCenter and MoveToArea
 * read _area directly, so they need EnterScene to have run first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// 野外场景挂载组件。
class OutdoorControl : SceneBehavior
{
    // 任务模型。
    public OutdoorModel model;
    // 任务面板。
    private OutdoorTaskPanel _outdoor_panel;
    /// <summary>
    /// Created in InitArea and destroyed in ClearArea; InPkArea allows it to be null, but the area
    /// accessors below do not.
    /// </summary>
    OutdoorArea _area;
    /// <summary>
    /// The main role's PK state as last applied by SetInPkArea, reset to false on each scene entry.
    /// </summary>
    bool _in_pk_area;

    // 应用初始化基类
    public override void OnAppInit()
    {
        PluginMM.scene.RegisterBehavior(entity.SceneDefs.SCENE_SORT_ID_OUTDOOR, this);
    }

    // 进入场景
    public override void EnterScene()
    {
        VFWatcher.OnHit(this, "OutdoorControlEnterScene");
        // Runs before the panel and the guide check, so _area exists and the PK flag is false by
        // the time they run.
        InitArea();
        // Passing the field by ref lets ShowPanel assign the panel it shows, which ClickMap and
        // LeaveScene then use.
        ShowPanel<OutdoorTaskPanel>(ref _outdoor_panel, true);
        PluginMM.linwei_task.CheckLinweiTaskGuide();
    }

    // 离开场景
    public override void LeaveScene()
    {
        ClearArea();
        PluginMM.linwei_task.ClearLinwei();
        if (_outdoor_panel != null)
        {
            _outdoor_panel.Hide();
            // Clearing the field means the next EnterScene passes null to ShowPanel again.
            _outdoor_panel = null;
        }
    }

    // 显示复活界面
    public override ReliveConf GetShowRelive()
    {
        ReliveConf conf = new ReliveConf();
        conf.AutoRelivePlace = 1;
        // Only these two fields are set; all others keep their ReliveConf defaults.
        conf.MoneyRelive = true;
        return conf;
    }


    // 获取主界面模式
    public override MainUIMode GetMainUIMode()
    {
        if (PluginMM.role.model.role.level < 40)
        {
            return MainUIMode.Empire;
        }
        return MainUIMode.Empire;
    }

    // 返回是否自动拾取
    public override bool AutoPickup()
    {
        return true;
    }

    // 是否需要怪物粒子特效
    public override bool NeedMonsterPartical()
    {
        return false;
    }

    // 离开野外场景
    public override void OnClickLeave()
    {
        // Task type 1 goes to the linwei task and 2 to jiebiao; any other type ignores the click.
        if (model.CurrentTaskType == 1)
        {
            if (!PluginMM.linwei_task.IsLinweiTaskFinish())
            {
                CommonMessagePanel.ShowYesNo("", Lang.GetString("845"), delegate ()
                {
                    DoLeave();
                });
            }
            else
            {
                DoLeave();
            }
        }
        else if (model.CurrentTaskType == 2)
        {
            // A jiebiao task type of 0 leaves at once; any other type asks for a yes/no
            // confirmation first.
            if (PluginMM.jiebiao.model.TaskInfo.type == 0)
            {
                DoLeave();
            }
            else
            {
                CommonMessagePanel.ShowYesNo("", Lang.GetString("889"), delegate ()
                {
                    DoLeave();
                });
            }
        }
    }

    // 获取物体阵营标题
    public override string GetObjCampTitle(ObjBehaviour obj)
    {
        string camp_title;
        // Camp values 7 and 8 get fixed titles; every other camp falls back to the gang title.
        if (obj.Data.zhenyin == 7)
        {
            camp_title = Lang.GetString("845");
        }
        else if (obj.Data.zhenyin == 8)
        {
            camp_title = Lang.GetString("outdoor_camp_title_8");
        }
        else
        {
            camp_title = ObjUtils.GetHeadInfoGangTitle(obj.Data);
        }
        return camp_title;
    }

    // 获取阵营关系
    public override ObjCampType GetCamp(ObjData self, ObjData target)
    {
        ObjCampType camp = ObjCampType.Enemy;
        RoleAppearData self_appear;
        RoleAppearData target_appear;
        // Objects with a master are judged by the master's camp, area and appearance data.
        self = ObjUtils.GetMasterObjData(self);
        target = ObjUtils.GetMasterObjData(target);
        // 有一方属于特殊阵营时，只在双方都处于pk区域且阵营不同时敌对。
        if (self.zhenyin == 8 || self.zhenyin == 7 || target.zhenyin == 8 || target.zhenyin == 7)
        {
            if (!InPkArea(self) || !InPkArea(target))
            {
                return ObjCampType.Friend;
            }
            if (self.zhenyin == target.zhenyin)
            {
                return ObjCampType.Friend;
            }
            if ((self.zhenyin == 8 || self.zhenyin == 7) && (target.zhenyin == 8 || target.zhenyin == 7))
            {
                return ObjCampType.Enemy;
            }
            return ObjCampType.Friend;
        }
        // If exactly one side has aoi_type 5, the result is Enemy before any PK-area test.
        if (self.aoi_type == 5 && target.aoi_type != 5)
        {
            return ObjCampType.Enemy;
        }
        if (self.aoi_type != 5 && target.aoi_type == 5)
        {
            return ObjCampType.Enemy;
        }
        self = ObjUtils.GetMasterObjData(self);
        target = ObjUtils.GetMasterObjData(target);
        // 不在pk区域内都是朋友。
        if (!InPkArea(self) || !InPkArea(target))
        {
            return ObjCampType.Friend;
        }
        // Self safe_mode 2 makes every other object an enemy, even one in the same camp.
        if (self.wanfa_data != null && self.wanfa_data.safe_mode == 2)
        {
            if (self == target)
            {
                return ObjCampType.Friend;
            }
            return ObjCampType.Enemy;
        }
        if (self.zhenyin == target.zhenyin)
        {
            camp = ObjCampType.Friend;
        }
        else
        {
            // Different camps stay Enemy unless self safe_mode is 0 and target redname_status is
            // 0, or either side lacks wanfa_data; e.g. self safe_mode 1 against a target with
            // redname 0 stays Enemy.
            if (self.wanfa_data != null && self.wanfa_data.safe_mode == 0 && target.wanfa_data != null && target.wanfa_data.redname_status == 0)
            {
                camp = ObjCampType.Friend;
            }
            if (self.wanfa_data == null || target.wanfa_data == null)
            {
                camp = ObjCampType.Friend;
            }
        }
        if (camp == ObjCampType.Friend)
        {
            // A friendly result still becomes Enemy when IsHate holds for the pair.
            if (ObjUtils.IsHate(self, target))
            {
                return ObjCampType.Enemy;
            }
            return camp;
        }
        // An Enemy result is final unless both sides are players or robots, which get the gang
        // check below.
        if (!ObjUtils.IsPlayerOrRobot(self.aoi_type) || !ObjUtils.IsPlayerOrRobot(target.aoi_type))
        {
            return camp;
        }
        // 同一帮派且同一区的玩家是朋友。
        if (self.appear != null && target.appear != null)
        {
            self_appear = self.appear as RoleAppearData;
            target_appear = target.appear as RoleAppearData;
            // Both gang ids must be positive and equal, and the area ids must match; gang id 0
            // never counts as shared.
            if (self_appear.gang_id > 0 && target_appear.gang_id > 0 && self_appear.gang_id == target_appear.gang_id && self_appear.area_id == target_appear.area_id)
            {
                camp = ObjCampType.Friend;
            }
        }
        if (target.appear == null)
        {
            // A target with no appear data ends as Friend here.
            camp = ObjCampType.Friend;
        }
        return camp;
    }

    // 是否可以自动挂机
    public override bool AutoTuoGuan()
    {
        return false;
    }

    // 是否显示安全模式图标
    public override bool ShowSafeMode()
    {
        // The level 40 threshold also gates the SafeMode button flag and SetInPkArea changes.
        if (PluginMM.role.model.role.level >= 40)
        {
            return true;
        }
        return false;
    }

    // 获取控件配置
    public override HeadInfoType GetHeadInfoConfig(ObjBehaviour obj)
    {
        if (!InPkArea(obj.Data))
        {
            // Objects outside the PK area show peace head info, and those inside show pvpe.
            return HeadInfoType.peace;
        }
        return HeadInfoType.pvpe;
    }

    // 主按钮模式
    public override MainButtonMode GetMainButtonMode()
    {
        if (PluginMM.role.model.role.level >= 40)
        {
            return MainButtonMode.MainUIMoneyMore | MainButtonMode.SafeMode;
        }
        else
        {
            return MainButtonMode.MainUIMoneyMore;
        }
    }

    // 挂机玩法信息
    public override ScenePlayInfo GetScenePlayInfo()
    {
        ScenePlayInfo info;
        info = new ScenePlayInfo();
        info.type = ScenePlayType.Custom;
        return info;
    }

    // 点击寻路
    public override void OnClickSmallMap()
    {
        // Type 2 accepts the jiebiao task and type 1 the linwei task; other types do nothing.
        switch(model.CurrentTaskType)
        {
            case 2:
                PluginMM.jiebiao.TryAcceptTask();
                return;
            case 1:
                PluginMM.linwei_task.TryAcceptTask();
                return;
        }
    }

    // 挂机协程，玩家在挂机状态时调用。
    public override IEnumerator ScenePlay()
    {
        ObjBehaviour main_role;
        main_role = PluginMM.mainRole.GetMainRole();
        if (main_role == null || main_role.IsDead)
        {
            // With no living main role the coroutine ends without starting any fight.
            yield break;
        }
        int[] kill_arr = null;
        uint? task_monster = null;
        Vector2? task_pos = null;
        // 在林维区域内时，按任务目标怪物挂机。
        if (PluginMM.linwei_task.InLinweiArea())
        {
            int select_num = 0;
            task_monster = PluginMM.linwei_task.GetSelfTaskTargetMonsters(out select_num);
            if (!task_monster.HasValue)
            {
                yield break;
            }
            task_pos = PluginMM.linwei_task.GetSelfTaskPos();
            // With monster 1203 and select_num 5 the array is {1203, 5}; with select_num 0 it is
            // just {1203}.
            if (select_num == 0)
            {
                kill_arr = new int[] { (int)task_monster.Value };
            }
            else
            {
                kill_arr = new int[] { (int)task_monster.Value, select_num };
            }
        }
        main_role.StartKillAllEnemy(kill_arr, task_pos);
        // Yields once before the first IsIdle check, so idleness is not read in the same step that
        // StartKillAllEnemy was called.
        yield return 100;
        // 等待角色空闲或死亡。
        while (!main_role.IsIdle && !main_role.IsDead)
        {
            // The coroutine returns only when the role is idle or dead.
            yield return 100;
        }
    }

    // 有面板打开时，点击场景。
    public void ClickMap()
    {
        // Needs the panel that EnterScene stored.
        _outdoor_panel.OnUIClick();
    }

    // 执行离开野外场景操作。
    public void DoLeave()
    {
        ObjBehaviour target;
        ObjBehaviour transfer;
        target = PluginMM.mainRole.GetMainRole();
        if (target != null && target.IsDead)
        {
            // A dead role only sees a tip; nothing is stopped or moved.
            BaseMM.notice.ShowTip(Lang.GetString("outdoor_leave_dead_tip"), false, false);
            return;
        }
        // Current actions stop before the transfer with sort id 3 is looked up.
        PluginMM.mainRole.StopAll(true);
        transfer = PluginMM.obj.FindTransferBySortId(3);
        if (transfer == null)
        {
            // With no such transfer on the map, the base class's leave handling runs instead.
            base.OnClickLeave();
            return;
        }
        if (PluginMM.autoPlay.IsScenePlay)
        {
            // Scene auto-play is stopped first if running, then the horse check runs and the role
            // walks to the transfer.
            PluginMM.autoPlay.StopScenePlay();
        }
        PluginMM.mainRole.CheckOnHorse(true);
        if (target != null)
        {
            target.StartMoveTo(transfer, 0f, false);
        }
    }

    // PK模式中
    public bool IsInPkArea
    {
        get { return _in_pk_area; }
    }

    // 初始化区域管理器。
    private void InitArea()
    {
        _area = OutdoorArea.CreateArea();
        _in_pk_area = false;
    }

    // 清除区域管理器。
    private void ClearArea()
    {
        if (_area != null)
        {
            UnityEngine.Object.Destroy(_area.gameObject);
        }
    }

    // 当前区域。
    public int CurrentAreaId
    {
        get { return _area.CurrentAreaId; }
    }

    // 是否在pk区域，主要用于安全模式区域检测。
    public bool InPkArea(ObjData obj)
    {
        bool in_pk;
        in_pk = false;
        if (_area != null)
        {
            // With no area manager, every object counts as outside the PK area, so GetCamp returns
            // Friend for such pairs unless the aoi_type 5 rule applies first.
            in_pk = _area.InPKArea(obj);
        }
        return in_pk;
    }

    // 获取区域中心位置。
    public bool GetAreaCenter(int area_id, out Vector2 v)
    {
        return _area.GetAreaCenter(area_id, out v);
    }

    // 移动到指定id的区域中心位置。
    public void MoveToArea(int area_id)
    {
        Vector2 pos;
        if (area_id <= 0)
        {
            // Area ids of 0 or less, and ids with no known center, are ignored.
            return;
        }
        else if (!_area.GetAreaCenter(area_id, out pos))
        {
            return;
        }
        // The integer Random.Range excludes its maximum, so each axis shifts by -5 to 4, which
        // spreads arrivals around the center.
        pos += new Vector2(UnityEngine.Random.Range(-5, 5), UnityEngine.Random.Range(-5, 5));
        PluginMM.mainRole.GetMainRole().StartMoveTo(pos.x, pos.y, null);
    }

    // 主角进入某个区域
    public void OnEnterArea(int area_id)
    {
        // 检查林维的任务。
        if (model.CurrentTaskType == 1)
        {
            // Linwei takes area entries for task type 1, jiebiao for type 2; other types drop
            // them.
            PluginMM.linwei_task.OnEnterArea(area_id);
            return;
        }
        if (model.CurrentTaskType != 2)
        {
            return;
        }
        PluginMM.jiebiao.OnEnterArea(area_id);
    }

    // 设置进入PK区域
    public void SetInPkArea(bool in_pk, bool inited)
    {
        // With inited true, a repeat of the current state or a role below level 40 changes
        // nothing; inited false always applies the state, effect included.
        if (inited && (in_pk == _in_pk_area || PluginMM.role.model.role.level < 40))
        {
            return;
        }
        if (!in_pk)
        {
            PluginMM.mainui.PlayEffect("effect_common_change_mode_safe.u3d", 0f);
        }
        else
        {
            PluginMM.mainui.PlayEffect("effect_common_change_mode_dangrous.u3d", 0f);
        }
        // 阵营更新。
        PluginMM.obj.OnMainRoleZhenyinChange();
        _in_pk_area = in_pk;
        model.ChangePKState(in_pk);
    }
}
