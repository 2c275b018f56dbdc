/*
 * Manages the main role's current target and its response to taps. SelectNextTarget walks forward
 * through _change_target_list, a history of recent picks kept while picks come less than 2 seconds
 * apart, and asks PluginMM.obj.FindEnemyTarget for a new target once the history runs out.
 * SelectLastTarget walks the same history backward, using a 5-second window. LockTarget holds a
 * lock flag that peace scenes will not change and raises LockTargetChangeEvent when it flips,
 * while TargetChangeEvent fires when the target's aoi id is in a disappear list. Taps on objects
 * are routed by camp and aoi_type, and ground taps, in the editor only, path the role toward the
 * point.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

internal partial class MainRoleControl : Control
{
    Action dod, doe; // the delegates of TargetChangeEvent and LockTargetChangeEvent

    /// <summary>
    /// Lock-free subscribe: each pass combines the handler into a snapshot of dod, and
    /// CompareExchange stores the result only if dod still holds that snapshot. Otherwise it
    /// retries with the value it got back, so concurrent subscribers are not lost.
    /// </summary>
    public event Action TargetChangeEvent
    {
        add
        {
            Action action;
            Action action2 = this.dod;
            do
            {
                action = action2;
                Action value2 = (Action)Delegate.Combine(action, value);
                action2 = System.Threading.Interlocked.CompareExchange<Action>(ref this.dod, value2, action);
            }
            while (action != action2);
        }
        remove
        {
            Action action;
            Action action2 = this.dod;
            do
            {
                action = action2;
                Action value2 = (Action)Delegate.Remove(action, value);
                action2 = System.Threading.Interlocked.CompareExchange<Action>(ref this.dod, value2, action);
            }
            while (action != action2);
        }
    }

    /// <summary>
    /// Same compare-and-retry pattern as TargetChangeEvent, applied to doe.
    /// </summary>
    public event Action LockTargetChangeEvent
    {
        add
        {
            Action action;
            Action action2 = this.doe;
            do
            {
                action = action2;
                Action value2 = (Action)Delegate.Combine(action, value);
                action2 = System.Threading.Interlocked.CompareExchange<Action>(ref this.doe, value2, action);
            }
            while (action != action2);
        }
        remove
        {
            Action action;
            Action action2 = this.doe;
            do
            {
                action = action2;
                Action value2 = (Action)Delegate.Remove(action, value);
                action2 = System.Threading.Interlocked.CompareExchange<Action>(ref this.doe, value2, action);
            }
            while (action != action2);
        }
    }

    /// <summary>
    /// False whenever no live behaviour is held, even if _curent_target_data is still set.
    /// </summary>
    public bool CurrentTargetInScope { get { return _current_target != null; } }

    /// <summary>
    /// Prefers the live behaviour's Data and falls back to the stored _curent_target_data, so the
    /// result can be null.
    /// </summary>
    public ObjData GetMainRoleTargetData()
    {
        ObjData res = null;
        if (_current_target != null)
            res = _current_target.Data;
        else
            res = _curent_target_data;
        return res;
    }

    /// <summary>
    /// Acts only while locked with stored data, and the break raises TargetChangeEvent at most once
    /// per call even if the id repeats.
    /// </summary>
    void OnObjDisAppear(List<int> list)
    {
        if (LockTarget && _curent_target_data != null)
        {
            foreach (var i in list)
            {
                if (i == _curent_target_data.aoi_id)
                {
                    if (dod != null)
                        dod();
                    break;
                }
            }
        }
    }

    public ObjBehaviour GetMainRoleTarget()
    {
        return _current_target;
    }

    public bool LockTarget {
        get { return _current_target_is_lock; }
        // In a peace scene both locking and unlocking are refused, and only an unlock attempt
        // shows the tip.
        set
        {
            // 和平模式下不可取消锁定
            if (_scene_ctrl.IsPeaceScene)
            {
                if (!value)
                    BaseMM.notice.ShowTip(Lang.GetString("SCENE_PEACEMODE_NOUNLOCK"), false, false);
                return;
            }

            // The event fires only on a real change, so setting the same value twice raises
            // nothing.
            if (_current_target_is_lock != value)
            {
                _current_target_is_lock = value;
                if (doe != null)
                    doe();
            }

            // Locking clears the auto flag, while unlocking leaves it as it was.
            if (value)
                _current_target_is_auto = false;
        }
    }

    public void SelectDefaultTarget(float distance)
    {
        var target = PluginMM.obj.FindRoleDefaultTarget(_main_behaviour, distance);
        SetTarget(target, false, false);
    }

    public void SelectNextTarget()
    {
        if (_scene_ctrl.IsPeaceScene)
            return;

        LockTarget = false;

        bool is_enemy_target = false;
        int new_target_index;

        // Example: last pick at t=10 and this call at t=12.5 gives 2.5 > 2, so the history is
        // dropped and a new cycle begins.
        bool tick_time_out = (Time.time - _last_set_target_time) > 2.0f;
        if (tick_time_out)
        {
            _change_target_list.Clear();
        }

        // An empty history is seeded with the current target, so cycling starts from it.
        bool is_new = _change_target_list.Count == 0 && _current_target != null;
        if (is_new)
        {
            _change_target_list.Add(_current_target);
        }

        if (_current_target != null && _change_target_list.Contains(_current_target))
        {
            ObjBehaviour new_target_2 = null;
            new_target_index = _change_target_list.IndexOf(_current_target);
            new_target_index++;
            // Scans later history entries and skips those that compare null, which includes
            // destroyed Unity objects.
            while (new_target_index < _change_target_list.Count - 1)
            {
                new_target_2 = _change_target_list[new_target_index];
                if (new_target_2 != null)
                {
                    //在数组中找出了目标
                    SetTarget(new_target_2, false, false);
                    return;
                }
                new_target_index++;
            }
        }

        var new_target = PluginMM.obj.FindEnemyTarget(_main_behaviour,
                                                      _change_target_list,
                                                      12f, //自动搜敌范围
                                                      out is_enemy_target);

        // An enemy hit restarts the history, so the cycle begins at that enemy.
        if (is_enemy_target)
        {
            _change_target_list.Clear();
        }

        _last_set_target_time = Time.time;

        // Only a found target is recorded, but SetTarget is still called when nothing was found.
        if (new_target)
        {
            //找出了目标
            _change_target_list.Add(new_target);
        }
        SetTarget(new_target, false, false);
    }

    public void SelectLastTarget()
    {
        if (_scene_ctrl.IsPeaceScene)
            return;

        LockTarget = false;

        // Backward stepping uses a wider window than forward cycling: 5 seconds instead of 2.
        if ((Time.time - _last_set_target_time) > 5.0f)
        {
            _change_target_list.Clear();
        }

        // If the current target is not in the history, a target is sought only when none is held,
        // and an existing target is otherwise kept.
        if (_change_target_list.Count == 0 || !_change_target_list.Contains(_current_target))
        {
            if (_current_target == null)
                SelectNextTarget();
            return;
        }

        // If the current target is at index 0, the loop never runs and the target stays unchanged.
        int is_new = _change_target_list.IndexOf(_current_target);
        is_new--;

        while (is_new >= 0)
        {
            ObjBehaviour new_target = _change_target_list[is_new];

            if (new_target)
            {
                SetTarget(new_target, false, false);
                return;
            }
            is_new--;
        }
    }


    /// <summary>
    /// Clears all target state and the history, and refreshes the auto-select distance.
    /// </summary>
    void InitCurrentTarget()
    {
        _current_target = null;
        _curent_target_data = null;
        _current_target_is_lock = false;
        _change_target_list.Clear();
        _auto_select_distance = GetAutoSelectDistance();
    }

    #region 点击对象
    public void OnTouchObject(ObjBehaviour target)
    {
        // Runs before the input checks, so it happens even when the tap is then ignored.
        DoOpertion();

        if (!CanInput())
            return;

        if (!PluginMM.scene.CurrentBehavior.CanAction())
            return;

        var campType = GetCampType(target.Data);
        var isEnemy = campType == ObjCampType.Enemy;

        if (isEnemy)
        {
            // Enemy aoi_type 20 starts a touch transfer instead of targeting.
            if (target.Data.aoi_type == 20)
            {
                PluginMM.autoPlay.StartTouchTransfer(target, true);
                return;
            }

            var target_kind = target.Data.aoi_type;
            switch (target_kind)
            {
                // Only enemies of kinds 1, 3 and 5 become targets, and the third SetTarget
                // argument is true here.
                case 1:
                case 3:
                case 5:
                    SetTarget(target, false, true);
                    return;
            }
            return;
        }

        switch (target.Data.aoi_type)
        {
            case 1:
                // Type 1 non-enemies are viewed only when the scene's safe_mode is 1.
                if (PluginMM.scene.model.scene_base.safe_mode == 1)
                    PluginMM.other_role.ViewObj(target);
                break;
            case 6:
                PluginMM.scene.CurrentBehavior.OnTouchNpc(target);
                break;
        }
    }
    #endregion

    #region 点击地面
    public void OnTouchTerrain(Vector3 pos)
    {
        // Ground taps move the role only in the editor.
        if (!Application.isEditor)
            return;

        DoOpertion();

        if (!CanInput())
            return;

        var source = _main_behaviour.transform.position;
        // Converts the world x/z position to the 2D coordinates used for pathfinding.
        Vector2 source_point = new Vector2(source.x, source.z);
        Vector2 target_point = new Vector2(pos.x, pos.z);
        // Negative coordinates are clamped to 0, so a tap at (-3, 5) paths to (0, 5).
        if (target_point.x < 0)
        {
            target_point.x = 0;
        }
        if (target_point.y < 0)
        {
            target_point.y = 0;
        }

        var path = PluginMM.scene.FindPath(source_point.x, source_point.y, target_point.x, target_point.y, 0f, 0u, false);
        if (path != null)
        {
            _main_behaviour.StartMoveTo(target_point.x, target_point.y, path, 0u, true);
            SceneEffect.PlayMoveTargetEffect(pos, true);
            return;
        }

        // With no path, the role heads for the farthest passable point along the line instead.
        target_point = PluginMM.scene.GetFarestPassable(source_point.x, source_point.y, target_point.x, target_point.y, false);
        // Moves only when that point is at least 1 unit away, since squared distance ≥ 1 means
        // distance ≥ 1.
        if ((source_point - target_point).sqrMagnitude >= 1f)
        {
            _main_behaviour.StartMoveTo(target_point.x, target_point.y, null, 0u, true);
            SceneEffect.PlayMoveTargetEffect(PluginMM.scene.GetPos(target_point.x, target_point.y), true);
        }
        // Runs whenever no path was found, with false, whether or not the role moved.
        SceneEffect.PlayMoveTargetEffect(pos, false);
    }
    #endregion
}
