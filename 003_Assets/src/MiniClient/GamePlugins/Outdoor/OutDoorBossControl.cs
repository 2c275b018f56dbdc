/*
 * Runs client behaviour for the outdoor boss scene. It registers itself with the scene plugin,
 * answers the scene's UI, relive, pickup and camp queries, and steers the main role toward bosses
 * or their current enemies. Boss data lives in model.LinweiBossInfo, a list of center_boss_enemy
 * entries. Each EventBossInfoUpdate re-picks the nearest entry and shows or hides both boss panels
 * together. LeaveScene empties that list, so the lookups below return nothing until new info
 * arrives. OnAppInit must run first, since it subscribes the update handler.
 */
using System.Collections.Generic;
using UnityEngine;
using PackOutdoor;

partial class OutDoorBossControl : SceneBehavior
{
    #region Event
    #endregion

    #region Fields
    /// <summary>
    /// Read in OnAppInit without a null check, so it must be assigned before that call.
    /// </summary>
    public OutDoorBossModel model;

    /// <summary>
    /// Passed by ref to ShowPanel, which may create or replace the instance. The two panels are
    /// always toggled as a pair.
    /// </summary>
    private LinweiBossTargetPanel _target_panel;
    private LinweiBossToplistPanel _boss_toplist_panel;
    #endregion

    #region Constructors
    public OutDoorBossControl()
    {
    }
    #endregion

    #region Methods

    #region Override
    public override void OnAppInit()
    {
        PluginMM.scene.RegisterBehavior(entity.SceneDefs.SCENE_SORT_ID_OUTDOOR_BOSS, this);

        // Subscribed once per OnAppInit; a repeated call would attach the handler twice.
        model.EventBossInfoUpdate += CheckBossTargetPanelShow; 
    }

    public override void EnterScene()
    {
        
    }

    public override void LeaveScene()
    {
        ClearData();
    }

    public override MainUIMode GetMainUIMode()
    {
        MainUIMode mode = MainUIMode.Empire;

        return mode;
    }

    public override MainButtonMode GetMainButtonMode()
    {
        // Starts from a fixed base flag set and adds Dig only while the player holds an
        // EquipOutdoorCjVipCard item. The right bar's Dig icon state is written in both branches,
        // so it follows the result each time the mode is queried.
        MainButtonMode mode = (MainButtonMode)3146753;

        if (PluginMM.packageControl.model.HaveEquipBysortid(SortType.EquipOutdoorCjVipCard))
        {
            mode |= MainButtonMode.Dig;
            PluginMM.mainui.right_bar.SetIconLogicOpen(MainButtonMode.Dig, true);
        }
        else
        {
            PluginMM.mainui.right_bar.SetIconLogicOpen(MainButtonMode.Dig, false);
        }

        return mode;
    }

    public override void ClickDig()
    {
        // Dig does nothing while a gather command is active. Otherwise it requests a treasure
        // position for the current scene, unless a treasure task is already running, in which case
        // it only logs.
        bool iscaiji_cmd = PluginMM.mainRole.GetMainRole().IsCaijiCommand();
        if (!iscaiji_cmd)
        {
            if (!PluginMM.outdoor.model.treasureTask.IsRunning)
            {
                PluginMM.outdoor.model.GetTreasurePos(PluginMM.scene.model.scene_id);
            }
            else
            {
                Log.LogInfo("正在运行采集宝藏..., 不能则暂停");
            }
        }
    }

    public override HeadInfoType GetHeadInfoConfig(ObjBehaviour obj)
    {
        return HeadInfoType.pvpe;
    }

    public override bool AutoPickup()
    {
        return true;
    }

    public override ReliveConf GetShowRelive()
    {
        ReliveConf conf = new ReliveConf();
        // Auto relive returns the role to the scene's original relive point, and paid relive stays
        // available.
        conf.AutoRelivePlace = (int)ReliveMapPlace.SceneOriginalRelive;
        conf.MoneyRelive = true;

        return conf;
    }

    public override bool AutoTuoGuan()
    {
        return false;
    }

    public override bool ShowSafeMode()
    {
        return true;
    }

    void ClearData()
    {
        // Empties the shared list in place rather than replacing it, so anything holding the same
        // list also sees it empty.
        if (model.LinweiBossInfo != null)
        {
            model.LinweiBossInfo.Clear();
        }
    }

    void CheckBossTargetPanelShow()
    {
        // Panels show only when the chosen entry has a positive enemy_aoi_id; a null result or an
        // entry with enemy_aoi_id 0 hides both.
        PackOutdoor.center_boss_enemy boss = GetNearestBoss();
        if ((boss != null) && (boss.enemy_aoi_id > 0))
        {
            ShowPanel(ref _target_panel, true);
            ShowPanel(ref _boss_toplist_panel, true);
        }
        else
        {
            ShowPanel(ref _target_panel, false);
            ShowPanel(ref _boss_toplist_panel, false);
        }
    }

