/*
 * Handles a timed whirlwind-slash state for this object, along with the checks that decide whether
 * it counts as dead, idle, attackable or able to attack. The state is held in
 * m_xunfengzhan_end_time: a positive value later than the current game time means it is active.
 * While that holds, repeated UpdateXuanfengzhan calls on a local-AI object damage every enemy
 * within radius 3 at most once per 500 ms. Each hit runs LocalFight_OnXuanFengZhanAttack on the
 * target, which computes and applies the damage and then calls OnXuanfengZhanHarm to show it.
 * CanAttack returns false while the state is active.
 */
using System;
using System.Runtime.CompilerServices;
using BuildDefine;
using entity;
using UnityEngine;
using Object = UnityEngine.Object;

public partial class ObjBehaviour : MonoBehaviour
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ClearXuanFengZhan()
    {
        // Zeroing the end time first means InXuanFengzhan is already false when
        // OnXuanFengZhanLeave listeners run.
        m_xunfengzhan_end_time = 0;
        RemoveAttachment(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(429448));
        Notice(ObjNotice.OnXuanFengZhanLeave);
    }

    // 旋风斩追目标时: 还在旋风斩中且目标还活着就继续追
    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool _XuanFengzhanMoveCheck()
    {
        return InXuanFengzhan() && AttackTarget != null && !AttackTarget.IsDead;
    }

    /** 是否处于旋风瞻状态中*/
    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool InXuanFengzhan()
    {
        bool isShowEffect = false;
        // An end time of zero or below means the state was never started or was cleared, so the
        // game clock is not read.
        bool isActive = m_xunfengzhan_end_time > 0;
        if (isActive)
        {
            // Example: with end time 5000, game time 4999 gives true and 5000 gives false.
            isActive = m_xunfengzhan_end_time > TimeUtils.GetGameTimeMs();
            if (isActive)
            {
                isShowEffect = true;
            }
        }
        return isShowEffect;
    }

    /** 旋风斩的效果执行*/
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void LocalFight_OnXuanFengZhanAttack(ObjBehaviour attacker, entity.SkillBase skill_base, entity.SkillDetail detail)
    {
        // off_hp from the damage calculation is later passed on as the action id byte.
        int damage = FightUtils.GetAttackHarm(attacker, this, skill_base, detail, out int off_hp);
        if (PluginMM.arena.test_fighting_trace_detail)
        {
            PluginMM.arena.LogTestFight("特殊技能飞入战斗计算，施法者=" + attacker.name + "被施法者" + this.name + "伤害值" + damage);
        }
        // damage is passed by ref, so the amount forwarded below is whatever LocalChangeHp leaves
        // in it. hp_index reports which hp slot changed.
        LocalChangeHp(ref damage, out var hp_index, false);
        OnXuanfengZhanHarm(attacker, damage, hp_index, (byte)off_hp, skill_base);
    }

    /** 发送旋风斩的执行伤害*/
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnXuanfengZhanHarm(ObjBehaviour attacker, int change_hp, byte hp_index, byte action_id, entity.SkillBase skill_base)
    {
        // Objects not run by local AI only get the generic OnHit with no wound type. Local-AI
        // objects are woken, record the fixed harm with that slot's current hp, and add it to the
        // tollgate harm panel.
        bool tmp = !_is_local_ai;
        if (tmp)
        {
            OnHit(attacker, change_hp, action_id, WoundType.WT_NONE, skill_base, 0);
        }
        else
        {
            SetMonsterSleep(false);
            RecvFixHarm(attacker, hp_index, change_hp, Data.GetDataHp(hp_index), action_id, skill_base);
            TollgateHarmPanel.CalHarm(attacker, this, change_hp);
        }
        // The effect is attached to this object's transform at zero offset and plays in both
        // branches.
        BaseApp.simpleEffect.AddEffect(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(429582), Vector3.zero, 0, 1f, null, this.transform, default, false, false);
        // The hit sound plays only when the main role caused a nonzero change.
        if (attacker != null && attacker.IsMainRole && change_hp != 0)
        {
            PlayHitSound(skill_base, attacker, 1);
        }
    }


    /** 旋风斩*/
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateXuanfengzhan()
    {
        bool isEnd = m_xunfengzhan_end_time <= 0;
        if (isEnd)
        {
            return;
        }
        // Game time is read separately here and in the throttle check below, so the two reads may
        // differ slightly.
        bool isShowEffect = m_xunfengzhan_end_time > TimeUtils.GetGameTimeMs();
        if (isShowEffect)
        {
            // Only local AI deals the damage, and m_xunfengzhan_next_harm_time limits it to one
            // wave per interval.
            if (_is_local_ai && TimeUtils.GetGameTimeMs() > m_xunfengzhan_next_harm_time)
            {
                var targets = PluginMM.obj.GetCircleEnemy(this, Data.pos, 3);
                var xfzSkillBase = DB.SkillBaseMap[m_xunfengzhan_skill_id];
                // The skill level comes from this caster's skill data and selects the detail row
                // for the skill id.
                var level = Data.GetSkillData().GetLevel(m_xunfengzhan_skill_id);
                var detail = DB.SkillDetailDict[m_xunfengzhan_skill_id][level];
                foreach (var target in targets)
                {
                    target.LocalFight_OnXuanFengZhanAttack(this, xfzSkillBase, detail);
                }

                // Example: a wave at 10000 ms sets the next to 10500. The next wave fires on the
                // first update whose time exceeds 10500.
                m_xunfengzhan_next_harm_time = TimeUtils.GetGameTimeMs() + 500;
            }
        }
        else
        {
            // Once game time reaches the end time, the state is cleared and the leave notice is
            // sent.
            ClearXuanFengZhan();
        }
    }

    /** 播放技能前摇声音*/
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void PlayPreAudio(entity.SkillBase sbase)
    {
        if (sbase != null && IsMainRole)
        {
            // Only the main role gets this sound. Skill 10205 plays sound 22008, skills 10206 to
            // 10208 play 22009, and any other skill plays nothing.
            if (sbase.id == 10205)
            {
                PlayAttackSound(22008, false, false);
            }
            else
            {
                var tmp = (sbase.id == 10206) || (sbase.id == 10207) || (sbase.id == 10208);
                if (tmp)
                {
                    PlayAttackSound(22009, false, false);
                }
            }
        }
    }

    public bool IsDead
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return ObjUtils.IsDead(_data); }
    }
    /// <summary>
    /// UI里死亡表现为：死亡+死亡缓冲时间
    /// </summary>
    public bool IsUIDead
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return ObjUtils.IsDead(_data) && DieTime <= TimeUtils.GetGameTimeMs(); }
    }

    public bool IsAlive
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return IsDead == false; }
    }

    /// <summary>
    /// 1、当前移动任务完成
    /// 2、或者当前任务名为idle
    /// 满足其一即可
    /// </summary>
    public bool IsIdle
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return _main_task.IsDone || IsCommandName(ObjCommmand.CommandIdle); }
    }

    /* 无法被攻击*/
    /// <summary>
    /// 其他地方不应该依据此方法判断是否可攻击
    /// 应该用 CanAttack
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsCanBeAttack(bool alert_msg, bool check_scene)
    {
        // The checks run in order and the first match decides. Only the IsProtect case shows a
        // bubble, and only when alert_msg is set. The scene is asked only if every personal check
        // passes and check_scene is true.
        bool is_can = true;
        if (IsDead)
        {
            is_can = false;
        }
        else if (IsWuDI)
        {
            is_can = false;
        }
        else if (IsProtect)
        {
            if (alert_msg)
            {
                ShowMainRoleBubbles("无敌↑↑...");
            }
            is_can = false;
        }
        else if (IsWudiProtect())
        {
            is_can = false;
        }
        else if (IsFuwenWudi())
        {
            is_can = false;
        }
        else if (_is_tmp_hide)
        {
            is_can = false;
        }
        else if (check_scene)
        {
            is_can = _scene_behavior.IsCanAttack(this, alert_msg);
        }
        return is_can;
    }

    /** 这个是用来判断当前对像是否可攻击的玩家，不好用，不严谨*/
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsCanBeAttack()
    {
        // The result must also pass the scene's own IsCanBeAttack test.
        bool bRes = IsCanBeAttack(false, true);
        if (bRes)
        {
            bRes = _scene_behavior.IsCanBeAttack(this);
        }
        return bRes;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool CanAttack()
    {
        // Same result as the overload, with the reason string dropped.
        string debug = null;
        return CanAttack(out debug);
    }

    /// <summary>
    /// 检验下一次攻击的状态
    /// 1、存活
    /// 2、非无敌
    /// 3、未被控制攻击
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool CanAttack(out string debug)
    {
        bool ret = true;
        // debug only names the first failed check. In DEBUGING mode, an object that passes every
        // check can attack only if IsMainRoleOrOther.
        debug = null;
        if (IsRestric())
        {
            debug = "是否被限制=";
            ret = false;
        }
        else if (InXuanFengzhan())
        {
            debug = "是否乾坤领域效果=";
            ret = false;
        }
        else if (IsDead)
        {
            debug = "是否死亡=";
            ret = false;
        }
        else if (IsVertigo)
        {
            debug = "是否眩晕=";
            ret = false;
        }
        else if (IsWudiProtect())
        {
            debug = "是否无敌=";
            ret = false;
        }
        else if (DEBUGING)//DEBUGING测试，不走战斗逻辑发包
        {
            ret = IsMainRoleOrOther;
        }
        return ret;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool CanJiTui(entity.SkillBase skill_base)
    {
        bool ret = true;
        // A beast (aoi_type 11) whose base data has is_follow 0 cannot be knocked back. A monster
        // (aoi_type 5) also needs is_can_lock set and ObjUtils.kpy false. The main role is never
        // knocked back.
        if (Data.aoi_type == 11)
        {
            var tmp_data = DB.BeastBaseMap[Data.base_id];
            var is_not_follow = tmp_data.is_follow == 0;
            if (is_not_follow)
            {
                ret = false;
            }
        }
        if (ret && _data.aoi_type == 5)
        {
            var monster_data = DB.MonsterBaseMap[_data.base_id];
            if (monster_data.is_can_lock == 0)
            {
                ret = false;
            }
            else if (ObjUtils.kpy(_data))
            {
                ret = false;
            }
        }
        if (ret)
        {
            //击退非己方
            ret = IsMainRole == false;
        }
        return ret;
    }


    /** 静止不动的情况下，可以用作判断是否在攻击*/
    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool IsFightIdle()
    {
        // The object counts as idle only when it is neither moving nor in an uninterruptible
        // attack.
        bool idle = false;
        if (IsMoving == false)
        {
            idle = !IsAttacking;
        }
        return idle;
    }
    /// <summary>
    /// 是否正在攻击，不可中断的情况下
    /// </summary>
    public bool IsAttacking
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return _current_fight_result != null && _current_fight_result.can_interrupt == false; }
    }
    /// <summary>
    /// 无敌（物理+魔法）伤害
    /// </summary>
    public bool IsWuDI
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return _wudi_expire > TimeUtils.GetGameTimeMs(); }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void LocalSetWuDi(long e_time)
    {
        // e_time is an absolute game time in ms, not a duration. Passing 0 or any past time ends
        // invincibility at once.
        _wudi_expire = e_time;
    }
}
