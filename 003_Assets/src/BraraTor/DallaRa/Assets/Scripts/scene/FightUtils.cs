/*
 * Computes the damage one fighter deals to another for a single skill hit, and returns it as a
 * negative int. Two scene types hand off to their own formulas. Otherwise the method settles an
 * action id and rolls a hit chance from both sides' douzhi and their living pets. It picks a
 * physical or magic base value by the skill's faction, then runs it through a long ordered chain
 * of crit, buff, pet talent, level repression, shengbing, dragon, rune and yueqi factors, and
 * clamps it to a floor. A fight-capacity gap bonus is added outside that chain, and
 * GetLevelRepressParam supplies one of its factors.
 */
using System;
using entity;
using UnityEngine;
using System.Runtime.CompilerServices;


public partial class FightUtils
{
    /// <summary>
    /// Returns negative harm, so a computed harm of 250.7 comes back as -250. The out parameter
    /// reports the action actually used: 1 skips the whole damage chain, 2 halves the base, and 3
    /// multiplies it by 1.5 and the crit talent. Passing preaction_id reuses an action the caller
    /// already decided instead of rolling a new one.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static int GetAttackHarm(ObjBehaviour attacker, ObjBehaviour enemy, SkillBase skill_base, SkillDetail skill_detail, out int action_id, int? preaction_id)
    {
        string traceStr = null;
        // Assigned before the early returns so the out parameter has a value on every path, which
        // C# requires.
        action_id = 0;

        // A configured fixed-harm mode ignores all stats and always returns -100 with action_id 0.
        if (BaseApp.config.fight_fix_harm)
        {
            return -100;
        }

        // In scene sort 17, any fight where either side is a monster uses the separate 2v2
        // formula.
        if (PluginMM.scene.model.scene_base.scene_sort_id == 17)
        {
            if (attacker.Data.aoi_type == entity.AoiObjectType.AOI_OBJECT_TYPE_ID_MONSTER || enemy.Data.aoi_type == entity.AoiObjectType.AOI_OBJECT_TYPE_ID_MONSTER)
            {
                return Get2v2AttackHarm(attacker, enemy);
            }
        }

        // In scene sort 62, only a monster hitting a player is diverted; the reverse direction
        // falls through to the normal calculation.
        if (PluginMM.scene.model.scene_base.scene_sort_id == 62)
        {
            if (attacker.Data.aoi_type == entity.AoiObjectType.AOI_OBJECT_TYPE_ID_MONSTER && enemy.Data.aoi_type == entity.AoiObjectType.AOI_OBJECT_TYPE_ID_PLAYER)
            {
                return GetEventWanfaHarm(attacker, enemy);
            }
        }

        FightAttrib fAttacker = attacker.Data.fight_attrib;
        FightAttrib fEnemy = enemy.Data.fight_attrib;
        // Without attributes on either side there is nothing to compute, and -1 matches a harm of
        // 1 under the final sign flip.
        if (fAttacker == null)
        {
            Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(321418));
            return -1;
        }

        if (fEnemy == null)
        {
            return -1;
        }