    public bool GetLinweiAoiCachePos(int aoi_id, out UnityEngine.Vector2 pos)
    {
        bool ret = false;

        // Valid only in the two boss scene kinds checked here.
        Assert.AssertTrue(PluginMM.scene.model.scene_base.scene_sort_id == entity.SceneDefs.SCENE_SORT_ID_OUTDOOR_BOSS ||
            PluginMM.scene.model.scene_base.scene_sort_id == (int)SceneSortType.OUTDOOR_CENTER_BOSS, null);

        pos = Vector2.zero;
        List<center_boss_enemy> boss_info = model.LinweiBossInfo;

        if ((boss_info == null) || (boss_info.Count == 0))
        {
            return ret;
        }

        // The first matching entry wins, and within an entry the boss aoi is tested before the
        // enemy aoi. For example, if aoi 7 equals the second entry's enemy_aoi_id, pos becomes
        // that entry's x and y, not boss_x and boss_y.
        foreach (center_boss_enemy var in boss_info)
        {
            if (var.boss_aoi_id == aoi_id) //boss本身aoi匹配
            {
                pos = new Vector2(var.boss_x, var.boss_y);
                ret = true;
                break;
            }
            else if (var.enemy_aoi_id == aoi_id) //小怪aoi匹配
            {
                pos = new Vector2(var.x, var.y);
                ret = true;
                break;
            }
        }

        return ret;
    }
    #endregion


    #region
    public override void OnClickLeave()
    {
        DoLeave();
    }

    void DoLeave()
    {
        ObjBehaviour main_role = PluginMM.mainRole.GetMainRole();
        // A null main role passes this check, skips the movement below and can still reach the
        // base leave.
        if (main_role && main_role.IsDead)
        {
            BaseMM.notice.ShowTip(Lang.GetString("开始骑马"));
            return;
        }

        // Stops current actions before walking to the exit so they don't fight the new move.
        PluginMM.mainRole.StopAll(true);

        // If a scene transfer object exists, auto scene play is stopped and the role walks to it.
        // Otherwise the base leave behaviour runs.
        ObjBehaviour tran_obj = PluginMM.obj.FindTransferBySortId((int)SortType.SceneTrans);
        if (tran_obj != null)
        {
            if (PluginMM.autoPlay.IsScenePlay)
            {
                PluginMM.autoPlay.StopScenePlay();
            }

            PluginMM.mainRole.CheckOnHorse(true);

            if (main_role)
            {
                main_role.StartMoveTo(tran_obj);
            }
        }
        else
        {
            base.OnClickLeave();
        }
    }

    public override string GetObjCampTitle(ObjBehaviour obj)
    {
        return ObjUtils.GetHeadInfoGangTitle(obj.Data);
    }

    public override ObjCampType GetCamp(ObjData self, ObjData target)
    {
        // Monster against non-monster is Enemy either way. After that both sides are swapped for
        // their master data, so summons take their owner's camp.
        ObjCampType camp = ObjCampType.Enemy;

        if (self.aoi_type == (uint)entity.AoiObjectType.AOI_OBJECT_TYPE_ID_MONSTER && target.aoi_type != (uint)entity.AoiObjectType.AOI_OBJECT_TYPE_ID_MONSTER)
        {
            return ObjCampType.Enemy;
        }

        if (self.aoi_type != (uint)entity.AoiObjectType.AOI_OBJECT_TYPE_ID_MONSTER && target.aoi_type == (uint)entity.AoiObjectType.AOI_OBJECT_TYPE_ID_MONSTER)
        {
            return ObjCampType.Enemy;
        }

        self = ObjUtils.GetMasterObjData(self);
        target = ObjUtils.GetMasterObjData(target);

        // safe_mode 2 makes everyone except the same master object an Enemy. The comparison is by
        // reference.
        if ((self.wanfa_data != null) && (self.wanfa_data.safe_mode == 2))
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
            // With different zhenyin, the pair counts as Friend if self is in safe_mode 0 and the
            // target isn't red-named, or if either side lacks wanfa_data.
            if ((self.wanfa_data != null) && (self.wanfa_data.safe_mode == 0) &&
                (target.wanfa_data != null) && (target.wanfa_data.redname_status == RoleWanfaProto.NOT_REDNAME))
            {
                camp = ObjCampType.Friend;
            }

            if ((self.wanfa_data == null) || (target.wanfa_data == null))
            {
                camp = ObjCampType.Friend;
            }
        }

        // Hate overrides any Friend result.
        if (camp == ObjCampType.Friend && ObjUtils.IsHate(self, target))
        {
            camp = ObjCampType.Enemy;
        }

