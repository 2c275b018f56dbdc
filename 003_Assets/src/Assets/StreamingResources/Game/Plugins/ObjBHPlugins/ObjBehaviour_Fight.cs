/*
 * Handles one object's combat state on the client. It starts skills, and it takes the server's
 * fight start and fight error replies. It also steps through normal-attack combos, tracks skill
 * cooldowns and runs an 8-second combat-idle timer. Finally, it keeps the displayed HP in step
 * with the stored HP. UseSkill either queues a command or fights at once, and in both cases the
 * cooldown starts before the server answers. RecvFightError rolls that cooldown back, and it stops
 * the whirlwind state only if the failed fight id matches the one UseSkill recorded.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using entity;
using UnityEngine;

public partial class ObjBehaviour : MonoBehaviour
{
    #region Fight function
    // 命令名
    private const string C_StartFight = "C_StartFight";
    /// <summary>
    /// These names double as command keys, so NormalAttack can check IsCommandName and avoid
    /// queuing a second normal-skill command.
    /// </summary>
    private const string C_NormalSkill = "C_NormalSkill";
    private const string C_ClientFight = "C_ClientFight";

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UseSkill(SkillBase sbase, ObjBehaviour target, Vector3 target_pos)
    {
        // Only skills with move_type 5 are resolved immediately below; every other skill goes
        // through the queued _StartFight command.
        if (sbase.move_type != 5)
        {
            SetNextCommand(C_StartFight, CmdType.Move, _StartFight(sbase, target, true, target_pos, null));
            return;
        }

        CancelProtectEffect();
        // The level is read with the slot's original skill id, before any stamp variant replaces
        // sbase.
        int skill_lvl = Data.GetSkillData().GetLevel(sbase.id);
        RoleAppearData role = Data.appear as RoleAppearData;
        if (role != null && role.HasStampSkillEffect(sbase.slot_pos))
        {
            sbase = FightUtils.GetStampSkill(sbase);
        }

        if (IsMainRole)
            PluginMM.mainRole.CheckUnderHorse();
        ObjFightResult result = PluginMM.fight.DoFight(this, null, target_pos, sbase, skill_lvl);

        // The fight id is stored so that RecvFightError clears the whirlwind state only for this
        // fight.
        m_xuanfengzhan_fight_id = result.fight_number_id;
        // The end time is now plus the duration, so starting at 10000 ms with duration 3000 gives
        // 13000.
        StartXuanfengZhan(TimeUtils.GetGameTimeMs() + sbase.duration, sbase.id);
        PlayAttackSound(23002, false, true);
        // The cooldown starts locally at once, and on failure RecvFightError resets it.
        _OnUseSkill(sbase);

        if (IsMainRole)
            PluginMM.mainRole.CheckUnderHorse();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private IEnumerator _UseBossSkill(SkillBase sbase, Vector3? target_pos)
    {
        yield break;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RecvFightError(int fight_num_id, int skill_id, int error_id)
    {
        if (IsMainRole)
        {
            ResetSkillCD(skill_id);
            // For error 1069 the cooldown is reapplied right after the reset.
            if (error_id == 1069)
            {
                _OnUseSkill(DB.SkillBaseMap[skill_id]);
            }
        }
        // The interrupted fight id is recorded for every object, not only the main role.
        _interrupt_fight_num_id = fight_num_id;
        if (m_xuanfengzhan_fight_id == fight_num_id)
        {
            ClearXuanFengZhan();
            StopAttackSound(23002);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RecvFightStart(ObjFightResult ret)
    {
        // For non-client objects the fight is simulated from the server result. A locked skill
        // whose first target has action_id 1 returns early, so that result is never stored.
        if (!_is_client)
        {
            ret.has_harms_info = true;
            if (ret.skillbase.is_lock == 1 && ret.targets_infos != null && ret.targets_infos.Length > 0)
            {
                var info = ret.targets_infos[0];
                if (info.action_id == 1)
                    return;
            }
            if (IsAlive)
            {
                PushSimulateCommand(C_ClientFight, CmdType.Fight, _SimulateFight(ret));
            }
        }

        // Results older than the current fight are interrupted instead of stored. With current id
        // 7, incoming 5 is dropped, while 7 or 8 is kept.
        if (_current_fight_result == null || _current_fight_result.fight_number_id <= ret.fight_number_id)
        {
            m_fight_result_dict[ret.fight_number_id] = ret;
        }
        else
        {
            ret.ResultInterrput();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private IEnumerator _SimulateFight(ObjFightResult result)
    {
        yield break;
    }
    #endregion Fight function

    #region 普通攻击 normal skill

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsInNormalSkill()
    {
        // This is true for 900 ms after the last NormalAttack call. An attack tried at 5000 still
        // counts at 5899 but not at 5900.
        return (TimeUtils.GetGameTimeMs() - _try_normal_attack_time) < 900;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ClearNormalAttack(bool clear_last_skill = false)
    {
        _need_reset_normal_skill = true;
        if (clear_last_skill)
            _last_play_skill = null;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void NormalAttack(SkillBase sbase, ObjBehaviour target)
    {
        // The timestamp is refreshed on every call, even when a normal-skill command is already
        // queued, so held input keeps IsInNormalSkill true without stacking commands.
        _try_normal_attack_time = TimeUtils.GetGameTimeMs();

        if (!IsCommandName(C_NormalSkill))
        {
            SetNextCommand(C_NormalSkill, CmdType.Move, _UseNormalSkill(sbase, false));
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CheckClearNormalSkill()
    {
        if (_last_play_skill == null)
            return;
        // _last_play_skill is kept only for these four ids; any other skill is forgotten.
        if (_last_play_skill.id == 10101 || _last_play_skill.id == 10201 || _last_play_skill.id == 13003
         || _last_play_skill.id == 10301)
        {

        }
        else
        {
            _last_play_skill = null;
        }

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private IEnumerator _UseNormalSkill(SkillBase skill, bool loop)
    {
        yield break;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private int? GetNextNormalSkillId(int last_id)
    {
        // It returns the next combo skill id, or null to end the combo. A known last_id whose prof
        // is 0 repeats itself.
        if (last_id > 0 && DB.SkillBaseMap[last_id].prof == 0) return last_id;
        if (last_id == 10112 || last_id == 10312) return null;
        int next_id = last_id + 1;
        // These branches test _last_play_skill.id, not last_id. For example, when the last played
        // skill is 10103 the next id is 10112, whatever last_id is.
        if (_last_play_skill.id == 10103)
        {
            next_id = 10112;
        }
        else if (_last_play_skill.id == 10303)
        {
            next_id = 10312;
        }
        else if (_last_play_skill.id == 13005)
        {
            next_id = 13010;
        }
        else if (_last_play_skill.id == 13010)
        {
            return null;
        }

        var skill = DB.SkillBaseMap[next_id];

        // A following skill with a nonzero sort_id ends the combo. For example, 10101 followed by
        // 10102 continues only if 10102 has sort_id 0.
        if (skill.sort_id != 0)
        {
            return null;
        }
        return next_id;
    }
    #endregion

    #region SkillTimeCD

    [MethodImpl(MethodImplOptions.NoInlining)]
    public SkillCoolTimeInfo GetSkillTimeInfo()
    {
        // The cooldown info is created lazily, and every cooldown method goes through this getter,
        // so none of them sees null.
        if (_skill_cd == null)
            _skill_cd = new SkillCoolTimeInfo();
        return _skill_cd;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool CanUseSkill(SkillBase sbase)
    {
        return GetSkillTimeInfo().CanUseSkill(sbase);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void _OnUseSkill(SkillBase sbase)
    {
        GetSkillTimeInfo().OnSkillUsed(sbase);
        if (IsMainRole)
        {
            // Only the main role forwards the use to FruitSkillPanel.
            FruitSkillPanel.OnSkillUse(sbase);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ClearSkillCD()
    {
        GetSkillTimeInfo().ClearAllCD();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ResetSkillCD(int skill_id)
    {
        var skill_base = DB.SkillBaseMap[skill_id];
        GetSkillTimeInfo().ResetSkillCD(skill_base);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetTmpCd(Dictionary<int, int> tmp_cd)
    {
        GetSkillTimeInfo().SetTmpCd(tmp_cd);
    }
    #endregion

    #region combatidle

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetCombatidle()
    {
        // Each call overwrites the end time, so combat idle lasts 8000 ms after the latest call.
        _combatidle_e_time = TimeUtils.GetGameTimeMs() + 8000;
        Notice(ObjNotice.OnCombatidleEnter);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateCombatidle()
    {
      {
            long dt = TimeUtils.GetGameTimeMs();
            bool need_clear = dt > _combatidle_e_time;
            // A value of 0 means the object is not in combat idle, so the leave notice fires once.
            // An end time of 9000 triggers it on the first update after 9000.
            if (need_clear && _combatidle_e_time != 0)
            {
				{
					_combatidle_e_time = 0;
					Notice(ObjNotice.OnCombatidleLeave);
				}
            }
        }
    }

    #endregion combatidle
    #region ui_hp

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnAddHp(long add_hp)
    {
        // add_hp is not used; the call only raises the HP-change notice.
        Notice(ObjNotice.ChangeXXp);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ResetUIHp()
    {
        Data.ResetUIHp();

        // Pending delayed HP changes are discarded together with the displayed HP.
        if (_ui_hp_manager != null)
            _ui_hp_manager.Clear();
        Notice(ObjNotice.ChangeXXp);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ClearChangeHpInfo()
    {
        ResetUIHp();
    }

    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ChangeUIHp(byte index, long change_hp, long delay = 0)
    {
        // A negative delay is clamped to 0. Without a manager, the change is dropped.
        if (delay < 0)
        {
            delay = 0;
        }
        if (_ui_hp_manager != null)
        {
            _ui_hp_manager.AddHpChange(index, change_hp, delay);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void DoChangeUIHp(byte index, long change_hp)
    {
        // The result is clamped at zero, so ui_hp 50 with a change of -80 shows 0. Changes for
        // another ui_index are ignored.
        long hp = Data.ui_hp + change_hp;
        if (hp < 0) hp = 0;
        if (Data.ui_index != index)
            return;
        SetUIHp(index, hp);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetUIHp(byte index, long hp)
    {
        Data.SetUIHp(index, hp);
        Notice(ObjNotice.ChangeXXp);
    }

    #endregion ui_hp
    #region hp

    // 只改人的血量, 宠物的不变
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetObjectHp(long hp)
    {
        // The current pet HP values are passed back unchanged.
        SetObjectHp(hp, Data.pet_hp_in, Data.pet_hp_out);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetObjectHp(long hp, long hp_pet_in, long hp_pet_out)
    {
        SetDataHp(hp, hp_pet_in, hp_pet_out);
        // The UI HP is reset after the data is set, so the display matches the new values.
        ResetUIHp();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetDataHp(byte index, long hp)
    {
        Data.SetDataHp(index, hp);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void CopyAttribs(Character ch)
    {
        var appear = _data.appear as RoleAppearData;
        appear.max_hp = ch.max_hp;
        // This uses _data directly: it sets max_hp and fills HP to that maximum, with both pet
        // values at 0.
        _data.SetObjectHp(ch.max_hp, 0, 0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetDataHp(long hp, long hp_pet_in, long hp_pet_out)
    {
        Data.SetDataHp(hp, hp_pet_in, hp_pet_out);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void AddHpPercent(float percent)
    {
        int new_hp;
        int add_hp = Data.AddHpPercent(percent, out new_hp);
        // Only a positive gain is shown, first through OnHit and then as an HP change on the
        // current ui_index with no delay.
        if (add_hp <= 0)
            return;
        OnHit(null, add_hp, 0, BuildDefine.WoundType.None, null);
        ChangeUIHp(Data.ui_index, add_hp, 0);
    }

    #endregion hp
}
