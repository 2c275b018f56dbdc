/*
 * Looks up a shenbing skill record by level, and by profession when one is given, then copies that
 * record's extra_skill_effect table into a new ShenbingSkillEffect. GetShengbingSkillEffect calls
 * GetShenbingSkillBase first and returns null when no record matches or the record has no effect
 * table. Three public static fields are declared alongside the two methods.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using entity;

public partial class FightUtils
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static ShenbingSkillBase GetShenbingSkillBase(int skill_level, int prof)
	{
		// The profession is matched only when prof and skill_level are both nonzero; for example,
		// level 3 with prof 0 takes the first level-3 record of any profession.
		bool createByProf = prof != 0 && skill_level != 0;
		ShenbingSkillBase result = null;
		// The first match in list order wins, so later records with the same level and profession
		// are never reached; null comes back when nothing matches.
		foreach (ShenbingSkillBase shenbingSkillBase in DB.ShenbingSkillBaseList)
		{
			if (createByProf && shenbingSkillBase.level == skill_level)
			{
				if (shenbingSkillBase.prof == prof)
				{
					result = shenbingSkillBase;
					break;
				}
			}
			else if (!createByProf && shenbingSkillBase.level == skill_level)
			{
				result = shenbingSkillBase;
				break;
			}
		}
		return result;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static FightUtils.ShenbingSkillEffect GetShengbingSkillEffect(int skill_level, int prof)
	{
		ShenbingSkillBase shengbingSkillBase = null;
		shengbingSkillBase = FightUtils.GetShenbingSkillBase(skill_level, prof);
		if (shengbingSkillBase == null || shengbingSkillBase.extra_skill_effect == null)
		{
			return null;
		}
		FightUtils.ShenbingSkillEffect shenbingSkillEffect = new FightUtils.ShenbingSkillEffect();
		Hashtable extra_skill_effect = shengbingSkillBase.extra_skill_effect;
		// Each key is read through L._, and its value is converted through ToString and
		// ConvertUtils.ToFloat; an absent key leaves that field at its default value.
		if (extra_skill_effect.ContainsKey(L._("319864")))
		{
			shenbingSkillEffect.sb_lj_mianshang_add_perc = ConvertUtils.ToFloat(extra_skill_effect[L._("319864")].ToString());
		}
		if (extra_skill_effect.ContainsKey(L._("319916")))
		{
			shenbingSkillEffect.sb_bj_extra_kouxue_perc = ConvertUtils.ToFloat(extra_skill_effect[L._("319916")].ToString());
		}
		if (extra_skill_effect.ContainsKey(L._("319966")))
		{
			shenbingSkillEffect.sb_bj_stop_bossai_rate = ConvertUtils.ToFloat(extra_skill_effect[L._("319966")].ToString());
		}
		if (extra_skill_effect.ContainsKey(L._("320014")))
		{
			shenbingSkillEffect.sb_gd_wushang_rate = ConvertUtils.ToFloat(extra_skill_effect[L._("320014")].ToString());
		}
		if (extra_skill_effect.ContainsKey(L._("320054")))
		{
			shenbingSkillEffect.sb_mianshang_perc = ConvertUtils.ToFloat(extra_skill_effect[L._("320054")].ToString());
		}
		if (extra_skill_effect.ContainsKey(L._("320092")))
		{
			shenbingSkillEffect.sb_chenmo_fast_obj_rate = ConvertUtils.ToFloat(extra_skill_effect[L._("320092")].ToString());
		}
		if (extra_skill_effect.ContainsKey(L._("320142")))
		{
			shenbingSkillEffect.sb_jiashang_perc = ConvertUtils.ToFloat(extra_skill_effect[L._("320142")].ToString());
		}
		return shenbingSkillEffect;
	}

	public static bool TraceFight;

	/// <summary>
	/// Starts empty, and nothing in this file adds entries to it.
	/// </summary>
	public static Dictionary<int, int> DragonStampSkillDict = new Dictionary<int, int>();

	public static bool UseNewFCFormul;
}
