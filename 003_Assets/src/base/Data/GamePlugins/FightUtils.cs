/*
 * Computes level-suppression bonuses for critical hit, parry and dodge between two fighters. Each
 * method casts both arguments to ObjBehaviour. Suppression applies only when exactly one side is a
 * monster and that monster's MonsterBase entry has level_repress equal to 1. A fighter's level
 * comes from its Master when one is set, otherwise from the fighter itself. The level gap is
 * capped at 9 and scaled by a fixed rate: crit favours a higher attacker, while parry and dodge
 * favour a higher enemy.
 */
using System;
using UnityEngine;


using entity;

public partial class FightUtils
{
    /////////////////////////// 等级压制 START ////////////////////////////
    // 计算等级压制后的暴击率
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static float GetLevelRepressCriticalParam(System.Object attacker, System.Object enemy)
    {
        // Stays 0 unless suppression applies and the attacker outranks the enemy; it is also what
        // gets returned when anything in the try block throws.
        float result = 0.0f;
        try
        {
            bool isRepress = false;

            MonsterBase baseData;

            int levelAttacker; // 攻击者的等级
            int levelEnemy;    // 被攻击者的等级

            int levelDifference; // 双方的等级差

            // A non-monster attacking a monster: the enemy's MonsterBase row, keyed by base_id,
            // decides whether suppression is enabled. Monster against monster, or non-monster
            // against non-monster, matches neither branch, so the result stays 0.
            if (((ObjBehaviour)attacker).Data.aoi_type != entity.AoiObjectType.AOI_OBJECT_TYPE_ID_MONSTER && ((ObjBehaviour)enemy).Data.aoi_type == entity.AoiObjectType.AOI_OBJECT_TYPE_ID_MONSTER)
            {
                baseData = DB.MonsterBaseMap [((ObjBehaviour)enemy).Data.base_id];

                if (baseData.level_repress == 1)
                    isRepress = true;
            }

            // The mirror case of a monster attacking a non-monster, checked against the attacker's
            // row. The two conditions cannot both hold, so !isRepress only skips redundant work.
            if (!isRepress && ((ObjBehaviour)attacker).Data.aoi_type == entity.AoiObjectType.AOI_OBJECT_TYPE_ID_MONSTER && ((ObjBehaviour)enemy).Data.aoi_type != entity.AoiObjectType.AOI_OBJECT_TYPE_ID_MONSTER)
            {
                baseData = DB.MonsterBaseMap [((ObjBehaviour)attacker).Data.base_id];

                if (baseData.level_repress == 1)
                    isRepress = true;
            }

            if (isRepress)
            {
                // A fighter with a Master is judged by the master's level rather than its own.
                levelAttacker = ((ObjBehaviour)attacker).Master != null ? ((ObjBehaviour)attacker).Master.Data.fight_attrib.level : ((ObjBehaviour)attacker).Data.fight_attrib.level;
                levelEnemy = ((ObjBehaviour)enemy).Master != null ? ((ObjBehaviour)enemy).Master.Data.fight_attrib.level : ((ObjBehaviour)enemy).Data.fight_attrib.level;

                if (levelAttacker > levelEnemy)
                {
                    levelDifference = levelAttacker - levelEnemy;
                    // Caps the gap so the bonus cannot exceed 9 * 0.08 = 0.72.
                    if (levelDifference > 9)
                        levelDifference = 9;

                    // Example: an attacker at level 30 against a level 25 enemy gives a gap of 5,
                    // so 5 * 0.08 = 0.4. A gap of 12 is clamped to 9 and gives 0.72. An equal or
                    // lower attacker level leaves 0.
                    result = levelDifference * 0.08f;
                }
            }
        }
        catch (Exception ex)
        {
            // Only the exception message is logged. The caller still receives 0, so a bad cast or
            // a failed lookup removes the bonus without interrupting the fight calculation.
            Log.LogError(ex.Message);
        }

        return result;
    }

