/*
 * Computes the attacker's side of one skill use and writes the outcome into the ObjFightResult
 * passed in. CaculateFight looks up the skill detail for the id and level, and sets an action id
 * from the lock mode or from distance and facing. It collects the affected objects with
 * GetSkillEffectors and passes them to CaculateSkillEffect, which returns one result per target.
 * It then rewrites knockback positions, adds life steal and kill heals to the attacker's own hp
 * change, and applies reflected damage and that change through LocalChangeHp. Pet talent and rune
 * data are refreshed before the effect math and again after it.
 */
using UnityEngine;
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using entity;

public partial class FightUtils
{

    /// <summary>
    /// fight_number_id:攻击者的攻击同步ID
    /// attacker:攻击者
    /// target:单体战斗，锁定的目标，ground_is_locked有锁定目标 或者 有选中目标的情况下，这里不为空
    /// target_pos：地面的战斗点（用来做位置判断 and 特效的播放的） ground_is_locked没有锁定目标  没有选中目标的情况下，这里也不为空
    /// skill_level：技能等级，自己的技能＋技能升级了的额外效果
    /// ret:类型为ObjFightResult的贼结构体
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CaculateFight(int fight_number_id, ObjBehaviour attacker, ObjBehaviour target, Vector3 target_pos, int skill_id, int skill_level, ObjFightResult ret)
    {
        Assert.AssertTrue(attacker != null, null);
        // ret must already hold skillbase. The method also reads skill_config, attack_forward and
        // the main target's flight data from ret, then writes the results back into it.
        SkillBase skill_base = ret.skillbase;
        Assert.AssertTrue(skill_base != null, null);

        // A missing id or level is only logged here; the dictionary lookup below runs either way.
        if (!DB.SkillDetailDict.ContainsKey(skill_id) || !DB.SkillDetailDict[skill_id].ContainsKey(skill_level))
        {
            Log.LogError("SkillDetail not found, skill_id:{0} skill_level:{1}", skill_id, skill_level);
        }
        var skill_detail = DB.SkillDetailDict[skill_id][skill_level];
        Assert.AssertTrue(skill_detail != null, null);

        // Refreshing the pet talent and rune state first lets the effect math read the attacker's
        // current pet bonuses.
        attacker.RefreshPetTianfu();
        attacker.RefreshPetRune();

        // action_id stays null unless a rule below sets it, and it is passed to
        // CaculateSkillEffect as it is.
        int? action_id = null;
        // Locked skills default to 0. When a target exists, GetActionID's result replaces that
        // default unless the result is 1.
        if (skill_base.is_lock == 1)
        {
            action_id = 0;
            if (target != null)
            {
                int attack_action = GetActionID(attacker, target, skill_base, skill_detail, false);
                if (attack_action != 1)
                {
                    action_id = attack_action;
                }
            }
        }
        else if (skill_base.area_type == 0 && target != null)
        {
            // Reach is the skill distance plus both body sizes plus 1. For example, distance 3
            // with body sizes 0.5 and 1 gives 5.5, so a target 6 units away on the ground plane
            // gets action 1.
            float max_dist = skill_base.distance + attacker.body_size + target.body_size + 1f;
            float dist = VectorUtils.Distance2D(attacker.Data.pos, target.Data.pos);
            if (dist > max_dist)
            {
                action_id = 1;
            }
            else
            {
                // Both directions are flattened and normalized so that only horizontal facing
                // counts. A target more than 45 degrees off attack_forward also gets action 1.
                Vector3 target_dir = target.Data.pos - attacker.Data.pos;
                target_dir.y = 0f;
                target_dir.Normalize();
                Vector3 attack_forward = ret.attack_forward;
                attack_forward.y = 0f;
                attack_forward.Normalize();
                if (Vector3.Angle(target_dir, attack_forward) > 45f)
                {
                    action_id = 1;
                }
            }
        }

        //构造效果计算对象列表，这里处理的包括：
        //1.单选框的攻击主目标，单选框的array里，只会有一个攻击目标；
        //2.锁定框的攻击主目标里，扩散了N个；
        //3.其他类型的话，也相应扩散了N个；
        //所以，toA分裂出N个攻击
        List<ObjBehaviour> skill_effectors = GetSkillEffectors (attacker, target, target_pos, skill_base);
        foreach (var effector in skill_effectors)
        {
            // The attacker was refreshed above, so it is skipped here.
            if (effector != attacker)
            {
                effector.RefreshPetTianfu();
                effector.RefreshPetRune();
            }
        }

        // This starts as the skill's own hp supply. Life steal and kill heals are added to this
        // same value before it is applied once.
        int self_change_hp = GetSelfSkillSupplyHp(attacker, skill_base, skill_detail);
        long fight_end_time = TimeUtils.GetGameTimeMs();
        // Locked skills and move_type 5 end duration ms after the current game time; all other
        // skills end now.
        if (skill_base.is_lock == 1 || skill_base.move_type == 5)
        {
            fight_end_time += skill_base.duration;
        }

        BuildDefine.SkillConfig skill_config = ret.skill_config;

        List<ObjFightTargetInfo> targets_infos = CaculateSkillEffect(fight_number_id, attacker, target, skill_effectors, skill_base, skill_detail, target_pos, action_id, skill_config);

        //飞大便移动坐标修正
        if (skill_config != null && skill_base.move_type != 5 && skill_base.effect_sort_id == 0)
        {
            foreach (var info in targets_infos)
            {
                // The main target takes its start point, direction, fly distance and end point
                // from ret. The end point's x and z go into usNewX and usNewY.
                if (info.obj == ret.target)
                {
                    info.begin_pos = ret.target_begin_pos;
                    info.attack_forward = ret.attack_forward;
                    info.fly_distance = ret.target_fly_distance;
                    info.usNewX = ret.target_end_pos.x;
                    info.usNewY = ret.target_end_pos.z;
                    continue;
                }

                // Other targets are pushed away from the attacker. For sort_id 0, a direction
                // within 60 degrees of the attacker's facing is replaced by that facing, so hits
                // in front all fly the same way.
                info.begin_pos = info.obj.Data.pos;
                info.attack_forward = info.begin_pos - attacker.Data.pos;
                if (skill_base.sort_id == 0 && Vector3.Angle(info.attack_forward, attacker.transform.forward) <= 60f)
                {
                    info.attack_forward = attacker.transform.forward;
                }
                info.attack_forward.y = 0f;
                info.attack_forward.Normalize();

                // Only players or robots that have a horizontal enemy curve move secondary
                // targets. Otherwise those targets keep the new direction, and their flight fields
                // stay as CaculateSkillEffect left them.
                if (!ObjUtils.IsPlayerOrRobot(attacker.Data.aoi_type) || skill_config.skill_phrase.enemyShuipingCurve == null)
                {
                    continue;
                }

                if (info.obj.CanJiTui(skill_base))
                {
                    float move_dist;
                    // With client knockback the distance comes from the curve at
                    // skill_config.time; otherwise it is the fixed target_move_dist. fly_distance
                    // is measured to the end point the scene returns, not copied from move_dist.
                    if (PluginMM.scene.CurrentBehavior.UseClientJiTui())
                    {
                        move_dist = skill_config.skill_phrase.enemyShuipingCurve.Evaluate(skill_config.time);
                    }
                    else
                    {
                        move_dist = skill_base.target_move_dist;
                    }
                    Vector3 end_pos = PluginMM.scene.GetForwardDistancePostion(info.begin_pos, info.attack_forward, move_dist);
                    info.fly_distance = VectorUtils.Distance2D(info.begin_pos, end_pos);
                    info.usNewX = end_pos.x;
                    info.usNewY = end_pos.z;
                }
                else
                {
                    // A target that cannot be knocked back keeps its start point and a distance of
                    // 0.
                    info.fly_distance = 0f;
                    info.usNewX = info.begin_pos.x;
                    info.usNewY = info.begin_pos.z;
                }
            }
        }

        // The XIXUE ratio scales each target's total_change_hp, and the sum is negated. With hits
        // of -200 and -100 and a ratio of 0.1, the sum is -30, which adds 30 to self_change_hp.
        if (skill_base.effect_sort_id == 0 && skill_detail.extra_self_effect.ContainsKey(BuildDefine.SkillExtraKeys.XIXUE))
        {
            float xixue = Convert.ToSingle(skill_detail.extra_self_effect[BuildDefine.SkillExtraKeys.XIXUE]);
            float total_change_hp = 0f;
            foreach (var info in targets_infos)
            {
                total_change_hp += info.total_change_hp * xixue;
            }
            self_change_hp += (int)(-1f * total_change_hp);
        }

        // This works like XIXUE but the value is a percentage, so 5 means 5 percent of each
        // target's change.
        float yalong_xixue = GetYalongSkill7_xixue(attacker);
        if (yalong_xixue > 0f)
        {
            float total_change_hp = 0f;
            foreach (var info in targets_infos)
            {
                total_change_hp += info.total_change_hp * yalong_xixue / 100f;
            }
            self_change_hp += (int)(-1f * total_change_hp);
        }

        // Refreshing again updates the attacker's talent and rune state after the effects, before
        // the kill checks read PetTianfu.
        attacker.RefreshPetTianfu();
        attacker.RefreshPetRune();

        if (ObjUtils.IsPlayerOrRobot(attacker.Data.aoi_type))
        {
            // Either the buff percentage or a talent percentage with uses left enables the heal.
            // One dead target among the results is enough.
            if (attacker.BufferAttrib.kill_add_hp_perc > 0f || (attacker.PetTianfu.kill_add_hp_perc > 0f && attacker.PetTianfu.left_kill_add_num > 0))
            {
                bool has_killed = false;
                foreach (var info in targets_infos)
                {
                    if (info.obj.IsDead)
                    {
                        has_killed = true;
                        break;
                    }
                }

                if (has_killed)
                {
                    // The out pet's max hp is used when an out pet attrib exists, and SetDataHp
                    // runs first if that pet's hp is 0 or below. Otherwise the in pet is used if
                    // its hp is above 0. With neither, no heal is added.
                    long pet_max_hp = 0L;
                    if (attacker.pet_out_attrib != null)
                    {
                        if (attacker.Data.pet_hp_out <= 0L)
                        {
                            attacker.Data.SetDataHp(attacker.Data.max_hp, attacker.Data.max_hp_pet_in, 1L);
                        }
                        pet_max_hp = attacker.Data.max_hp_pet_out;
                    }
                    else if (attacker.pet_in_attrib != null && attacker.Data.pet_hp_in > 0L)
                    {
                        pet_max_hp = attacker.Data.max_hp_pet_in;
                    }

                    if (pet_max_hp > 0L)
                    {
                        // The buff percentage takes precedence and uses no talent charge. The
                        // talent path uses up one of left_kill_add_num.
                        if (attacker.BufferAttrib.kill_add_hp_perc > 0f)
                        {
                            self_change_hp += (int)(attacker.BufferAttrib.kill_add_hp_perc * pet_max_hp);
                        }
                        else
                        {
                            self_change_hp += (int)(attacker.PetTianfu.kill_add_hp_perc * pet_max_hp);
                            attacker.PetTianfu.left_kill_add_num--;
                        }
                    }
                }
            }
        }
        else if (attacker.Data.aoi_type == 2)
        {
            // Attackers of aoi_type 2 use their master's talent. Only dead players, robots or
            // aoi_type 5 count, and the heal is a percentage of the attacker's own max_hp.
            if (attacker.Master.PetTianfu.kill_add_hp_perc > 0f && attacker.Master.PetTianfu.pet_left_lill_add_num > 0)
            {
                bool has_killed = false;
                foreach (var info in targets_infos)
                {
                    if (info.obj.IsDead && (ObjUtils.IsPlayerOrRobot(info.obj.Data.aoi_type) || info.obj.Data.aoi_type == 5))
                    {
                        has_killed = true;
                        break;
                    }
                }

                if (has_killed)
                {
                    self_change_hp += (int)(attacker.Master.PetTianfu.kill_add_hp_perc * attacker.Data.max_hp);
                    attacker.Master.PetTianfu.pet_left_lill_add_num--;
                }
            }
        }

        ret.fight_number_id = fight_number_id;
        ret.attacker_aoi_id = attacker.Data.aoi_id;
        ret.target_aoi_id = target == null ? 0 : target.Data.aoi_id;
        ret.skill_id = skill_id;
        // The target point's x and z, the ground plane, are stored as usTarget_x and usTarget_y.
        ret.usTarget_x = target_pos.x;
        ret.usTarget_y = target_pos.z;

        bool is_update_hp = false;
        // Each reflected hit is applied to the attacker, and LocalChangeHp may adjust the amount
        // through ref. The adjusted amount and hp index are written back to the hit. If hp falls
        // to 0 or below, it is set back to 1.
        foreach(var info in targets_infos)
        {
            if (info.fanji_harm != null)
            {
                for (int i = 0; i < info.fanji_harm.Length; i++)
                {
                    HitInfo hit = info.fanji_harm[i];
                    byte hp_index = 0;
                    int hit_change_hp = (int)hit.change_hp;
                    attacker.LocalChangeHp(ref hit_change_hp, out hp_index, false);
                    hit.change_hp = hit_change_hp;
                    if (attacker.Data.hp <= 0L)
                    {
                        attacker.Data.SetDataHp(1L, 0L, 0L);
                    }
                    hit.hp_index = hp_index;
                    is_update_hp = true;
                }
            }
        }

        // The self change is applied after reflection, so its hp index reflects the reflected
        // damage already taken.
        byte self_hp_index = 0;
        if (self_change_hp != 0)
        {
            is_update_hp = true;
            attacker.LocalChangeHp(ref self_change_hp, out self_hp_index, false);
        }

        // The flag is set by any reflected hit or a nonzero self change. The hp snapshot is taken
        // after all changes, but change info is built only for the self change.
        ret.attacker_is_update_hp = is_update_hp ? (byte)1 : (byte)0;
        if (is_update_hp)
        {
            ret.attacker_hp3_now_hp = attacker.Data.pet_hp_out;
            ret.attacker_hp2_now_hp = attacker.Data.pet_hp_in;
            ret.attacker_hp_now_hp = attacker.Data.hp;
            if (self_change_hp != 0)
            {
                ret.attacker_update_num = 1;
                ret.attacker_change_hp_info = new HitInfo[1];
                ret.attacker_change_hp_info[0] = new HitInfo();
                ret.attacker_change_hp_info[0].change_hp = self_change_hp;
                ret.attacker_change_hp_info[0].hp_index = self_hp_index;
            }
        }

        ret.attacker_new_x = 0f;
        ret.attacker_new_y = 0f;
        ret.skill_fight_etime = fight_end_time;
        // The count is cast to byte. An empty list gives an empty array.
        ret.target_num = (byte)(targets_infos == null ? 0 : targets_infos.Count);
        if (ret.target_num <= 0)
        {
            ret.targets_infos = new ObjFightTargetInfo[0];
            return;
        }
        ret.targets_infos = targets_infos.ToArray();
    }
}
