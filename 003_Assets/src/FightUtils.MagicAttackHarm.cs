/*
 * Computes the magic damage one attacker deals to one enemy for a given skill. The attacker's
 * magic attack range is scaled by buffs, rolled or taken at maximum, then raised by skill stamp
 * bonuses. The enemy's defence, scaled by its buff and the skill's target effect, is subtracted.
 * Living pets add their own attack, ModifyHarm adjusts the total, and a pet talent multiplier on
 * the player or the pet's master scales the result.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

public partial class FightUtils
{
    /// <summary>
    /// Takes untyped objects and casts them to ObjBehaviour, SkillBase and SkillDetail. The
    /// returned value is ModifyHarm's output after the talent multiplier, not the raw attack minus
    /// defence.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private static float GetMagicAttackHarm(object attacker_obj, object enemy_obj, object skill_base, object skill_detail, bool has_douzhi)
    {
        entity.FightAttrib data;
        float attack;
        StampFightAttrib behaviourStampAttrib;
        float min_attack;
        float max_attack;
        int defence;
        int defencePhy;
        float defenceMagicPerc;
        float petInAttack;
        float petOutAttack;
        float harm;
        float additional;
        data = ((ObjBehaviour)attacker_obj).Data.fight_attrib;
        attack = 0f;
        behaviourStampAttrib = ((ObjBehaviour)attacker_obj).GetStampAttrib((entity.SkillBase)skill_base, ((ObjBehaviour)attacker_obj).Data.aoi_type, ((ObjBehaviour)enemy_obj).Data.aoi_type);
        // Buff percentages scale each end of the range separately: min_attack 100 with perc 0.2
        // gives 120.
        min_attack = data.min_attack * (1f + ((ObjBehaviour)attacker_obj).BufferAttrib.min_attack_magic_perc);
        max_attack = data.max_attack * (1f + ((ObjBehaviour)attacker_obj).BufferAttrib.max_attack_magic_perc);
        float yalongSkill7_param = GetYalongSkill7_param((ObjBehaviour)attacker_obj);
        if (yalongSkill7_param > 0f)
        {
            // A pet with no remaining hp adds its attack range to the owner, scaled by the skill
            // parameter. Living pets are added later as separate damage instead.
            if (!(((ObjBehaviour)attacker_obj).Data.pet_hp_out > 0L))
            {
                max_attack += ((ObjBehaviour)attacker_obj).pet_out_attrib.max_attack * yalongSkill7_param;
                min_attack += ((ObjBehaviour)attacker_obj).pet_out_attrib.min_attack * yalongSkill7_param;
            }
            if (!(((ObjBehaviour)attacker_obj).Data.pet_hp_in > 0L))
            {
                max_attack += ((ObjBehaviour)attacker_obj).pet_in_attrib.max_attack * yalongSkill7_param;
                min_attack += ((ObjBehaviour)attacker_obj).pet_in_attrib.min_attack * yalongSkill7_param;
            }
        }
        // With has_douzhi set, the attack is always the top of the range rather than a random
        // roll.
        if (has_douzhi)
        {
            attack = max_attack;
        }
        else
        {
            attack = UnityEngine.Random.Range(min_attack, max_attack);
        }
        // Stamp bonuses apply only when positive, percentage first and flat after: 200 with 0.1
        // and 30 gives 250.
        if (behaviourStampAttrib.attack_perc > 0f)
        {
            attack *= 1f + behaviourStampAttrib.attack_perc;
        }
        if (behaviourStampAttrib.attack > 0f)
        {
            attack += behaviourStampAttrib.attack;
        }
        defence = GetDefenceMagic(enemy_obj);
        // For aoi_type 5, the larger of magic and physical defence is used.
        if (((ObjBehaviour)attacker_obj).Data.aoi_type == 5)
        {
            defencePhy = GetDefencePhy(enemy_obj);
            if (defencePhy > defence)
            {
                defence = defencePhy;
            }
        }
        // Each scaling truncates to int, so fractional defence is dropped at every step.
        defence = (int)((float)defence * (1f + ((ObjBehaviour)enemy_obj).BufferAttrib.defence_magic_perc));
        if (((entity.SkillDetail)skill_detail).extra_target_effect.ContainsKey(RobotControl.SkillEffectType.DefenceMagicPerc))
        {
            defenceMagicPerc = System.Convert.ToSingle(((entity.SkillDetail)skill_detail).extra_target_effect[RobotControl.SkillEffectType.DefenceMagicPerc]);
            defence = (int)((float)defence * (1f + defenceMagicPerc));
        }
        harm = attack - (float)defence;
        // The owner's part is clamped at zero before pet damage is added, so living pets still
        // contribute when defence exceeds attack.
        harm = harm < 0f ? 0f : harm;
        petInAttack = 0f;
        petOutAttack = 0f;
        if (((ObjBehaviour)attacker_obj).pet_in_attrib != null && ((ObjBehaviour)attacker_obj).Data.pet_hp_in > 0L)
        {
            // Each living pet's attack is computed against the same fully scaled defence.
            petInAttack = GetPetMagicAttack(attacker_obj, ((ObjBehaviour)attacker_obj).pet_in_attrib, defence, has_douzhi);
            harm += petInAttack;
        }
        if (((ObjBehaviour)attacker_obj).pet_out_attrib != null && ((ObjBehaviour)attacker_obj).Data.pet_hp_out > 0L)
        {
            petOutAttack = GetPetMagicAttack(attacker_obj, ((ObjBehaviour)attacker_obj).pet_out_attrib, defence, has_douzhi);
            harm += petOutAttack;
        }
        additional = ModifyHarm(attacker_obj, enemy_obj, skill_detail, harm, skill_base);
        if (PluginMM.arena.test_fighting_trace_detail)
        {
            PluginMM.arena.LogTestFight("FightUtils.MagicAttack : \n物理攻击:{0} \n对方防御:{1} \n法术攻击:{2} \n宠攻:{3} \n宠ô:{4} \n魔伤减成:{5}", new object[6] { attack, defence, petInAttack, petOutAttack, harm, additional });
        }
        // Players and robots use their own talent multiplier. Other attackers use their master's,
        // and get none without a master.
        if (ObjUtils.IsPlayerOrRobot(((ObjBehaviour)attacker_obj).Data.aoi_type))
        {
            if (((ObjBehaviour)attacker_obj).PetTianfu.harm_target_inc_buff_multi_magic > 0f)
            {
                additional *= 1f + ((ObjBehaviour)attacker_obj).PetTianfu.harm_target_inc_buff_multi_magic;
            }
        }
        else if (((ObjBehaviour)attacker_obj).Master != null && ((ObjBehaviour)attacker_obj).Master.PetTianfu.harm_target_inc_buff_multi_magic > 0f)
        {
            additional *= 1f + ((ObjBehaviour)attacker_obj).Master.PetTianfu.harm_target_inc_buff_multi_magic;
        }
        return additional;
    }
}
