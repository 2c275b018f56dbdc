/*
 * Chooses an attack target and a skill for objects that fight on their own. _AutoInitSkills fills
 * _skills, _default_skill and _auto_supply_skill once, building cached skill data for some object
 * types first. _AutoGetFightSkill then walks _skills in the order set by _SortSkillByPower and
 * returns the first usable, in-range skill, falling back to _default_skill. _AutoGetEnemy picks
 * the target and prefers the master's own target. _AutoGetFightSkill reads _attack_target's
 * position, so a target must be set before it is called.
 */
using System.Collections.Generic;
using System.Linq;
using UObject = UnityEngine.Object;
using UnityEngine;
using System;
using entity;
using System.Runtime.CompilerServices;

public partial class ObjBehaviour : MonoBehaviour
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    private ObjBehaviour _AutoGetEnemy()
    {
        ObjBehaviour ot = null;

        //没有主人，选择自己最近的敌人
        if (_master == null)
        {
            // With no master, the search is centred on this object; the result may be null.
            ot = PluginMM.obj.FindNearestEnemy(this, 10f, false);
            return ot;
        }

        // Types 11 and 5 follow the stricter branch, which also needs the master's target within
        // 10 of this object; other types take any attackable master target.
        bool is_enemy_needchange = Data.aoi_type != 11 && Data.aoi_type != 5;

        if (is_enemy_needchange)
        {
            //主人没有目标或目标不可攻击，选择主人附近的敌人
            is_enemy_needchange = _master.AttackTarget == null || !_master.AttackTarget.IsCanBeAttack();

            if (is_enemy_needchange)
            {
                ot = PluginMM.obj.FindNearestEnemy(_master, 10f, false);
            }
            else
            {
                //优先选择主人攻击的目标
                ot = _master.AttackTarget;
            }
        }
        else
        {
            //主人的目标不可攻击或者距离自己太远，选择主人附近的敌人
            is_enemy_needchange = _master.AttackTarget == null || !_master.AttackTarget.IsCanBeAttack() || !IsNearBy(_master.AttackTarget, 10f);

            if (is_enemy_needchange)
            {
                // The fallback search radius here is 12, not 10, and it is centred on the master.
                ot = PluginMM.obj.FindNearestEnemy(_master, 12f, false);
            }
            else
            {
                ot = _master.AttackTarget;
            }
        }

        return ot;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private CharacterSkill _AutoGetFightSkill()
    {
        CharacterSkill skill = null;
        bool isNeedUse = false;
        float dis = 0;

        // These early exits return null rather than the default skill.
        if (TestStopAIAttack) return null;
        if (_skills == null) return null;

        dis = VectorUtils.Distance2D(Data.pos, _attack_target.Data.pos);

        //自动技能封印中
        isNeedUse = !IsFengyin();
        if (!isNeedUse) return _default_skill;

        //主角有连击技能，则优先使用连击，两次使用间隔为500毫秒
        isNeedUse = !IsMainRole || _scene_behavior.CanAutoplayUseLianji();
        if (!isNeedUse)
        {
            // If the last combo attempt was 1 to 499 ms ago, isNeedUse stays false and the combo
            // skill is tried. For example, tm = 300 keeps it false, while tm = 600 or a
            // non-positive tm skips the combo.
            long tm = TimeUtils.GetGameTimeMs() - PluginMM.mainRole.MainroleTryLianjiTime;
            isNeedUse = tm <= 0 || tm >= 500;
        }

        if (!isNeedUse)
        {
            // The first skill with is_lock == 1 is cached lazily. If there is none, the field
            // stays null and the scan runs again on each call.
            if (_self_lianji_skill == null)
            {
                foreach (CharacterSkill sd in _skills)
                {
                    if (sd.skill_base.is_lock == 1)
                    {
                        _self_lianji_skill = sd;
                        break;
                    }
                }
            }

            if (_self_lianji_skill != null && CanUseSkill(_self_lianji_skill.skill_base))
            {
                return _self_lianji_skill;
            }
        }

        foreach (CharacterSkill sd in _skills)
        {
            //判断是否已经在CD中
            isNeedUse = CanUseSkill(sd.skill_base);
            if (!isNeedUse) continue;

            isNeedUse = sd.skill_base.is_lock != 1 || !IsMainRole || _scene_behavior.CanAutoplayUseLianji();
            if (!isNeedUse) continue;

            // Reach adds both body sizes. For example, ai_distance 3, own size 0.5 and target size
            // 0.5 give 4, so a distance of 4.2 skips the skill unless the type is 11 or 5.
            float range = sd.skill_base.ai_distance + body_size;
            if (_attack_target != null)
            {
                range += _attack_target.body_size;
            }

            isNeedUse = Data.aoi_type == 11 || Data.aoi_type == 5 || !(dis > range);
            if (!isNeedUse) continue;

            isNeedUse = _AutoNeedUseSkill(sd.skill_base);
            if (!isNeedUse) continue;

            // Random.Range(0, 100) yields 0 to 99. With _skill_sucess_perc 30, rolls 0 to 30 keep
            // the skill. In both cases the method returns here, so later skills are not tried.
            if (UnityEngine.Random.Range(0, 100) > _skill_sucess_perc)
            {
                skill = _default_skill;
            }
            else
            {
                skill = sd;
            }
            return skill;
        }

        skill = _default_skill;

        return skill;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool _AutoNeedUseSkill(entity.SkillBase skill_base)
    {
        bool blRet = false;

        // For _prof 3, skill 10307 is allowed only while skill 10306 also passes CanUseSkill.
        if (_prof == 3 && skill_base.id == 10307)
        {
            blRet = CanUseSkill(DB.SkillBaseMap[10306]);
        }
        else
        {
            blRet = true;
        }

        return blRet;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void _AutoInitSkills()
    {
        ObjSkillData skill_atk = null;

        // A non-null _skills marks initialisation as done. The early return at the missing robot
        // entry leaves it null, so a later call retries.
        if (_skills != null) return;

        // Cached data is built only for type 3 (robot arena skills), type 11 (beast skills at
        // level 1) and type 5 (the monster skill at level 1).
        if (Data._cache_skill_data == null)
        {
            //1.优先设置角色配置技能(机器人匹配)
            if (Data.aoi_type == 3)
            {
                PackArena.ChArenaDetail chdetail = null;
                if (PluginMM.obj.model.RobotsInfo.ContainsKey(Data.aoi_id))
                {
                    chdetail = PluginMM.obj.model.RobotsInfo[Data.aoi_id];
                }

                if (chdetail == null) return;

                List<PackArena.ChSkillArena> list = chdetail.arena_skills;
                skill_atk = new ObjSkillData();

                foreach (PackArena.ChSkillArena sa in list)
                {
                    skill_atk.AddSkill(sa.skill_id, sa.level);
                }
                Data._cache_skill_data = skill_atk;//新设置技能数据
            }
            else if (Data.aoi_type == 11)
            {
                entity.BeastBase bsb = DB.BeastBaseMap[Data.base_id];
                skill_atk = new ObjSkillData();
                if (bsb.skill_id1 > 0)
                {
                    skill_atk.AddSkill(bsb.skill_id1, 1);
                }
                if (bsb.skill_id2 > 0)
                {
                    skill_atk.AddSkill(bsb.skill_id2, 1);
                }

                Data._cache_skill_data = skill_atk;//新设置技能数据
            }
            else if (Data.aoi_type == 5)
            {
                entity.MonsterBase mb = DB.MonsterBaseMap[Data.base_id];
                skill_atk = new ObjSkillData();
                skill_atk.AddSkill(mb.skill_id, 1);
                Data._cache_skill_data = skill_atk;//新设置技能数据
            }
        }

        ObjSkillData skill_data = Data.GetSkillData();

        if (skill_data == null || skill_data.skills == null) return;

        _skills = new List<CharacterSkill>();

        _default_skill = null;
        CharacterSkill skill = null;

        foreach (KeyValuePair<int, int> kv in skill_data.skills)
        {
            //0不处理！！
            if (kv.Key == 0) continue;

            skill = new CharacterSkill();
            skill.skill_base = DB.SkillBaseMap[kv.Key];

            // A skill level absent from the detail table is logged and dropped.
            if (!DB.SkillDetailDict[kv.Key].ContainsKey(kv.Value))
            {
                Log.LogError("Skill detail not found, skill id:{0} level:{1}", kv.Key, kv.Value);
                continue;
            }

            // Sort ids 5 and 6 are discarded before the detail is attached.
            if (skill.skill_base.sort_id == 5 || skill.skill_base.sort_id == 6) continue;

            skill.skill_detail = DB.SkillDetailDict[kv.Key][kv.Value];

            if (skill.skill_base.sort_id == 0)
            {
                //设置普攻技能
                if (skill.skill_base.id == skill.skill_base.parent_id || Data.aoi_type == 5)
                {
                    _default_skill = skill;
                }
                continue;
            }

            // The supply skill is kept apart and never joins _skills.
            if (skill.skill_base.parent_sort_id == 2)
            {
                _auto_supply_skill = skill;
                continue;
            }

            if (skill.skill_base.effect_sort_id == 6) continue;

            if (IsMainRole && PluginMM.role.model.role.level < skill.skill_base.open_level) continue;

            // For the main role, sort 2 skills count only when they are in slot list 2.
            if (skill.skill_base.sort_id == 2 && IsMainRole)
            {
                List<SkillBase> slot_list = PluginMM.skill.model.GetSlotList(2);
                if (slot_list.Contains(skill.skill_base))
                {
                    _skills.Add(skill);
                }
                continue;
            }

            _skills.Add(skill);
        }

        // After sorting, the highest priority comes first, so _AutoGetFightSkill tries it first.
        _skills.Sort(_SortSkillByPower);

        if (_skills.Count == 0 && _default_skill == null)
        {
            Log.LogError("Set skills error:cache skill data is null");
        }
    }

    /// <summary>
    /// 技能排序
    /// 排序条件：优先级从高到低
    /// </summary>    
    [MethodImpl(MethodImplOptions.NoInlining)]
    private int _SortSkillByPower(CharacterSkill skill1, CharacterSkill skill2)
    {
        int ret = 0;
        // Priorities 5 and 3 give -1, placing 5 first. Equal priorities give 0, and List.Sort does
        // not keep their original order.
        bool is_less_one = skill1.skill_base.priority <= skill2.skill_base.priority;

        if (is_less_one)
        {
            bool is_equal = skill1.skill_base.priority >= skill2.skill_base.priority;

            if (!is_equal) ret = 1;
        }
        else
        {
            ret = -1;
        }

        return ret;
    }
}
