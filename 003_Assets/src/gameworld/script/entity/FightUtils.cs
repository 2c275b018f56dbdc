/*
 * Works out fight values for a role and its fight pet, and reports suspicious damage that the main
 * role deals to an NPC. CheckCheating passes a hashtable to the role model, limited by a frequency
 * check under the key "CheckCheating". The three shenji getters share one pattern. They start from
 * ch_shenji, and htw_shenji or htn_shenji replace that value only when their pet HP field is
 * positive and their value is larger. The Yalong getters scan a yl_skills list, look up each entry
 * in DB.YalongSkillMap, and stop at the first entry whose sort id matches.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using entity;
using System.Runtime.CompilerServices;

public partial class FightUtils
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CheckCheating(ObjBehaviour attacker, ObjBehaviour target, SkillBase skill_base, SkillDetail skill_detail, int change_hp)
    {
        // Runs only when the attacker is the main role and the scene model reports local AI. Every
        // other case returns without reporting.
        if (!attacker.IsMainRole || !PluginMM.scene.model.is_local_ai)
        {
            return;
        }

        // Only damage is reported. A change_hp of zero or above, or a null target, ends the check.
        if (target == null || change_hp >= 0)
        {
            return;
        }

        if (target.Data.aoi_type != AoiObjectType.AOI_OBJECT_TYPE_ID_NPC)
        {
            return;
        }

        // Despite its name, is_npc checks only that both sides carry fight_attrib. This guards the
        // attribute reads below.
        bool is_npc = (attacker.Data.fight_attrib != null) && (target.Data.fight_attrib != null);
        if (is_npc)
        {
            // Two scene sort ids are excluded from reporting.
            int scene_sort_id = PluginMM.scene.model.scene_base.scene_sort_id;
            if (scene_sort_id == 15 || scene_sort_id == 17)
            {
                return;
            }

            // When TimeUtils.CheckFreq returns false for this key and interval, nothing is sent on
            // this hit.
            if (!TimeUtils.CheckFreq("CheckCheating", 10000))
            {
                return;
            }

            FightAttrib fight_attrib = target.Data.fight_attrib;
            int attacker_attack = attacker.Data.fight_attrib.max_attack;
            int defender_defence = 0;
            // A skill with prof_faction 1 selects physical defence. A null skill_base or any other
            // faction selects magic defence.
            if (skill_base != null && skill_base.prof_faction == 1)
            {
                defender_defence = fight_attrib.defence_phy;
            }
            else
            {
                defender_defence = fight_attrib.defence_magic;
            }

            // Skill id and level fall back to 0 when their objects are null. change_hp is sent as
            // received, so it is always negative here.
            Hashtable data = new Hashtable();
            data[NetKey.KEY_SKILL_ID] = skill_base != null ? skill_base.id : 0;
            data[NetKey.KEY_SKILL_LEVEL] = skill_detail != null ? skill_detail.skill_level : 0;
            data[NetKey.KEY_BASE_ID] = target.Data.base_id;
            data[NetKey.KEY_CHANGE_HP] = change_hp;
            PluginMM.role.model.CheckRoleAttribCheating(data);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static float GetSQ_shenji_lianji_add_harm_perc(ObjBehaviour obj)
    {
        float add_perc = 0f;

        // fight_attrib is dereferenced without a check, so obj must carry one. Only effect_ex may
        // be null, and then the result is 0.
        EffectsEx effect_ex = obj.Data.fight_attrib.effect_ex;
        if (effect_ex != null)
        {
            if (effect_ex.ch_shenji != null)
            {
                add_perc = effect_ex.ch_shenji.shenji_lianji_add_harm_perc;
            }

            // Example: ch_shenji has 0.1, htw_shenji has 0.25 with pet_hp_out above 0, and
            // htn_shenji has 0.2 with pet_hp_in above 0. The result is the largest, 0.25. With
            // ch_shenji null, the start value stays 0, so a negative value from the others is
            // never taken.
            if (obj.Data.pet_hp_out > 0)
            {
                if (effect_ex.htw_shenji != null && effect_ex.htw_shenji.shenji_lianji_add_harm_perc > add_perc)
                {
                    add_perc = effect_ex.htw_shenji.shenji_lianji_add_harm_perc;
                }
            }

            if (obj.Data.pet_hp_in > 0)
            {
                if (effect_ex.htn_shenji != null && effect_ex.htn_shenji.shenji_lianji_add_harm_perc > add_perc)
                {
                    add_perc = effect_ex.htn_shenji.shenji_lianji_add_harm_perc;
                }
            }
        }

        return add_perc;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static float GetSQ_shenji_bt_unit_add_harm_perc(ObjBehaviour obj)
    {
        // Takes the maximum in the same way as the lianji getter above, but reads
        // shenji_bt_unit_add_harm_perc.
        float add_perc = 0f;

        EffectsEx effect_ex = obj.Data.fight_attrib.effect_ex;
        if (effect_ex != null)
        {
            if (effect_ex.ch_shenji != null)
            {
                add_perc = effect_ex.ch_shenji.shenji_bt_unit_add_harm_perc;
            }

            if (obj.Data.pet_hp_out > 0)
            {
                if (effect_ex.htw_shenji != null && effect_ex.htw_shenji.shenji_bt_unit_add_harm_perc > add_perc)
                {
                    add_perc = effect_ex.htw_shenji.shenji_bt_unit_add_harm_perc;
                }
            }

            if (obj.Data.pet_hp_in > 0)
            {
                if (effect_ex.htn_shenji != null && effect_ex.htn_shenji.shenji_bt_unit_add_harm_perc > add_perc)
                {
                    add_perc = effect_ex.htn_shenji.shenji_bt_unit_add_harm_perc;
                }
            }
        }

        return add_perc;
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public static float GetSQ_shenji_good_buf_add_harm_perc(ObjBehaviour obj)
    {
        // Takes the maximum in the same way again, reading shenji_good_buf_add_harm_perc.
        float add_perc = 0f;

        EffectsEx effect_ex = obj.Data.fight_attrib.effect_ex;
        if (effect_ex != null)
        {
            if (effect_ex.ch_shenji != null)
            {
                add_perc = effect_ex.ch_shenji.shenji_good_buf_add_harm_perc;
            }

            if (obj.Data.pet_hp_out > 0)
            {
                if (effect_ex.htw_shenji != null && effect_ex.htw_shenji.shenji_good_buf_add_harm_perc > add_perc)
                {
                    add_perc = effect_ex.htw_shenji.shenji_good_buf_add_harm_perc;
                }
            }

            if (obj.Data.pet_hp_in > 0)
            {
                if (effect_ex.htn_shenji != null && effect_ex.htn_shenji.shenji_good_buf_add_harm_perc > add_perc)
                {
                    add_perc = effect_ex.htn_shenji.shenji_good_buf_add_harm_perc;
                }
            }
        }

        return add_perc;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static float GetYalongSkill1_ExtraParry(ObjBehaviour obj)
    {
        float result = 0.0f;
        // Unlike the other Yalong getters, this one reads obj's own effect_ex and needs its fight
        // pet alive. A dead pet or a missing effect_ex gives 0.
        if (!obj.IsFightPetAlive() || obj.Data.fight_attrib.effect_ex == null)
        {
            result = 0.0f;
        }
        else
        {
            List<YalongSKillEx> yl_skills = obj.Data.fight_attrib.effect_ex.yl_skills;
            foreach (var item in yl_skills)
            {
                YalongSkill ys = DB.YalongSkillMap[item.skill_id];
                if (ys.sort_id == (int)YlSkillLogicSortId.Id_1)
                {
                    // The DB value is read as a percentage, so a value1 of 15 gives 0.15.
                    result = ys.value1 / 100.0f;

                    break;
                }
            }
        }

        return result;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static float GetYalongSkill1_Mianshang(ObjBehaviour obj)
    {
        float result = 0.0f;
        // Reads the master's skills, and only while obj is that master's current FightPet. A pet
        // that is not the active one gets 0.
        ObjBehaviour owner = (obj as ObjBehaviour).Master;
        if (owner != null && owner.Data.fight_attrib.effect_ex != null
            && owner.FightPet == obj
            )
        {
            List<YalongSKillEx> yl_skills = owner.Data.fight_attrib.effect_ex.yl_skills;
            foreach (var item in yl_skills)
            {
                YalongSkill ys = DB.YalongSkillMap[item.skill_id];
                if (ys.sort_id == (int)YlSkillLogicSortId.Id_1)
                {
                    // Returns the entry's own param1 as stored, not a DB value and not divided by
                    // 100.
                    result = item.param1;

                    break;
                }
            }
        }
        else
        {
            result = 0.0f;
        }

        return result;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static float GetYalongSkill2_Dodge(ObjBehaviour obj)
    {
        float result = 0.0f;
        ObjBehaviour owner = (obj as ObjBehaviour).Master;
        if (owner != null && owner.Data.fight_attrib.effect_ex != null
            && owner.FightPet == obj
            )
        {
            List<YalongSKillEx> yl_skills = owner.Data.fight_attrib.effect_ex.yl_skills;
            foreach (var item in yl_skills)
            {
                YalongSkill ys = DB.YalongSkillMap[item.skill_id];
                // Same owner and pet check as the Mianshang getter, but matches sort id 2 and
                // returns that entry's param1.
                if (ys.sort_id == (int)YlSkillLogicSortId.Id_2)
                {
                    result = item.param1;

                    break;
                }
            }
        }
        else
        {
            result = 0.0f;
        }

        return result;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static float GetYalongSkill2_AddHarm(ObjBehaviour attack, ObjBehaviour enemy)
    {
        float result = 0.0f;
        ObjBehaviour owner = attack.Master;
        if (owner != null && owner.Data.fight_attrib.effect_ex != null
            && owner.FightPet == attack
            )
        {
            List<YalongSKillEx> yl_skills = owner.Data.fight_attrib.effect_ex.yl_skills;
            foreach (var item in yl_skills)
            {
                YalongSkill ys = DB.YalongSkillMap[item.skill_id];
                // An entry counts only while the enemy's total_hp_percent is below value1/100.
                // With value1 30, the threshold is 0.3. An enemy at 0.25 gets value2/100 as the
                // bonus, while an enemy at 0.4 fails this entry and the loop moves on to later
                // ones. enemy must be non-null.
                if (ys.sort_id == (int)YlSkillLogicSortId.Id_2
                    && enemy.Data.total_hp_percent < ys.value1 / 100.0f)
                {
                    result = ys.value2 / 100.0f;

                    break;
                }
            }
        }
        else
        {
            result = 0.0f;
        }

        return result;
    }

   }
