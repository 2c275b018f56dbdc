/*
 * Applies rune effects to the local player's damage, ties summoned beasts to a master and runs
 * their auto-attack loop, and queues coroutines for fake pet paths, item drops and gathering. Most
 * actions are built as IEnumerator coroutines and passed, with an action-source tag, to
 * SetNextCommand, DoCommandNow or PushSimulateCommand. Beast state is shared across methods
 * through _master, _beast_base, the beast skills and _attack_target. SetLocalBeastInfo sets the
 * master link; without it, GetLocalBeastSkillTarget returns null.
 */
using UnityEngine;
using entity;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using AiApi = cs.action_interface;

public partial class ObjBehaviour : MonoBehaviour
{
    /// <summary>
    /// A plant counts as alive exactly while AppearVisibleLogic is true.
    /// </summary>
    public bool IsPlantAlive
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return AppearVisibleLogic; }
    }

    #region 主角血量修改代码

    /// <summary>
    /// 本地自动战斗修改玩家血量。
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public long LocalChangeHp(ref int change_hp, out byte hp_index, bool relive_pet = false)
    {
        long extn = 0;
        float rand = 0.0f;
        float percent = 1.0f;
        // Rune adjustments apply only to damage (a negative change) on a locally AI-driven object
        // while the current scene enables dragon fight effects. Healing and every other case go
        // unchanged to Data.LocalChangeHp.
        if (change_hp < 0 && _is_local_ai && PluginMM.scene.CurrentBehavior.DragonFightEffectEnable())
        {
            long curhp = Data.GetOutHp();
            //致命伤害时按概率免死
            if (curhp < -1 * change_hp && RuneEffect != null && RuneEffect.rune_no_dead > 0)
            {
                rand = UnityEngine.Random.Range(0f, 1f);
                if (RuneEffect.rune_no_dead >= rand)
                {
                    RecvAddBuffer(40000023);
                    // Damage is rewritten so 100 HP remain: curhp 500 and change -800 give -400.
                    // With curhp 60, the result is +40, which is clamped to 0. Because change_hp
                    // is a ref, the caller sees the reduced value, and the early return skips the
                    // cap.
                    change_hp = (int)(-1 * (curhp - 100));
                    if (change_hp > 0)
                    {
                        change_hp = 0;
                    }
                    extn = Data.LocalChangeHp(change_hp, out hp_index, relive_pet);
                    return extn;
                }
            }
            // 单次伤害上限
            if (RuneEffect != null && RuneEffect.rune_maxharm_by_target_maxhp > 0)
            {
                // The cap is a fraction of max HP. For example, rune 0.7 gives percent 0.3, so
                // with max HP 10000 a hit of -5000 becomes -3000.
                percent = 1.0f - RuneEffect.rune_maxharm_by_target_maxhp;
                if (HasBeZhichan)
                {
                    // Under HasBeZhichan the allowed fraction doubles, for example 0.3 becomes
                    // 0.6, but never exceeds 0.95 of max HP.
                    percent *= 2f;
                    if (percent > 0.95f)
                    {
                        percent = 0.95f;
                    }
                }
                int r = (int)(Data.GetOutMaxHp() * percent);
                if (r < -1 * change_hp)
                {
                    change_hp = -1 * r;
                }
            }
        }
        extn = Data.LocalChangeHp(change_hp, out hp_index, relive_pet);
        return extn;
    }
    #endregion //主角血量修改代码

    #region 生物方法
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetLocalBeastInfo(ObjBehaviour master, int duration/* 毫秒 */, bool is_qiyu)
    {
        IsQiyuSummon = is_qiyu;
        _master = master;
        // The expiry is an absolute game-time timestamp in milliseconds, since duration is added
        // to the current game time.
        _local_beast_etime = TimeUtils.GetGameTimeMs() + duration;
        _beast_base = DB.BeastBaseMap[Data.base_id];
        // Qiyu summons keep the master reference but are not stored in either of the master's
        // beast slots.
        if (is_qiyu)
        {
            return;
        }

        // A master holds at most one following (moveable) beast and one stationary beast. A new
        // beast of the same kind removes the previous object from the scene before taking its
        // slot.
        if (_beast_base.is_follow == 1)
        {
            if (master._local_follow_moveable_beast != null)
            {
                PluginMM.obj.RemoveObject(master._local_follow_moveable_beast.Data.aoi_id);
            }
            master._local_follow_moveable_beast = this;
            _is_moveable_beast = true;
        }
        else
        {
            if (master._local_follow_unmoveable_beast != null)
            {
                PluginMM.obj.RemoveObject(master._local_follow_unmoveable_beast.Data.aoi_id);
            }
            master._local_follow_unmoveable_beast = this;
        }
    }

    /// <summary>
    /// 生物技能使用。
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void BeastAutoAttack()
    {
        bool can_action = _scene_behavior.CanAction();
        if (!can_action)
            return;
        // Base and skill data are re-read on every call. Skill 2 is loaded only for a positive id,
        // so otherwise it keeps its earlier value.
        _beast_base = DB.BeastBaseMap[Data.base_id];
        _beast_skill_1 = DB.SkillBaseMap[_beast_base.skill_id1];
        if (_beast_base.skill_id2 > 0)
            _beast_skill_2 = DB.SkillBaseMap[_beast_base.skill_id2];
        // The dead check comes after the lookups, so a dead beast still refreshes its skill fields
        // but queues nothing.
        if (IsDead)
        {
            return;
        }
        UnMoveableBeastAttackDistance = _beast_skill_1.distance;
        // The guard loop is queued as a Move-type command. It takes its attack range from skill
        // 1's distance.
        SetNextCommand(AiApi.CS_ACTION_SOURCE.PLANT_SKILL_AI, ObjBehaviour.CmdType.Move, _UnMoveableGuard());
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private IEnumerator _UnMoveableGuard()
    {
        while (!IsDead)
        {
            var e = _GetUnMoveGuardBeastSkillTarget();
            // With no enemy in range, the loop waits one frame and searches again, so it polls
            // every frame until the beast dies.
            if (e == null)
            {
                yield return null;
                continue;
            }
            if (!IsDead)
            {
                // Each frame with a target queues one skill command. It carries the target's aoi
                // id, position, skin and the id from GetRealEntityId, which is the master id for
                // summons.
                SetNextCommand(AiApi.CS_ACTION_SOURCE.PLANT_SKILL_AI, CmdType.StartXijiezauberSkill,
                   PerformZauberSkill.Create(e.Data.aoi_id, e.Data.pos.x, e.Data.pos.y, e.GetRealEntityId(), (uint)e.Data.skin));
                yield return null;
            }
        }
    }

    /// <summary>
    /// 取得指定技能的合理目标
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private ObjBehaviour GetLocalBeastSkillTarget(SkillBase skill)
    {
        if (skill == null)
            return null;
        if (_master == null)
            return null;
        if (!CanUseSkill(skill))
            return null;

        // effect_sort_id chooses the target kind: 0 an attackable enemy, 1 the master while not at
        // full HP, 2 the master once dead. Any other value yields no target.
        switch (skill.effect_sort_id)
        {
            case 0:
                ObjBehaviour result = GetUnMoveableBeastEnemyTarget(skill.distance);
                if (result != null && result.IsCanBeAttack())
                    return result;
                return null;
            case 1:
                if (!_master.Data.IsFullHp())
                    return _master;
                return null;
            case 2:
                if (_master.IsDead)
                    return _master;
                return null;
            default:
                return null;
        }
    }

    /// <summary>
    /// 优先攻击主人范围内的目标，其次自己的目标，最后找最近的敌人
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private ObjBehaviour GetUnMoveableBeastEnemyTarget(float raduis)
    {
        // Range checks add the target's body_size to the radius, so large bodies can be hit from
        // farther away. The chosen target is cached in _attack_target.
        if (_master != null && _master._attack_target != null)
        {
            float distance = VectorUtils.Distance2D(_master._attack_target.Data.pos, Data.pos);
            if (distance < raduis + _master._attack_target.body_size)
            {
                _attack_target = _master._attack_target;
                return _attack_target;
            }
        }

        if (_attack_target != null && VectorUtils.Distance2D(_attack_target.Data.pos, Data.pos) < raduis + _attack_target.body_size)
        {
            return _attack_target;
        }

        // The fallback search result, even null, overwrites the cached target.
        _attack_target = PluginMM.obj.FindNearestEnemy(this, raduis, false);
        return _attack_target;
    }

    #endregion
    #region 宠物假行为

    /// <summary>
    /// 模拟宠或者NPC动作路径
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void StartFakeAction(List<Vector2> nodes, List<Vector2> end_nodes)
    {
        // Current motion is stopped first so the wander path is not queued behind an old command.
        StopNow();
        SetNextCommand(AiApi.CS_ACTION_SOURCE.PETACTION_SUB_MOVE, CmdType.Move, _StartFakeAction(nodes, end_nodes));
    }

    #endregion

    #region 掉落物品

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void StartDropItem()
    {
        // DoCommandNow runs the drop coroutine immediately instead of queueing it like
        // SetNextCommand.
        DoCommandNow(AiApi.CS_ACTION_SOURCE.DROPITEM_IN_POS, _DoDropItem());
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private IEnumerator _DoDropItem()
    {
        yield return _PlayDropFromSky();
    }

    //模拟掉落物品
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TestDropFromSky()
    {
        // Spawns an item object at the main role's position with aoi_id 0. It is given a disappear
        // time 10000 ms after the current server time.
        ObjData obj_data;
        ObjBehaviour target;
        ItemAppearData appear;

        obj_data = new ObjData();
        obj_data.base_id = 21010340;

        appear = new ItemAppearData();
        appear.item_type = 1;
        appear.SetBaseId(21010340);
        appear.disappear_time = TimeUtils.GetServerTimeMs() + 10000;
        appear.life_time = 10;

        target = PluginMM.mainRole.GetMainRole();

        obj_data.pos = target.Data.pos;
        obj_data.aoi_id = 0;
        obj_data.appear = appear;
        obj_data.aoi_type = entity.AoiObjectType.AOI_OBJECT_TYPE_ID_ITEM;

        PluginMM.obj.AddObject(obj_data, true);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private IEnumerator _PlayDropFromSky()
    {
        // The animation starts from the drop_start_pos stored in the object's appear data.
        yield return _PlayDropItemAnim(Data.appear.drop_start_pos.Vec3());
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private IEnumerator _PlayDropItemAnim(Vector3 drop_start_pos)
    {
        // Yields a single frame and ends.
        yield return null;
    }

    #endregion

    #region 宠物采集或建造工种
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool PlayCaijiAnim(float duration)
    {
        // Non-client objects always accept gathering as a simulated command. Client objects refuse
        // while restricted or running a fighting command.
        if (!_is_client)
        {
            PushSimulateCommand(AiApi.CS_ACTION_SOURCE.CAIJI_SCENE_ITEM, CmdType.Action, _PlayCaijiAnim(duration));
            return true;
        }
        if (IsRestric())
        {
            return false;
        }
        if (IsFightingCommand())
        {
            return false;
        }
        SetNextCommand(AiApi.CS_ACTION_SOURCE.CAIJI_SCENE_ITEM, CmdType.Action, _PlayCaijiAnim(duration));
        return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private IEnumerator _PlayCaijiAnim(float duration)
    {
        float timer = 0;
        // The timer grows by gmt_delta_time each frame until it reaches duration; a duration of
        // zero or less ends at once.
        while (timer < duration)
        {
            timer += TimeUtils.gmt_delta_time;
            yield return null;
        }
    }

    #endregion

    // 被攻击事件
    public static event Action<ObjBehaviour> MainRoleOrPetBeAttackedEvent { add { dzm += value; } remove { dzm -= value; } } // OnHit calls dzm

    // 不能移动的灵兽: 攻击范围内最近的敌人
    [MethodImpl(MethodImplOptions.NoInlining)]
    private ObjBehaviour _GetUnMoveGuardBeastSkillTarget()
    {
        // Searches only within the range BeastAutoAttack copied from skill 1.
        return PluginMM.obj.FindNearestEnemy(this, UnMoveableBeastAttackDistance, false);
    }

    // 模拟的动作路径: 在节点间游荡
    [MethodImpl(MethodImplOptions.NoInlining)]
    private IEnumerator _StartFakeAction(List<Vector2> nodes, List<Vector2> end_nodes)
    {
        // Returns MoveWander's enumerator directly, so the fake action is the wander movement
        // across the given nodes.
        return MoveWander(nodes, end_nodes);
    }

    // 真正的实体: 召唤物、宠物等算它们主人的
    [MethodImpl(MethodImplOptions.NoInlining)]
    public int GetRealEntityId()
    {
        // Returns Data.SelfMasterId, so actions by summons and pets are credited to their owner.
        return Data.SelfMasterId;
    }
}
