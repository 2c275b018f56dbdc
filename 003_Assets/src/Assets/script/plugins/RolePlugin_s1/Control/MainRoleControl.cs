/*
 * Keeps the main role's combat target up to date and reacts when the main role or its pet attacks
 * or is attacked. UpdateTarget runs the checks: it rebinds a locked target by aoi_id, drops
 * targets that are dead or too far away, and falls back to AutoSelectTarget. Every change of
 * target goes through SetTarget, which updates the attack target, the selection highlight, the
 * cached hp and the appear-data request, and then fires dod. Attack events go through
 * FightWithMainRole, which only replaces a target that was auto-chosen.
 */
using System.Collections.Generic;
using UnityEngine;

partial class MainRoleControl : Control
{
    void UpdateTarget()
    {
        // In peace scenes nothing is checked, dropped or auto-picked.
        if (_scene_ctrl.IsPeaceScene)
        {
            return;
        }

        //检查原有目标
        if (_current_target_is_lock)
        {
            // A lock outlives its object: the kept data lets the target be found again by aoi_id
            // once it is back in view.
            if (_curent_target_data != null)
            {
                if (_current_target == null)
                {
                    ObjBehaviour lock_target = PluginMM.obj.GetObject(_curent_target_data.aoi_id, false);
                    if (lock_target != null)
                    {
                        SetTarget(lock_target, false, false);
                    }
                }

                // If the object is still not found, the lock is kept and no auto-select happens
                // until it reappears.
                if (_current_target == null)
                {
                    return;
                }

                // A dead locked target releases the lock and the nearest enemy is picked at once.
                if (_current_target.IsAnimDie)
                {
                    _current_target_is_lock = false;
                    AutoSelectTarget();
                    return;
                }

                // Comparing with the cached hp makes dod fire only when hp has changed, not on
                // every update.
                if (_current_target.Data.ui_hp != _current_target_hp)
                {
                    _current_target_hp = _current_target.Data.ui_hp;
                    if (dod != null)
                    {
                        dod();
                    }
                }

                // Appear data was missing when the target was chosen and has since arrived, so the
                // display is refreshed.
                if (!_target_has_appear && _current_target.Data.appear != null && dod != null)
                {
                    dod();
                }
                return;
            }

            // A lock without data cannot be rebound, so it is dropped and normal checks run
            // instead.
            Log.LogError("UpdateTarget: locked target has no data");
            _current_target_is_lock = false;
        }

        bool need_auto_select = false;

        if (_current_target != null)
        {
            if (_current_target.IsAnimDie)
            {
                need_auto_select = true;
            }
            else if (_current_target_is_auto && !_main_behaviour.IsNearBy(_current_target, _auto_select_distance))
            {
                //自动模式下，距离不对，去找其他人
                need_auto_select = true;
            }
            else
            {
                //判断 原有目标 距离
                bool distance_ok = _main_behaviour.IsNearBy(_current_target, 12);

                // Every unlocked target must stay within the fixed radius 12, and an auto-chosen
                // one also within _auto_select_distance.
                if (distance_ok == false)
                {
                    need_auto_select = true;
                }
                else
                {
                    if (_current_target.Data.ui_hp != _current_target_hp)
                    {
                        _current_target_hp = _current_target.Data.ui_hp;
                        if (dod != null)
                        {
                            dod();
                        }
                    }

                    if (!_target_has_appear && _current_target.Data.appear != null && dod != null)
                    {
                        dod();
                    }
                }
            }
        }
        else
        {
            //如果没有目标
            if (!_current_target_is_lock)
            {
                _curent_target_data = null;
            }
            need_auto_select = true;

            // _has_target makes dod fire once when the target vanishes instead of on every update.
            if (_has_target)
            {
                if (dod != null)
                {
                    dod();
                }
                _has_target = false;
            }
        }

        if (!need_auto_select)
        {
            return;
        }
        AutoSelectTarget();
    }

    private float GetAutoSelectDistance()
    {
        // Each profession, including the default case, gets 7.
        float dis = 7;
        switch (PluginMM.role.model.role.prof)
        {
            case 1:
                dis = 7;
                break;
            case 2:
                dis = 7;
                break;
            case 3:
                dis = 7;
                break;
            default:
                break;
        }
        return dis;
    }

    private void AutoSelectTarget()
    {
        // If no enemy is in range and this yields null, SetTarget(null) clears the current target.
        ObjBehaviour auto_target = PluginMM.obj.FindNearestEnemy(_main_behaviour, _auto_select_distance, false);

        _current_target_is_auto = true;
        SetTarget(auto_target, true, false);
    }

