/*
 * Computes fight numbers. A tiered curve flattens kill force, pet physical and magic attack rolls
 * are scaled by the attacker's buffer percentages and reduced by a defence value, and defence is
 * read from the first living pet, else from the owner's own fight attributes. Arguments arrive as
 * object and are cast to ObjBehaviour or ChPet, so another type throws InvalidCastException.
 */
using System;
using UnityEngine;
using entity;

public partial class FightUtils
{
    /// <summary>
    /// Tiered rates fall as force rises: 0.005 up to 150, 0.002 for 150–300, 0.001 for 300–450,
    /// 0.0005 beyond; 400 gives 0.75 + 0.3 + 0.1 = 1.15.
    /// </summary>
    private static float GetKillForce(float killforce)
    {
        float a = (killforce < 150f) ? killforce : 150f;
        a *= 0.005f;

        float b = (killforce - 150f > 0f) ? (killforce - 150f) : 0f;
        b = (b < 150f) ? b : 150f;
        b *= 0.002f;
        a += b;

        b = (killforce - 300f > 0f) ? (killforce - 300f) : 0f;
        b = (b < 150f) ? b : 150f;
        b *= 0.001f;
        a += b;

        b = (killforce - 450f > 0f) ? (killforce - 450f) : 0f;
        b *= 0.0005f;
        a += b;

        return a;
    }

    private static float GetPetPhyAttack(object attacker_obj, object pet, int defence, bool has_douzhi)
    {
        float max_attack = ((ChPet)pet).max_attack * (1f + ((ObjBehaviour)attacker_obj).BufferAttrib.max_attack_phy_perc);
        float min_attack = ((ChPet)pet).min_attack * (1f + ((ObjBehaviour)attacker_obj).BufferAttrib.min_attack_phy_perc);

        float num = UnityEngine.Random.Range(max_attack, min_attack);
        // With has_douzhi the random roll is discarded and the scaled maximum is used.
        if (has_douzhi)
        {
            num = max_attack;
        }
        num -= defence;

        // Damage never goes negative when defence exceeds the roll.
        return (num >= 0f) ? num : 0f;
    }

    private static float GetPetMagicAttack(object attacker_obj, object pet, int defence, bool has_douzhi)
    {
        float min_attack = ((ChPet)pet).min_attack * (1f + ((ObjBehaviour)attacker_obj).BufferAttrib.min_attack_magic_perc);
        float max_attack = ((ChPet)pet).max_attack * (1f + ((ObjBehaviour)attacker_obj).BufferAttrib.max_attack_magic_perc);

        float num = UnityEngine.Random.Range(min_attack, max_attack);
        if (has_douzhi)
        {
            // Same maximum override as the physical variant.
            num = max_attack;
        }
        num -= defence;

        return (num >= 0f) ? num : 0f;
    }

    private static int GetDefencePhy(object obj)
    {
        ObjBehaviour behaviour = (ObjBehaviour)obj;
        int ret = 0;
        // A pet slot counts only when its attributes exist and its HP is above zero.
        bool is_pet_out_empty = behaviour.pet_out_attrib == null || behaviour.Data.pet_hp_out <= 0;
        if (!is_pet_out_empty)
        {
            ret = behaviour.pet_out_attrib.defence_phy;
        }
        else
        {
            bool is_pet_in_empty = behaviour.pet_in_attrib == null || behaviour.Data.pet_hp_in <= 0;
            if (!is_pet_in_empty)
            {
                ret = behaviour.pet_in_attrib.defence_phy;
            }
            else
            {
                // With neither pet alive, the owner's own defence applies.
                ret = behaviour.Data.fight_attrib.defence_phy;
            }
        }
        // The buff lowers defence by its fraction, truncated to int: 100 at 0.25 becomes 75.
        if (behaviour.BufferAttrib.harm_perc_per_sec_yalong_desc_percent > 0f)
        {
            ret = (int)(ret * (1f - behaviour.BufferAttrib.harm_perc_per_sec_yalong_desc_percent));
        }

        return ret;
    }

    private static int GetDefenceMagic(object obj)
    {
        ObjBehaviour behaviour = (ObjBehaviour)obj;
        int ret = 0;
        // Same outgoing-then-inner-pet fallback as GetDefencePhy.
        bool is_pet_out_empty = behaviour.pet_out_attrib == null || behaviour.Data.pet_hp_out <= 0;
        if (!is_pet_out_empty)
        {
            ret = behaviour.pet_out_attrib.defence_magic;
        }
        else
        {
            bool is_pet_in_empty = behaviour.pet_in_attrib == null || behaviour.Data.pet_hp_in <= 0;
            if (!is_pet_in_empty)
            {
                ret = behaviour.pet_in_attrib.defence_magic;
            }
            else
            {
                ret = behaviour.Data.fight_attrib.defence_magic;
            }
        }
        // Same truncating reduction as the physical defence.
        if (behaviour.BufferAttrib.harm_perc_per_sec_yalong_desc_percent > 0f)
        {
            ret = (int)(ret * (1f - behaviour.BufferAttrib.harm_perc_per_sec_yalong_desc_percent));
        }
        return ret;
    }
}