        // Two players or robots still marked Enemy become Friend if the target has no appear data.
        // They also become Friend when both share the same positive gang_id and the same area_id.
        if (camp == ObjCampType.Enemy && ObjUtils.IsPlayerOrRobot(self.aoi_type) && ObjUtils.IsPlayerOrRobot(target.aoi_type))
        {
            if ((self.appear == null) || (target.appear == null))
            {
                if (target.appear == null)
                {
                    camp = ObjCampType.Friend;
                }
            }
            else
            {
                RoleAppearData self_appear = self.appear as RoleAppearData;
                RoleAppearData target_appear = target.appear as RoleAppearData;

                if (self_appear.gang_id > 0 && target_appear.gang_id > 0 && self_appear.gang_id == target_appear.gang_id && self_appear.area_id == target_appear.area_id)
                {
                    camp = ObjCampType.Friend;
                }
            }
        }

        return camp;
    }

    public PackOutdoor.center_boss_enemy GetNearestBoss()
    {
        List<center_boss_enemy> model_ = model.LinweiBossInfo;
        ObjBehaviour main_role = null;
        // Starts at float.MaxValue so any real distance, even int.MaxValue, replaces it.
        float mini_distance = float.MaxValue;
        int mini_idx = 0;
        center_boss_enemy ret = null;

        if ((model_ == null) || (model_.Count == 0))
        {
            return ret;
        }

        // A single entry is returned without a distance, enemy or role check.
        if (model_.Count == 1)
        {
            return model_[0];
        }

        main_role = PluginMM.mainRole.GetMainRole();
        if (!main_role)
        {
            return ret;
        }

        for (int i = 0; i < model_.Count; ++i)
        {
            var boss_pos = model_[i];
            float distance = Vector2.Distance(main_role.Data.Pos2, new Vector2(boss_pos.boss_x, boss_pos.boss_y));
            if (boss_pos.enemy_aoi_id == 0)
            {
                // Entries without an enemy lose to any entry that has one. Example: distances 12
                // and 8 where the second entry has enemy_aoi_id 0 give 12 and 2147483647, so index
                // 0 wins. If every entry has 0, the strict comparison keeps the first one.
                distance = int.MaxValue;
            }

            if (distance < mini_distance)
            {
                mini_idx = i;
                mini_distance = distance;
            }
        }

        // In the center boss scene the nearest entry must lie within 20 units, so the
        // all-zero-enemy case returns null there.
        if (PluginMM.scene.model.scene_base.scene_sort_id == (int)SceneSortType.OUTDOOR_CENTER_BOSS && mini_distance > 20)
        {
            return ret;
        }

        ret = model_[mini_idx];

        return ret;
    }

    public void AttackBoss(center_boss_enemy boss_info)
    {
        ObjBehaviour main_role = PluginMM.mainRole.GetMainRole();
        if (main_role)
        {
            // A locally known boss is approached to 5 units and targeted. Otherwise the attack is
            // requested by aoi id alone.
            ObjBehaviour target_obj = PluginMM.obj.GetObject(boss_info.boss_aoi_id);
            if (target_obj != null)
            {
                main_role.StartMoveTo(target_obj, 5.0f, true);
                PluginMM.mainRole.SetTarget(target_obj, false, true);
            }
            else
            {
                main_role.TryAttackLinweiTarget(boss_info.boss_aoi_id);
            }
        }
    }

    public void AttackBossTarget(center_boss_enemy boss_info)
    {
        ObjBehaviour main_role = PluginMM.mainRole.GetMainRole();
        if (main_role && main_role.Data.wanfa_data != null)
        {
            // safe_mode 0 blocks attacking with a tip. The player's own aoi is ignored, and an
            // enemy not known locally is attacked by id.
            if (main_role.Data.wanfa_data.safe_mode == 0)
            {
                BaseMM.notice.ShowTip(Lang.GetString("和平模式下，不能攻击"));
                return;
            }

            if (boss_info.enemy_aoi_id == PluginMM.scene.model.my_aoi_id)
            {
                return;
            }

            ObjBehaviour target_obj = PluginMM.obj.GetObject(boss_info.enemy_aoi_id);
            if (target_obj == null)
            {
                main_role.TryAttackLinweiTarget(boss_info.enemy_aoi_id);
                return;
            }

            // Movement starts before the camp check, so the role still moves toward a target it
            // then refuses to select.
            main_role.StartMoveTo(target_obj, 5.0f, true);

            if (PluginMM.scene.CurrentBehavior.GetCamp(main_role.Data, target_obj.Data) != ObjCampType.Enemy)
            {
                BaseMM.notice.ShowTip(Lang.GetString("你已死亡，不可操作"));
                return;
            }

            PluginMM.mainRole.SetTarget(target_obj, false, true);
        }
    }
    #endregion
    #endregion
}
