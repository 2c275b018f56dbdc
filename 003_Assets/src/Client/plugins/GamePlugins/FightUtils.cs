/*
 * Chooses the skill effect config for an object and computes fixed, percentage-based damage for
 * special fight modes. GetSkillConfig resolves an effect name and, for objects whose aoi_type is 5
 * or 2, rebuilds it from a resource id that GetResID takes from appear or, failing that, from the
 * DB base tables. The damage helpers return negative ints, a share of the target's max HP picked
 * by attacker and target kind, without reading attacker stats.
 */
using UnityEngine;
using entity;
using BuildDefine;

public partial class FightUtils
{
    private const string DEFAULT_EFFECT = "default";

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static SkillConfig GetSkillConfig(SkillBase skill_base, ObjData data)
    {
        // A move_type of 5 returns null before any lookup, so callers must handle a missing
        // config.
        if (skill_base.move_type == 5)
        {
            return null;
        }

        string effect = skill_base.client_effect;
        // Both an empty effect and "default" trigger the fallback, but only for aoi_type 5 or 2;
        // other types look up the effect name unchanged, even when it is empty.
        if (string.IsNullOrEmpty(effect) || effect == DEFAULT_EFFECT)
        {
            if (data.aoi_type == 5 || data.aoi_type == 2)
            {
                int resId = GetResID(data);
                // On a zero id the error is logged and the effect stays empty or "default", so the
                // lookup below still runs with that name.
                if (resId == 0)
                {
                    Log.LogError("GetSkillConfig error");
                }
                else if (string.IsNullOrEmpty(effect))
                {
                    // An empty effect with res_id 1203 becomes "1203_Normal", while "default"
                    // becomes "1203_Block".
                    effect = string.Format("{0}_Normal", resId);
                }
                else
                {
                    effect = string.Format("{0}_Block", resId);
                }
            }
        }
        return SkillConfigManager.GetSkillConfig(effect);
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static int GetResID(object data)
    {
        // The explicit cast throws InvalidCastException if anything other than an ObjData is
        // passed.
        ObjData objData = (ObjData)data;
        // An appear record takes priority over the base tables, whatever the aoi_type.
        if (objData.appear != null)
        {
            return objData.appear.res_id;
        }
        else if (objData.aoi_type == 5)
        {
            return DB.MonsterBaseMap[objData.base_id].res_id;
        }
        else if (objData.aoi_type == 2)
        {
            return DB.PetBaseMap[objData.base_id].res_id;
        }
        
        return 0;
    }

  
    /// <summary>
    /// Each public field starts at 0 and is read as a float percentage or rate.
    /// </summary>
    public class ShenbingSkillEffect
    {
        public float sb_lj_mianshang_add_perc = 0;
        public float sb_bj_extra_kouxue_perc = 0;
        public float sb_bj_stop_bossai_rate = 0;
        public float sb_gd_wushang_rate =0;// 格挡无伤
        public float sb_mianshang_perc =0; // 免伤  
        public float sb_chenmo_fast_obj_rate=0;
        public float sb_jiashang_perc =0;// 加伤
    }

    #region  Skill Helper  


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static int GetEventWanfaHarm(ObjBehaviour attacker, ObjBehaviour guard)
    {
        // The damage comes only from the guard's row: an attacked_lost_hp of 5 returns -5.
        GuardNpcBase guardNpcBase = DB.GuardNpcBaseMap[guard.Data.base_id];
        return -1*guardNpcBase.attacked_lost_hp;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static int Get2v2AttackHarm(ObjBehaviour attacker, ObjBehaviour enemy)
    {
        // Exactly one branch below subtracts a share of HP, so harm ends at or below zero.
        float harm =0;
        float rate = 1;

        //玩家攻击
        if (ObjUtils.IsPlayerOrRobot(attacker.Data.aoi_type))
        {
            //炮塔
            if (ObjUtils.IsMobaTower(enemy.Data))
            {
                // About one sixtieth of max_hp: a tower with 6000 max_hp takes -100.
                harm -= 0.016666668f*enemy.Data.max_hp;
            }
            //水晶
            else if (ObjUtils.IsMobaHome(enemy.Data))
            {
                harm -= 0.014285714f*enemy.Data.max_hp;
            }
            else
            {
                harm -= 0.12f*enemy.Data.max_hp;
            }
        }
        else if (attacker.Data.aoi_type == 5)
        {
            // 炮塔，水晶攻击
            if (ObjUtils.IsMobaTowerOrHome(attacker.Data))
            {
                if (ObjUtils.IsPlayerOrRobot(enemy.Data.aoi_type))
                {
                    // Players and robots are scaled by total_max_hp, other targets by max_hp.
                    harm -= 0.1f*enemy.Data.total_max_hp;
                }
                else
                {
                    harm -= 0.15f*enemy.Data.max_hp;
                }
            }
            else
            {
                if (ObjUtils.IsPlayerOrRobot(enemy.Data.aoi_type))
                {
                    harm -= 0.03f*enemy.Data.total_max_hp;
                }
                //炮塔
                else if (ObjUtils.IsMobaTower(enemy.Data))
                {
                    harm -= 0.025f*enemy.Data.total_max_hp;
                }
                //水晶
                else if (ObjUtils.IsMobaHome(enemy.Data))
                {
                    harm -= 0.02f*enemy.Data.total_max_hp;
                }
                else if (ObjUtils.IsMonster(enemy.Data))
                {
                    harm -= 0.1f*enemy.Data.max_hp;
                }
                else
                {
                    harm -= 0.03f*enemy.Data.max_hp;
                }
            }
        }
        else
        {
            //炮塔
            if (ObjUtils.IsMobaTower(enemy.Data))
            {
                // Attackers that are neither players, robots nor aoi_type 5 use the same shares as
                // the player branch.
                harm -= 0.016666668f*enemy.Data.max_hp;
            }
            //水晶
            else if (ObjUtils.IsMobaHome(enemy.Data))
            {
                harm -= 0.014285714f*enemy.Data.max_hp;
            }
            else
            {
                harm -= 0.12f*enemy.Data.max_hp;
            }
        }

        rate = 1;
        
        // The int cast truncates toward zero, so -99.6 becomes -99.
        return (int)(harm*rate);
    }

    #endregion
}