    /// <summary>
    /// 设置目标
    /// </summary>
    /// <param name="target">目标</param>
    /// <param name="is_auto">是否是自动选择的</param>
    /// <param name="need_lock">是否需要锁定</param>
    public void SetTarget(ObjBehaviour target, bool is_auto, bool need_lock = false)
    {
        // A non-fighter is ignored and the current target is left as it is. A null target passes
        // this check, so null clears the target.
        if (target != null && !ObjUtils.IsFighter(target.Data.aoi_type))
        {
            return;
        }

        _current_target_is_auto = is_auto;

        // Choosing the same target again skips all side effects but can still apply a lock below.
        if (target != _current_target)
        {
            _main_behaviour.AttackTarget = target;

            if (_current_target != null)
            {
                // The old target is deselected first, so that only one object is highlighted.
                _current_target.SetSelected(false);
            }

            _current_target = target;

            if (_current_target != null)
            {
                _curent_target_data = target.Data;
                _current_target_hp = _current_target.Data.ui_hp;
                _current_target.SetSelected(true);

                _target_has_appear = _current_target.Data.appear != null;

                //需要数据的时候静态调价，在确认目标之后会自动释放
                if (!_target_has_appear)
                {
                    ObjectModel obj_model = PluginMM.obj.model;

                    List<int> aoi_id_list = new List<int>();
                    aoi_id_list.Add(_current_target.Data.aoi_id);
                    obj_model.SendGetObjAppearData(aoi_id_list);
                }

                _has_target = true;
            }
            else
            {
                _curent_target_data = null;
                _current_target_hp = 0;
                _has_target = false;
            }

            if (dod != null)
            {
                dod();
            }
        }

        // The lock applies only if the target was accepted. A rejected non-fighter leaves the
        // target different, so no lock is set.
        if (_current_target != null && _current_target == target && need_lock)
        {
            LockTarget = true;
        }
    }

    void MainRoleOrPetAttackEnemyEvent(ObjBehaviour b)
    {
        FightWithMainRole(b);
    }

    void MainRoleOrPetBeAttackedEvent(ObjBehaviour attacker)
    {
        // Retargeting is tried for every attacker before the hate filters below.
        FightWithMainRole(attacker);

        //怪物攻击主角之后，将怪物加入仇恨列表
        if (attacker == null || attacker.Data.aoi_type != 1)
        {
            return;
        }

        // A hate entry is added only in scenes that show safe mode and only once the attacker's
        // appear data is loaded.
        if (!PluginMM.scene.CurrentBehavior.ShowSafeMode() || attacker.Data.appear == null)
        {
            return;
        }

        RoleAppearData role_data = attacker.Data.appear as RoleAppearData;
        if (role_data != null)
        {
            model.AddHate((long)role_data.gcid);
        }

        attacker.OnLoadWanfaData();
    }

    private void FightWithMainRole(ObjBehaviour b)
    {
        //当有人攻击主角时，打他
        if (b == null || b.IsMainRoleOrOther)
        {
            return;
        }

        // doc fires before the camp check, so any attacker that passes the first check triggers
        // it, whether or not it is an enemy.
        if (doc != null)
        {
            doc();
        }

        ObjBehaviour master = b;
        // For a pet, the camp is judged on its master. If the master is not in view, GetObject may
        // return null and the retargeting goes on.
        if (b.Data.master_aoi_id > 0)     //宠物的主人哪儿去
        {
            master = PluginMM.obj.GetObject(b.Data.master_aoi_id, false);
        }

        if (master != null
            && master.Data.aoi_type != 5
            && PluginMM.scene.CurrentBehavior.GetCamp(_main_data, master.Data) != ObjCampType.Enemy)
        {
            return;
        }

        // Being hit by the current target or its servant turns the target into a manual choice.
        // After that it is kept only within radius 12 and no longer within the auto distance.
        if (b == _current_target || (b.Master != null && b.Master == _current_target))
        {
            _current_target_is_auto = false;
            return;
        }

        // A manually chosen target is never replaced by another attacker.
        if (!_current_target_is_auto)
        {
            return;
        }

        //打怪物的仆人，那么就打怪物
        if (b.Master != null)
        {
            // When a servant attacks, its master is targeted instead.
            SetTarget(b.Master, false, false);
        }
        else if (ObjUtils.IsFighter(b.Data.aoi_type))
        {
            SetTarget(b, false, false);
        }
    }

    // 角色的宠物还活着且没有满血时可以修复
    public bool CanRepairRolePet(ObjBehaviour pet)
    {
        return pet != null && !pet.IsDead && !pet.Data.IsFullHp();
    }
}
