/*
 * Works out pet and player combat bonuses from the Yalong skills a player owns, plus a text dump
 * of fight attributes and a shorter GetAttackHarm overload. Each skill lookup matches the skill's
 * table row in DB.YalongSkillMap by skill_id and checks its sort_id (6 or 7). All three lookups
 * return 0 when IsLocalPVP reports that the current scene is a PVP scene.
 */
using UnityEngine;

using System.Collections.Generic;
using Random = UnityEngine.Random;
using System;

using System.Runtime.CompilerServices;

public partial class FightUtils
{
    // 将军的攻击增益( 玩家被打伤害减少)
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static float GetYalongSkill6_reduce_harm_buffer_param (ObjBehaviour obj)
    {
        // The bonus applies only when obj has a master and is that master's current FightPet;
        // otherwise the method returns 0.
        ObjBehaviour Master = obj.Master;
        if(Master != null)
        {
            if(Master.FightPet == obj)
            {
                if(Master.Data.fight_attrib.effect_ex != null)
                {
                    List<entity.YalongSKillEx > skills = Master.Data.fight_attrib.effect_ex.yl_skills;

                    // The skill bonus is turned off in local PVP scenes, so the method returns 0
                    // there.
                    bool pvp = IsLocalPVP();

                    if(!pvp)
                    {
                        foreach (var skill in skills)
                        {
                            // The owned entry holds the skill_id and a per-player param1, while
                            // the table row gives sort_id and value1. The first sort 6 match wins,
                            // and its param1 is returned without scaling.
                            entity.YalongSkill cs = DB.YalongSkillMap[skill.skill_id];
                            if(cs.sort_id== 6) 
                            {
                                return skill.param1;
                            }
                        }
                    }
                }
            }
        }
        return 0.0f;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static float GetYalongSkill7_xixue(ObjBehaviour obj)
    {
        ObjBehaviour Master = obj.Master;
        
        if(Master != null)
        {
            if(Master.FightPet == obj)
            {
                if(Master.Data.fight_attrib.effect_ex != null)
                {
                    List<entity.YalongSKillEx > skills = Master.Data.fight_attrib.effect_ex.yl_skills;

                    bool pvp = IsLocalPVP();

                    if(!pvp)
                    {

                        foreach (var skill in skills)
                        {
                            entity.YalongSkill cs = DB.YalongSkillMap[skill.skill_id];
                            if(cs.sort_id== 7) // 7技能 杀人回多少滴血
                            {
                                // Unlike the sort 6 lookup, this returns the table row's value1
                                // rather than the owned skill's param1.
                                return cs.value1;
                            }
                        }
                    }
                }
            }
        }
        return 0.0f;
    }

	// 将军的某些特殊技能
	[MethodImpl(MethodImplOptions.NoInlining)]
    public static float GetYalongSkill7_param (ObjBehaviour obj)
    {
        float Yalong_skill7_p = 0.0f;
        if(obj.Data.fight_attrib.effect_ex == null)
            return Yalong_skill7_p;
        // This checks obj itself rather than a master, and only player or robot objects are
        // scanned.
        if(ObjUtils.IsPlayerOrRobot(obj.Data.aoi_type))  // 风险小
        {
            List<entity.YalongSKillEx > skills = obj.Data.fight_attrib.effect_ex.yl_skills;

            bool pvp = IsLocalPVP();

            if(!pvp)
            {
                foreach (var skill in skills)
                {
                    entity.YalongSkill cs = DB.YalongSkillMap[skill.skill_id];
                    // There is no break here, so if several sort 7 skills are owned, the last one
                    // in the list decides the result.
                    if(cs.sort_id== 7)
                    {
                        // param1 is stored as a percentage, so 25 becomes 0.25.
                        Yalong_skill7_p = skill.param1/100.0f;
                    }
                }
            }
        }
        else
        {
            Yalong_skill7_p = 0.0f;  // 怪物不会使用这种技能
        }
        return Yalong_skill7_p;
    }

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static bool IsLocalPVP()
	{
		int sceneSortId = PluginMM.scene.model.scene_base.scene_sort_id;
		// Only scene sort ids 5, 6 and 33 count as local PVP; any other id returns false.
		bool up = (sceneSortId == 5 || sceneSortId == 6 || sceneSortId == 33);
        return up;
	}
    [MethodImpl(MethodImplOptions.NoInlining)]
    static string GetFightAttribDesc(object fa)
    {
	    string desc = "{0} {1} {2} {3} {4} {5} {6} {7} {8} {9} {10} {11} {12} {13} {14} {15} {16}";
		// The seventeen fields are joined with spaces in this fixed order. fa must be an
		// entity.FightAttrib, or the as cast yields null and the field access throws.
		string s = string.Format(desc, (fa as entity.FightAttrib).prof, 
										(fa as entity.FightAttrib).level, 
										(fa as entity.FightAttrib).douzhi, 
										(fa as entity.FightAttrib).min_attack, 
										(fa as entity.FightAttrib).max_attack, 
										(fa as entity.FightAttrib).defence_phy, 
										(fa as entity.FightAttrib).defence_magic,
										(fa as entity.FightAttrib).dodge,
										(fa as entity.FightAttrib).critical_hit,
										(fa as entity.FightAttrib).parry,
										(fa as entity.FightAttrib).luck,
										(fa as entity.FightAttrib).addi_harm,
										(fa as entity.FightAttrib).addi_harm_perc,
										(fa as entity.FightAttrib).reduce_harm,
										(fa as entity.FightAttrib).reduce_harm_perc,
										(fa as entity.FightAttrib).kill_force,
										(fa as entity.FightAttrib).fight_capacity);
		return s;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static int GetAttackHarm(ObjBehaviour attacker, ObjBehaviour enemy, entity.SkillBase skill_base, entity.SkillDetail skill_detail, out int action_id)
	{
		// This forwards to the longer overload with null as the extra last argument, and action_id
		// is set by that call.
		return GetAttackHarm(attacker, enemy, skill_base, skill_detail, out action_id, null);
	}
}
