/*
 * Keeps the player's own character in step with game state. It handles mounting and dismounting,
 * fight-pet attributes and star, target reselection when the map mask changes, camp and HP-rate
 * queries, touch and buff actions on static objects, robot follower upkeep, and level, exp and Vit
 * UI feedback. Most methods read the shared _main_behaviour and its Data; some guard against it
 * being null while others assume it is set. Local appearance changes are pushed to the behaviour
 * through OnChangeAppearData, and server-side actions go through PluginMM models.
 */
using entity;
using PackArena;
using PackChat;
using PackCounters;
using PackHorse;
using UnityEngine;
using System;
using PackSkill;


internal partial class MainRoleControl : Control
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void CheckUnderHorse()
    {
        if (_main_data == null || _main_data.appear == null)
        {
            return;
        }
        RoleAppearData appear_data = _main_data.appear as RoleAppearData;
        // A positive dragon_train_id leaves the mount state untouched.
        if (appear_data.dragon_train_id > 0)
        {
            return;
        }
        bool is_not_on_horse;
        // The role counts as mounted when it has a horse id or an equipped horse skin; otherwise a
        // positive dragon_star_id also counts. Example: horse_id 0, skin 0, dragon_star_id 3 gives
        // is_not_on_horse false, so the horse data is cleared.
        if (appear_data.horse_id > 0 || appear_data.horse_skin_equip_id > 0)
        {
            is_not_on_horse = false;
        }
        else
        {
            is_not_on_horse = appear_data.dragon_star_id <= 0;
        }
        if (is_not_on_horse)
        {
            return;
        }
        // Appearance is cleared and the behaviour refreshed before the dismount request is sent,
        // so the visible model changes first.
        ObjUtils.ClearHorseData(appear_data);
        _main_behaviour.OnChangeAppearData();
        PluginMM.zuoqi.model.RideHorseReq(false);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void CheckOnHorse(bool need_peace = true)
    {
        if (_main_behaviour.Data.appear == null)
        {
            return;
        }
        if (!PluginMM.zuoqi.model.HasHorse())
        {
            return;
        }
        // With need_peace true (the default), a ride is only requested when the scene's safe_mode
        // is 1; passing false skips this scene check.
        if (need_peace && PluginMM.scene.model.scene_base.safe_mode != 1)
        {
            return;
        }
        RoleAppearData appear_data = _main_behaviour.Data.appear as RoleAppearData;
        // A nonzero horse_id means the role is already mounted, so no duplicate ride request is
        // sent.
        if (appear_data.horse_id != 0)
        {
            return;
        }
        PluginMM.zuoqi.model.RideHorseReq(true);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void OnHorseJinhuaRespEvent()
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void HandleOnPetUpdate(entity.ChPet t1)
    {
        // Only updates for the current fight pet are handled; the reference comparison against
        // GetFightPet(true) filters out other pets as well as null.
        bool flag = t1 == null || (object)t1 != (object)PluginMM.pet.model.GetFightPet(true);
        if (flag)
        {
            return;
        }
        if (_main_role_pet != null && _main_behaviour.Data.fight_attrib != null)
        {
            // Pet fight attributes are rebuilt from the pet plus the owner's kill_force and level,
            // so they track the role's current values.
            _main_role_pet.Data.fight_attrib = FightAttribFunc.CreateFightAttrib(t1, _main_behaviour.Data.fight_attrib.kill_force, _main_behaviour.Data.fight_attrib.level);
        }
        if (_main_role_pet == null || _main_role_pet.Data.appear == null)
        {
            return;
        }
        (_main_role_pet.Data.appear as PetAppearData).star = t1.star;
        // The star is copied before the head and nick are refreshed, so the shown star matches the
        // pet data.
        _main_role_pet.UpdateHead_Nick();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void HandleMapMaskChangeEvent()
    {
        if (_main_behaviour != null)
        {
            _main_behaviour.OnMapMaskChange();
        }
        ObjBehaviour target = GetMainRoleTarget();
        if (target == null)
        {
            return;
        }
        float[] path = PluginMM.scene.FindPath(_main_behaviour.Data.Pos2.x, _main_behaviour.Data.Pos2.y, target.Data.Pos2.x, target.Data.Pos2.y, 0f, 0u, false);
        // FindPath returning null means no route to the target under the new mask. A non-null path
        // keeps the current target; otherwise any lock is released and the next target is
        // selected.
        if (path != null)
        {
            return;
        }
        if (_current_target_is_lock)
        {
            LockTarget = false;
        }
        SelectNextTarget();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static ObjSkillData GetRoleSkillData(object data)
    {
        return PluginMM.skill.model.GetSkillData();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public ObjCampType GetCampType(ObjData target)
    {
        ObjCampType rt_type;
        // Camp is decided by the current scene behaviour comparing the main role with the target.
        // Before a main role exists, every target is Neutral.
        if (_main_behaviour != null)
        {
            ObjData main_data = _main_behaviour.Data;
            rt_type = PluginMM.scene.CurrentBehavior.GetCamp(main_data, target);
        }
        else
        {
            rt_type = ObjCampType.Neutral;
        }
        return rt_type;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public float GetBloodRate()
    {
        // Returns 1 when there is no main behaviour or the data is missing or has hp at or below
        // 0, returns 0 when dead, and otherwise returns the UI percentage from
        // GetTotalUIHpPercent.
        float hp_rate;
        if (_main_behaviour == null)
        {
            hp_rate = 1f;
        }
        else if (_main_behaviour.IsDead)
        {
            hp_rate = 0f;
        }
        else
        {
            ObjData objectData_self = _main_behaviour.Data;
            if (objectData_self == null || objectData_self.hp <= 0)
            {
                hp_rate = 1f;
            }
            else
            {
                hp_rate = objectData_self.GetTotalUIHpPercent();
            }
        }
        return hp_rate;
    }

    public bool IsDead
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            // There is no null guard here, unlike GetBloodRate, so callers need a main role set.
            return _main_behaviour.IsDead;
        }
    }

    public bool IsIdle
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            return _main_idle_state;
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool OnStaticObjTouch()
    {
        // Returns true only when the behaviour allowed the touch. A moving role is stopped first,
        // so the touch action starts from standstill.
        bool touch_success = false;
        if (_main_behaviour.CanTouchAction())
        {
            if (_main_behaviour.IsMoving)
            {
                _main_behaviour.StopNow();
            }
            _main_behaviour.TouchAction();
            touch_success = true;
        }
        return touch_success;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnStaticObjDropBuff(int buff_id)
    {
        if (_main_behaviour == null)
        {
            return;
        }
        // Buff expiry is an absolute game time: the buff's configured duration plus the current
        // game time in ms. Example: duration 5000 at game time 100000 gives 105000.
        long time_at = DB.BufferBaseMap[buff_id].duration + TimeUtils.GetGameTimeMs();
        _main_behaviour.RecvAddBuffer(buff_id, time_at, 0, false);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void AddRobot(ObjBehaviour robots)
    {
        // Keyed by aoi_id, so a later robot with the same id replaces the earlier one.
        _robots[robots.Data.aoi_id] = robots;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void CheckFollower()
    {
        if (_main_behaviour.IsDead)
        {
            return;
        }
        // CheckFreq throttles the rest of the method under this key to at most once per 3000 ms;
        // calls in between return early.
        if (TimeUtils.CheckFreq("MainRoleControl.CheckFollower", 3000) == false)
        {
            return;
        }
        if (_main_behaviour.IsDead)
        {
            return;
        }
        if (_scene_ctrl.model.scene_base.is_local_ai == 1)
        {
            return;
        }
        // has_pet is false only when FightCPid is positive and no pet object exists yet. In that
        // case LahuiObject is called for the main role's aoi_id.
        bool has_pet = PluginMM.pet.model.FightCPid <= 0 || _main_role_pet != null;
        if (!has_pet)
        {
            _obj_ctrl.model.LahuiObject(_main_data.aoi_id, 2, 0);
        }
        // Only robots registered through AddRobot are checked. A registered key holding null gets
        // LahuiObject with that key, and a robot whose server info reports a fight pet but which
        // has no FightPet object gets the call for its own aoi_id.
        foreach (var item in _obj_ctrl.model.RobotsInfo)
        {
            if (_robots.ContainsKey(item.Key) == false)
            {
                continue;
            }
            if (_robots[item.Key] == null)
            {
                _obj_ctrl.model.LahuiObject(_main_data.aoi_id, 3, item.Key);
                continue;
            }
            ObjBehaviour robot = _robots[item.Key];
            if (!PluginMM.obj.model.RobotHasFightPet(robot.Data.aoi_id))
            {
                continue;
            }
            if (robot.FightPet != null)
            {
                continue;
            }
            _obj_ctrl.model.LahuiObject(robot.Data.aoi_id, 2, 0);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void SetAsMainRole(ObjBehaviour obj)
    {
        // Asserts that no main behaviour is set yet and that role data exists, so this is meant to
        // run once per main role.
        Assert.AssertTrue(_main_behaviour == null, null);
        entity.Character role_info = PluginMM.role.model.role;
        Assert.AssertTrue(role_info != null, null);
        // Fight attributes and HP come from the role record. appear_data.max_hp is copied from
        // obj.Data before SetObjectHp runs, so it holds the value from before that call.
        obj.Data.fight_attrib = FightAttribFunc.CreateFightAttrib(role_info);
        RoleAppearData appear_data = obj.Data.appear as RoleAppearData;
        appear_data.max_hp = obj.Data.max_hp;
        obj.Data.SetObjectHp(role_info.max_hp, role_info.max_hp2, role_info.max_hp3);
        PluginMM.scene.model.my_aoi_id = obj.Data.aoi_id;
        appear_data.nick = PluginMM.role.model.role.nick;
        SoundManager.SetTarget(obj.transform, 2f);
        // The object is flagged as main role before OnAddMainRole and the data-change hook run.
        obj.SetAsMainRole();
        OnAddMainRole(obj);
        OnMainRoleDataChange();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void OnTmpSkillChange()
    {
        // Drops the cached skill data so it is not reused after the change, then resets auto
        // fight.
        _main_behaviour.Data._cache_skill_data = null;
        _main_behaviour.ResetAutoFight();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void UpdateTili()
    {
        TimeUtils.CheckFreq("MainRoleControl.UpdateTili", 1000);
        long now_ms = TimeUtils.GetServerTimeMs();
        // Server time in ms is divided by 1000 for GetTimeFromStamp, and the hour chooses the
        // counter. Hours 12 to 17 check counter 20, hours 18 to 23 check counter 21, and any other
        // hour leaves the flag false.
        DateTime now_time = TimeUtils.GetTimeFromStamp(now_ms / 1000);
        int hour = now_time.Hour;
        var top_menu = PluginMM.mainui.top_menu;
        bool has_time_en = false;
        if (hour >= 12 && hour < 18)
        {
            PackCounters.counter counter = PluginMM.counter.GetCounter(20);
            // A counter whose now_storeup_count differs from count turns the flag on. Example: at
            // 14:00 with now_storeup_count 2 and count 1, the Vit entry is opened and its effect
            // played.
            if (counter != null && counter.now_storeup_count - counter.count != 0)
            {
                has_time_en = true;
            }
        }
        if (hour >= 18 && hour <= 23)
        {
            PackCounters.counter vit_ex_counter = PluginMM.counter.GetCounter(21);
            if (vit_ex_counter != null && vit_ex_counter.now_storeup_count - vit_ex_counter.count != 0)
            {
                has_time_en = true;
            }
        }
        // Both calls get the same flag, so the Vit entry's open state and effect always agree.
        top_menu.SetLogicOpen(TopMenuType.Vit, has_time_en);
        top_menu.PlayEffect(TopMenuType.Vit, has_time_en);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void HandleRoleLevelUpEvent()
    {
        int level = PluginMM.role.model.role.level;
        SceneEffect.PlayLevelUp(level);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool IsSameArea(ulong gcid)
    {
        // Two gcids are in the same area when GetAidByGcid maps both to the same id. The
        // comparison is against the role's own gcid.
        int r_aoi_id = ObjUtils.GetAidByGcid(gcid);
        int self_aoi_id = ObjUtils.GetAidByGcid(PluginMM.role.model.role.gcid);
        return r_aoi_id == self_aoi_id;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void HandleRoleExpUpEvent(int t1)
    {
        int scene_sort_id = PluginMM.scene.model.scene_base.scene_sort_id;
        // Exp gain is shown only in scenes whose scene_sort_id is 2 or 31; every other scene
        // returns early.
        bool is_hide_exp = scene_sort_id != 2 && scene_sort_id != 31;
        if (is_hide_exp)
        {
            return;
        }
        PluginMM.mainui.prop_change_panel.PlayExp(t1);
    }

}