    // 计算等级压制后的格挡率
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static float GetLevelRepressParryParam(System.Object attacker, System.Object enemy)
    {
        // Uses the same gating and level rules as the crit method, but the bonus favours the
        // defending side.
        float result = 0.0f;
        try
        {
            bool isRepress = false;

            MonsterBase baseData;

            int levelAttacker; // 攻击者的等级
            int levelEnemy;    // 被攻击者的等级

            int levelDifference; // 双方的等级差

            if (((ObjBehaviour)attacker).Data.aoi_type != entity.AoiObjectType.AOI_OBJECT_TYPE_ID_MONSTER && ((ObjBehaviour)enemy).Data.aoi_type == entity.AoiObjectType.AOI_OBJECT_TYPE_ID_MONSTER)
            {
                baseData = DB.MonsterBaseMap [((ObjBehaviour)enemy).Data.base_id];

                if (baseData.level_repress == 1)
                    isRepress = true;
            }

            if (!isRepress && ((ObjBehaviour)attacker).Data.aoi_type == entity.AoiObjectType.AOI_OBJECT_TYPE_ID_MONSTER && ((ObjBehaviour)enemy).Data.aoi_type != entity.AoiObjectType.AOI_OBJECT_TYPE_ID_MONSTER)
            {
                baseData = DB.MonsterBaseMap [((ObjBehaviour)attacker).Data.base_id];

                if (baseData.level_repress == 1)
                    isRepress = true;
            }

            if (isRepress)
            {
                levelAttacker = ((ObjBehaviour)attacker).Master != null ? ((ObjBehaviour)attacker).Master.Data.fight_attrib.level : ((ObjBehaviour)attacker).Data.fight_attrib.level;
                levelEnemy = ((ObjBehaviour)enemy).Master != null ? ((ObjBehaviour)enemy).Master.Data.fight_attrib.level : ((ObjBehaviour)enemy).Data.fight_attrib.level;

                // The comparison is reversed here: parry grows when the enemy outranks the
                // attacker. For example, enemy 40 against attacker 34 gives 6 * 0.08 = 0.48.
                if (levelEnemy > levelAttacker)
                {
                    levelDifference = levelEnemy - levelAttacker;
                    if (levelDifference > 9)
                        levelDifference = 9;

                    result = levelDifference * 0.08f;
                }
            }
        }
        catch (Exception ex)
        {
            Log.LogError(ex.Message);
        }

        return result;
    }

    // 计算等级压制后的闪避率
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    static float GetLevelRepressDodgeParam(System.Object attacker, System.Object enemy)
    {
        // Follows the parry method's direction but at half its rate.
        float result = 0.0f;
        try
        {
            bool isRepress = false;

            MonsterBase baseData;

            int levelAttacker; // 攻击者的等级
            int levelEnemy;    // 被攻击者的等级

            int levelDifference; // 双方的等级差

            if (((ObjBehaviour)attacker).Data.aoi_type != entity.AoiObjectType.AOI_OBJECT_TYPE_ID_MONSTER && ((ObjBehaviour)enemy).Data.aoi_type == entity.AoiObjectType.AOI_OBJECT_TYPE_ID_MONSTER)
            {
                baseData = DB.MonsterBaseMap [((ObjBehaviour)enemy).Data.base_id];

                if (baseData.level_repress == 1)
                    isRepress = true;
            }

            if (!isRepress && ((ObjBehaviour)attacker).Data.aoi_type == entity.AoiObjectType.AOI_OBJECT_TYPE_ID_MONSTER && ((ObjBehaviour)enemy).Data.aoi_type != entity.AoiObjectType.AOI_OBJECT_TYPE_ID_MONSTER)
            {
                baseData = DB.MonsterBaseMap [((ObjBehaviour)attacker).Data.base_id];

                if (baseData.level_repress == 1)
                    isRepress = true;
            }

            if (isRepress)
            {
                levelAttacker = ((ObjBehaviour)attacker).Master != null ? ((ObjBehaviour)attacker).Master.Data.fight_attrib.level : ((ObjBehaviour)attacker).Data.fight_attrib.level;
                levelEnemy = ((ObjBehaviour)enemy).Master != null ? ((ObjBehaviour)enemy).Master.Data.fight_attrib.level : ((ObjBehaviour)enemy).Data.fight_attrib.level;

                if (levelEnemy > levelAttacker)
                {
                    levelDifference = levelEnemy - levelAttacker;
                    if (levelDifference > 9)
                        levelDifference = 9;

                    // The dodge rate is half the parry rate, so the cap is 9 * 0.04 = 0.36. For
                    // example, a gap of 3 gives 0.12.
                    result = levelDifference * 0.04f;
                }
            }
        }
        catch (Exception ex)
        {
            // As in the other two methods, an exception yields 0 after its message is logged.
            Log.LogError(ex.Message);
        }

        return result;
    }
    /////////////////////////// 等级压制 END ////////////////////////////
}