        // traceStr is built only for the main role while TraceFight is on; otherwise it stays null
        // and the final log at the end is skipped.
        if (TraceFight && attacker.IsMainRole)
        {
            traceStr = string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(321464), GetFightAttribDesc(fAttacker));
            traceStr += string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(321534), GetFightAttribDesc(fEnemy));
        }

        if (preaction_id.HasValue)
        {
            action_id = preaction_id.Value;
        }
        else
        {
            action_id = GetActionID(attacker, enemy, skill_base, skill_detail, false);
        }

        // Skills with is_lock set are never allowed action 1, so they always go through the damage
        // chain.
        if (skill_base.is_lock == 1)
        {
            if (action_id == 1)
            {
                action_id = 0;
            }
        }

        if (TraceFight && attacker.IsMainRole)
        {
            traceStr += string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(321604), action_id);
        }


        // Stays 0 when action_id is 1, so only the fight-capacity bonus at the end can add damage
        // in that case.
        float harm = 0;

        if (action_id != 1)
        {
            // 先计算命中率
            float hit = fAttacker.douzhi;
            // The stamp percentage is applied before the flat stamp value, so the flat part is not
            // scaled.
            StampFightAttrib stamp = attacker.GetStampAttrib(skill_base, attacker.Data.aoi_type, enemy.Data.aoi_type);
            if (stamp.douzhi_perc > 0)
            {
                hit = hit * (1 + stamp.douzhi_perc);
            }
            if (stamp.douzhi > 0)
            {
                hit = hit + stamp.douzhi;
            }

            // mul counts the attacker plus each pet with HP left, and it scales the whole douzhi
            // gap. Example: attacker 6000 plus an inner pet with 1000 gives 7000 and mul 2;
            // against an enemy at 4000, (7000-4000)*2/10000 = 0.6.
            int mul = 1;
            if (attacker.pet_in_attrib != null && attacker.Data.pet_hp_in > 0)
            {
                hit += attacker.pet_in_attrib.douzhi;
                mul++;
            }

            if (attacker.pet_out_attrib != null && attacker.Data.pet_hp_out > 0)
            {
                hit += attacker.pet_out_attrib.douzhi;
                mul++;
            }

            // The enemy's living pets raise its defending douzhi but, unlike the attacker's side,
            // do not add a multiplier.
            int enemy_douzhi = fEnemy.douzhi;
         
            if (enemy.pet_out_attrib != null && enemy.Data.pet_hp_out > 0)
            {
                enemy_douzhi += enemy.pet_out_attrib.douzhi;
            }

            if (enemy.pet_in_attrib != null && enemy.Data.pet_hp_in  > 0)
            {
                enemy_douzhi += enemy.pet_in_attrib.douzhi ;
            }
            
            hit = (hit - enemy_douzhi)*mul  / (10000f);

          

            // The chance is clamped into 0..1 so it can be compared with a percentage roll.
            if (hit < 0)
            {
                hit = 0;
            }

            if (hit > 1)
            {
                hit = 1;
            }

            // The integer Range excludes 100, so the roll is 1..99. At 0.6, rolls below 60 hit,
            // which is 59 of 99; at 1 every roll hits, and at 0 none do.
            int hitRate = UnityEngine.Random.Range(1, 100);
            bool isHit = false;
            if (hitRate < hit * 100)
            {
                isHit = true;
            }


            // The skill's faction picks the base formula, which receives the hit result. Any other
            // faction is logged and harm stays 0 here, though the floor later can still raise it.
            if (skill_base.prof_faction == 1)
            {
                harm = GetPhysicAttackHarm(attacker, enemy,  skill_base, skill_detail, isHit);
                if (TraceFight && attacker.IsMainRole)
                {
                    traceStr += string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(321668), harm);
                }
            }
            else if (skill_base.prof_faction == 2)
            {
                harm = GetMagicAttackHarm(attacker, enemy,  skill_base, skill_detail, isHit);
                if (TraceFight && attacker.IsMainRole)
                {
                    traceStr += string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(321752), harm);
                }
            }
            else
            {
                Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(321834));
            }

            // The pre-multiplier value is kept only for the detailed arena test log below.
            float oldHarm = harm;
          

            if (action_id == 2)
            {
                harm = harm * 0.5f;
            }
            else if (action_id == 3)
            {
                // bjPro starts at 1 and adds the crit talent. Players and robots use their own
                // talent, and pets use their master's. Example: a 0.2 talent gives harm*1.5*1.2,
                // which is 1.8 times the base.
                float bjPro = 1f;
                if (ObjUtils.IsPlayerOrRobot(attacker.Data.aoi_type))
                {
                    if (attacker.PetTianfu.bj_harm_perc_target > 0)
                    {
                        bjPro += attacker.PetTianfu.bj_harm_perc_target;
                    }
                }
                else if (attacker.Data.aoi_type == entity.AoiObjectType.AOI_OBJECT_TYPE_ID_PET)
                {
                    if (attacker.Master != null && attacker.Master.PetTianfu.pet_bj_harm_perc_target > 0)
                    {
                        bjPro += attacker.Master.PetTianfu.pet_bj_harm_perc_target; ;
                    }
                }

                harm = harm * 1.5f * bjPro;
            }

            if (PluginMM.arena.test_fighting_trace_detail)
            {
				PluginMM.arena.LogTestFight (JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(321888), oldHarm, harm);
            }
            if (TraceFight && attacker.IsMainRole)
            {
                traceStr += string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(321928), harm);
            }

            //  昂龙技能 - 暴击提高伤害的百分比是取得的buff
            float bjProAdd = GetYalongSkill3_Baoji(attacker, enemy);
            // The extra crit percentage is applied whatever action_id is.
            if (bjProAdd > 0)
            {
                harm = harm * (1 + bjProAdd);
            }

            // 昂龙技能 - 免伤的
            GetYalongSkill4_Effect(attacker, enemy);

            // 加伤害的buff
            if (attacker.BufferAttrib.add_harm_percent > 0)
            {
                // Attacker damage buffs scale the result; only positive values count.
                harm = harm * (1 + attacker.BufferAttrib.add_harm_percent);
            }
            if (TraceFight && attacker.IsMainRole)
            {
                traceStr += string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(321996), harm, attacker.BufferAttrib.add_harm_percent);
            }

            // 伤害减低
            if (enemy.BufferAttrib.reduce_harm_percent != 0)
            {
                // Any non-zero value is added to 1, so a negative reduce_harm_percent such as -0.3
                // leaves 0.7 of the harm, and a positive one raises it.
                harm = harm * (1 + enemy.BufferAttrib.reduce_harm_percent);
            }

            if (TraceFight && attacker.IsMainRole)
            {
                traceStr += string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(322108), harm, enemy.BufferAttrib.reduce_harm_percent);
            }

            // 仙宠-血量高于对方时伤害增加
            if (ObjUtils.IsPlayerOrRobot(attacker.Data.aoi_type))
            {
                // The bonus applies only while the attacker's UI HP value exceeds the enemy's.
                // Non-player attackers use their master's talent in the branch below.
                if (attacker.PetTianfu.hp_more_harm_perc_target > 0 && attacker.Data.GetUIHpInfo() > enemy.Data.GetUIHpInfo())
                {
                    harm = harm * (1 + attacker.PetTianfu.hp_more_harm_perc_target);
                }
            }
            else if (attacker.Master != null && attacker.Master.PetTianfu.hp_more_harm_perc_target > 0 && attacker.Data.GetUIHpInfo() > enemy.Data.GetUIHpInfo())
            {
                harm = harm * (1 + attacker.Master.PetTianfu.hp_more_harm_perc_target);
            }

            // 玩家或宠物受到的伤害比例-仙宠
            if (ObjUtils.IsPlayerOrRobot(enemy.Data.aoi_type))
            {
                // A player's talent cuts incoming harm, doubled when standing within attack range
                // of its own unmoveable beast. Example: 0.1 becomes 0.2, leaving 80% of the harm.
                if (enemy.PetTianfu.harm_perc_in_beast > 0)
                {
                    float perc = enemy.PetTianfu.harm_perc_in_beast;
                    if (enemy.LocalUnMoveableBeast != null && enemy.IsNearBy(enemy.LocalUnMoveableBeast, enemy.LocalUnMoveableBeast.UnMoveableBeastAttackDistance))
                    {
                        perc = perc * 2;
                    }
                    harm = harm * (1 - perc);
                }
            }
            else if (enemy.Master != null)
            {
                // For a non-player enemy with a master, the master's talent and beast are used,
                // but the distance is measured from the enemy itself.
                if (enemy.Master.PetTianfu.harm_perc_in_beast > 0)
                {
                    float perc = enemy.Master.PetTianfu.harm_perc_in_beast;
                    if (enemy.Master.LocalUnMoveableBeast != null && enemy.IsNearBy(enemy.Master.LocalUnMoveableBeast, enemy.Master.LocalUnMoveableBeast.UnMoveableBeastAttackDistance))
                    {
                        perc = perc * 2;
                    }
                    harm = harm * (1 - perc);
                }
            }
            

            // 当前血量百分比低于对方，伤害增加
            if (attacker.Data.total_hp_percent < enemy.Data.total_hp_percent)
            {
                // Reached only when the attacker's total HP percent is below the enemy's; the
                // bonus comes from the attacker's flag attributes for this pair of object types.
                float hpPro = attacker.GetFlagAttrib(attacker.Data.aoi_type, enemy.Data.aoi_type).wenzhang_hp_perc_low_add_harm;
                if (hpPro > 0)
                {
                    harm = harm * (1 + hpPro);
                }
            }
            
            // 伤害减免百分比
            float yalongMianshang = GetYalongSkill1_Mianshang(enemy);
            // The Yalong skill 1 value is a 0..1 fraction of harm removed.
            if (yalongMianshang > 0)
            {
                harm *= (1 - yalongMianshang);
            }

            // 伤害减低 - 幻境降魔节点buffer
            if (enemy.BufferAttrib.harm_yalong_add > 0)
            {
                harm *= (1 + enemy.BufferAttrib.harm_yalong_add);
            }
       
             // 昂龙技能 - 增伤的
            float addHarm = GetYalongSkill2_AddHarm(attacker, enemy);
            if (addHarm > 0)
            {
                harm = harm*(1 + addHarm);
            }

            // 昂龙技能 - 减伤的 - 只是一个buffer
            if (enemy.BufferAttrib.has_yalong6_jianshang)
            {
                float repressHarm = GetYalongSkill6_reduce_harm_buffer_param(enemy);
                if (repressHarm > 0)
                {
                    // This parameter is on a 0..100 scale, unlike the other fractions. Example: 25
                    // leaves 75% of the harm.
                    harm *= (1 - repressHarm / 100);
                }
             
            }

            // These two calls are made for their effects only; their results do not feed into harm
            // here.
            CalYalongSkill5_ZhiCanBuffer(attacker, enemy);
            CalYalongSkill6_Buffer(enemy);

            // 等级压制，判断是否是怪物，玩家是统一的，怪物是每个不一样
            float repressParam = GetLevelRepressParam(attacker, enemy);
            // The factor is 1 unless level repression applies; for example, a 5-level advantage
            // gives 1.30.
            harm *= repressParam;

            // A positive rd_add_harm_perc on the defender increases the damage it takes.
            if (enemy.BufferAttrib.rd_add_harm_perc > 0)
            {
                harm *= (1 + enemy.BufferAttrib.rd_add_harm_perc);
            }
         

            if (TraceFight && attacker.IsMainRole)
            {
                traceStr += string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(322226), harm);
            }

            // 攻方圣兵技能效果
            ShenbingSkillEffect atkerShenbingEffect = GetShengbingSkillEffect(attacker.Data.fight_attrib.shengbing_skill_level, attacker.Data.fight_attrib.prof);
            // The effect is looked up by shengbing skill level and profession; null means no
            // shengbing effects for that side.
            if (atkerShenbingEffect != null)
            {
                if (atkerShenbingEffect.sb_jiashang_perc > 0)
                {
                    float perc = atkerShenbingEffect.sb_jiashang_perc;
                    // The jiashang bonus doubles against an enemy for which IsChangeSpeed is true.
                    if (enemy.IsChangeSpeed())
                    {
                        perc = perc * 2;
                    }
                    harm = harm * (1 + perc);
                }

                // This stop only triggers on action 3 against an enemy preparing local AI. A rate
                // of 0.3 succeeds for rolls 1..30 out of 1..99.
                if (atkerShenbingEffect.sb_bj_stop_bossai_rate > 0)
                {
                    if (action_id == 3)
                    {
                        if (enemy.IsLocalPrepareAI)
                        {
                            if (UnityEngine.Random.Range(1, 100) <= atkerShenbingEffect.sb_bj_stop_bossai_rate * 100)
                            {
                                enemy.StopNow();
                                enemy.ShowFightText(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(322294));
                            }
                        }
                    }
                }

                // The chenmo roll ignores action_id, and text is shown only when LocalChengMo
                // reports that it applied.
                if (atkerShenbingEffect.sb_chenmo_fast_obj_rate > 0)
                {
                    if (UnityEngine.Random.Range(1, 100) <= atkerShenbingEffect.sb_chenmo_fast_obj_rate * 100)
                    {
                        if (enemy.LocalChengMo(3, attacker.Data.aoi_id, false))
                        {
                            enemy.ShowFightText(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(319354));
                        }
                    }
                }
            }


            // 守方圣兵技能效果
            ShenbingSkillEffect defShenbingEffect = GetShengbingSkillEffect(enemy.Data.fight_attrib.shengbing_skill_level, enemy.Data.fight_attrib.prof);
            if (defShenbingEffect != null)
            {
                if (defShenbingEffect.sb_mianshang_perc > 0)
                {
                    // The defender's shengbing reduction is a plain fraction taken off harm.
                    harm = harm * (1 - defShenbingEffect.sb_mianshang_perc);
                }
            }

            if (PluginMM.scene.CurrentBehavior.DragonFightEffectEnable())
            {
                EffectsEx effectEx = ObjUtils.GetFightEffectEx(attacker);
                if (effectEx != null && effectEx.dragon_nilin > 0)
                {
                    // The expression equals dragon_nilin/5000, and it is then scaled by the
                    // fraction of max HP the attacker has lost. Example: 1000 gives 0.2; at half
                    // HP that becomes 0.1, so harm is multiplied by 1.1. The double cast keeps the
                    // HP ratio from integer division.
                    float perc = effectEx.dragon_nilin / 500000f * 100;

                    double lost = (attacker.Data.total_max_hp - attacker.Data.total_now_hp) / (double)attacker.Data.total_max_hp;

                    perc = perc * (float)lost;

                    harm = harm * (1 + perc);
                }
            }

            // Rune damage bonuses are gated by the same scene behaviour switch as the dragon
            // effect.
            if (PluginMM.scene.CurrentBehavior.DragonFightEffectEnable())
            {   
                //伤害增加
                if (attacker.RuneEffect.harm_perc > 0)
                {
                    harm = harm * (1 + attacker.RuneEffect.harm_perc);
                }
            }
          

            // The shenji lianji bonus applies only to is_lock skills cast by a player or robot
            // that has ch_shenji data.
            if (fAttacker.effect_ex != null && fAttacker.effect_ex.ch_shenji != null && (ObjUtils.IsPlayerOrRobot(attacker.Data.aoi_type)) && skill_base.is_lock == 1)
            {
                float bt_hp_add_harm_perc = GetSQ_shenji_lianji_add_harm_perc(attacker);
                if (bt_hp_add_harm_perc > 0)
                {
                    harm = harm * (1 + bt_hp_add_harm_perc);
                }
            }

            if (ObjUtils.IsPlayerOrRobot(attacker.Data.aoi_type))
            {
                if (fAttacker.effect_ex != null && fAttacker.effect_ex.ch_shenji != null)
                {
                    float bt_shenji_perc = GetSQ_shenji_bt_unit_add_harm_perc(attacker);
                    if (bt_shenji_perc > 0)
                    {
                        harm = harm * (1 + bt_shenji_perc);
                    }
                }

                // 月骑技能的伤害提高
                if (fAttacker.effect_ex != null && fAttacker.effect_ex.yueqi != null)
                {
                    // Slot positions 2..5 map to cases 1..4; any other slot leaves per at 0, so
                    // harm is unchanged.
                    int sort = skill_base.slot_pos - 1;
                    float per = 0;
                    switch (sort)
                    {
                        case 1:
                            per = fAttacker.effect_ex.yueqi.yq_js_1_perc;
                            break;
                        case 2: per = fAttacker.effect_ex.yueqi.yq_js_2_perc;
                            break;
                        case 3: per = fAttacker.effect_ex.yueqi.yq_js_3_perc;
                            break;
                        case 4: per = fAttacker.effect_ex.yueqi.yq_js_4_perc;
                            break;
                    }
                    harm = harm * (1 + per);
                }

            }

            // 宝宝月骑效果
            if (attacker.Data.aoi_type == entity.AoiObjectType.AOI_OBJECT_TYPE_ID_BEAST && attacker.Master != null && attacker.Master.Data.fight_attrib != null && attacker.Master.Data.fight_attrib.effect_ex != null)
            {
                // A beast uses its master's yueqi. Moveable beasts take the first percentage and
                // other beasts the fourth.
                Yueqi yueqi = attacker.Master.Data.fight_attrib.effect_ex.yueqi;

                if (yueqi != null)
                {
                    float per = 0;
                    if (attacker._is_moveable_beast)
                    {
                        per = yueqi.yq_js_1_perc;
                    }
                    else
                    {
                        per = yueqi.yq_js_4_perc;
                    }
                    harm = harm * (1 + per);
                }
            }

            // 战队核心效果
            if (attacker.Data.aoi_type == entity.AoiObjectType.AOI_OBJECT_TYPE_ID_PET && attacker.Master != null && attacker.Master.Data.fight_attrib.effect_ex != null && attacker.Master.Data.fight_attrib.effect_ex.fp_shenji != null)
            {
                // A pet's bonus comes from its master's fp_shenji data. This check does not test
                // the master's fight_attrib for null, unlike the beast branch above.
                if (attacker.Master.Data.fight_attrib.effect_ex.fp_shenji.shenji_bt_unit_add_harm_perc > 0)
                {
                    harm = harm * (1 + attacker.Master.Data.fight_attrib.effect_ex.fp_shenji.shenji_bt_unit_add_harm_perc);
                }
            }

            // The floor is half the summed min and max attack of the attacker and each living pet.
            // Example: 100+200 with a pet at 50+50 gives 400, so the floor is 200.
            float harmMin = (fAttacker.min_attack + fAttacker.max_attack);

            if (attacker.pet_in_attrib != null && attacker.Data.pet_hp_in > 0)
                harmMin += (attacker.pet_in_attrib.max_attack + attacker.pet_in_attrib.min_attack);

            if (attacker.pet_out_attrib != null && attacker.Data.pet_hp_out > 0)
                harmMin += (attacker.pet_out_attrib.max_attack + attacker.pet_out_attrib.min_attack);
      
            harmMin *= 0.5f;

            FlagFightAttrib flag = enemy.GetFlagAttrib(enemy.Data.aoi_type,attacker.Data.aoi_type);
            
            // The defender's flag attributes, looked up with its own type first, can lower that
            // floor by a fraction.
            if (flag.wenzhang_reduce_min_harm > 0)
            {
                harmMin *= (1 - flag.wenzhang_reduce_min_harm);
            }

            // 与怪物战斗，不走最低伤害
            if (attacker.Data.aoi_type == entity.AoiObjectType.AOI_OBJECT_TYPE_ID_MONSTER || enemy.Data.aoi_type == entity.AoiObjectType.AOI_OBJECT_TYPE_ID_MONSTER)
            {
                // Any fight involving a monster uses a floor of 1.
                harmMin = 1;
            }

            float oldValue = harm;
            // The floor is applied before the rune reduction and the shengbing effects that
            // follow, so those later steps can still take harm below it.
            if (harm < harmMin)
                harm = harmMin;

            if (PluginMM.arena.test_fighting_trace_detail)
            {
                PluginMM.arena.LogTestFight(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(322316), oldValue, harm);
            }

            if (PluginMM.scene.CurrentBehavior.DragonFightEffectEnable())
            {
                if (enemy.RuneEffect.rune_reduce_harm_perc > 0)
                {
                    harm = harm * (1 - enemy.RuneEffect.rune_reduce_harm_perc);
                }
            }

            if (TraceFight && attacker.IsMainRole)
            {
                traceStr += string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(322354), harm);
            }


            if (atkerShenbingEffect != null)
            {
                if (atkerShenbingEffect.sb_bj_extra_kouxue_perc > 0)
                {
                    if (action_id == 3)
                    {
                        // On action 3, the extra damage is a fraction of the enemy's outside max
                        // HP, capped at 1.5 times the attacker's own min+max attack, without pets.
                        // Example: 0.05 of 100000 is 5000; with min+max 2000 the cap is 3000, so
                        // 3000 is added.
                        long enemyMaxHp = enemy.Data.GetOutSideMaxHp();

                        float extra = atkerShenbingEffect.sb_bj_extra_kouxue_perc * enemyMaxHp;
                        float extraMax = (fAttacker.min_attack + fAttacker.max_attack) * 1.5f;
                        if (extraMax <= extra)
                        {
                            extra = extraMax;
                        }

                        harm += extra;
                    }
                }

            }


            if (defShenbingEffect != null)
            {
                if (defShenbingEffect.sb_gd_wushang_rate > 0)
                {
                    if (action_id == 2)
                    {
                        // On action 2, a successful roll replaces the whole harm with 1,
                        // overriding every earlier step.
                        if (UnityEngine.Random.Range(1, 100) <= defShenbingEffect.sb_gd_wushang_rate * 100)
                        {
                            harm = 1;
                        }
                    }
                }
            }

            // 流金技能的减伤
            if (defShenbingEffect != null)
            {
                if (defShenbingEffect.sb_lj_mianshang_add_perc > 0)
                {
                    // The liujin reduction applies only while the enemy is in the middle of
                    // playing an is_lock skill.
                    if (enemy.IsPlayingFight && enemy.LastPlayingSkill != null)
                    {
                        if (enemy.LastPlayingSkill.is_lock == 1)
                        {
                            harm = harm * (1 - defShenbingEffect.sb_lj_mianshang_add_perc);
                        }
                    }
                }
            }

            if (TraceFight && attacker.IsMainRole)
            {
                traceStr += string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(322422), harm);
            }
        }

        // All trace segments are written as a single error log entry at the end of the
        // calculation.
        if (TraceFight && attacker.IsMainRole && traceStr!=null)
        {
            Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(322490)+traceStr);
        }


        // The attacker must exceed the enemy's fight capacity by this ratio; three build names
        // from BuilderConfig.ly_name raise it to 1.4.
        float diff = 1.2f;

        string chid = BuilderConfig.ly_name;
        if (chid == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(290140) || chid == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(290148) || chid == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(290164))
        {
            diff = 1.4f;
        }

        // This check is outside the action_id block, so it can add damage even on action 1.
        // Example: 13000 against 10000 passes at 1.2, since 13000 > 12000, but fails at 1.4.
        if (attacker.Data.fight_attrib.fight_capacity > (enemy.Data.fight_attrib.fight_capacity * diff))
        {
            FlagFightAttrib atkFlag = attacker.GetFlagAttrib(attacker.Data.aoi_type, enemy.Data.aoi_type);
            float diffParam =  atkFlag.wenzhang_fc_diff_harm;

            if (diffParam > 0)
            {
                float diffHarm = 0;

                // The base for this bonus is the attacker's min+max attack plus that of each
                // living pet. Unlike the damage floor, it is not halved.
                diffHarm = attacker.Data.fight_attrib.min_attack + attacker.Data.fight_attrib.max_attack;

                if (attacker.Data.pet_hp_in > 0 && attacker.pet_in_attrib != null)
                {
                    diffHarm = diffHarm + attacker.pet_in_attrib.min_attack + attacker.pet_in_attrib.max_attack;
                }

                if (attacker.Data.pet_hp_out > 0 && attacker.pet_out_attrib != null)
                {
                    diffHarm = diffHarm + attacker.pet_out_attrib.min_attack + attacker.pet_out_attrib.max_attack;
                }

                // The sum is scaled by the flag parameter, then split across a multi-hit skill.
                // Example: 400*0.1 = 40; with lianji_num 4, each hit adds 10.
                diffHarm = diffHarm * diffParam;

                // 多段技能按段数平分
                if (skill_base.lianji_num > 0)
                    diffHarm = diffHarm/skill_base.lianji_num;
                
                // The bonus is added after every multiplier and floor. The cast to int then
                // truncates harm toward zero before it is negated for the return value.
                harm += diffHarm;
            }
        }

        // 伤害要股逆转
        return (int)harm * -1;
    }

    // 等级压制系数 - 怪物与非怪物交战，且该怪物开启等级压制时，等级高的攻击方每级增加6%伤害，最多9级
    // 宠物取主人的等级
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    private static float GetLevelRepressParam(object attacker, object enemy)
    {
        // This factor of 1 is returned whenever repression does not apply or anything fails.
        float allRate = 1f;
        // A failed cast or lookup, or any other exception, is logged by message, and the method
        // returns the neutral 1.
        try
        {
            ObjBehaviour atkObj = (ObjBehaviour)attacker;
            ObjBehaviour enemyObj = (ObjBehaviour)enemy;

            bool repress = false;
            MonsterBase monsBase = null;

            // Repression applies only when exactly one side is a monster; monster against monster,
            // or neither being a monster, keeps the factor at 1. The monster's base entry decides
            // whether it applies.
            if (atkObj.Data.aoi_type != entity.AoiObjectType.AOI_OBJECT_TYPE_ID_MONSTER && enemyObj.Data.aoi_type == entity.AoiObjectType.AOI_OBJECT_TYPE_ID_MONSTER)
            {
                monsBase = DB.MonsterBaseMap[enemyObj.Data.base_id];
                repress = monsBase.level_repress == 1;
            }
            else if (atkObj.Data.aoi_type == entity.AoiObjectType.AOI_OBJECT_TYPE_ID_MONSTER && enemyObj.Data.aoi_type != entity.AoiObjectType.AOI_OBJECT_TYPE_ID_MONSTER)
            {
                monsBase = DB.MonsterBaseMap[atkObj.Data.base_id];
                repress = monsBase.level_repress == 1;
            }

            if (repress)
            {
                // A side with a master uses its master's level instead of its own.
                int l1 = atkObj.Data.fight_attrib.level;
                if (atkObj.Master != null)
                {
                    l1 = atkObj.Master.Data.fight_attrib.level;
                }

                int l2 = enemyObj.Data.fight_attrib.level;
                if (enemyObj.Master != null)
                {
                    l2 = enemyObj.Master.Data.fight_attrib.level;
                }

                // Only a higher-level attacker gains, and this includes a monster attacking a
                // lower-level player. Example: 60 against 48 is a 12-level gap, capped at 9, which
                // gives 1 + 9*0.06 = 1.54.
                if (l1 > l2)
                {
                    int levelDiff = l1 - l2;
                    if (levelDiff > 9)
                    {
                        levelDiff = 9;
                    }
                    allRate = 1 + levelDiff * 0.06f;
                }
            }
        }
        catch (Exception e)
        {
            Log.LogError(e.Message);
        }

        return allRate;
    }
}
