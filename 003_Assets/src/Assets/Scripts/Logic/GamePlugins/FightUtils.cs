/*
 * Computes the damage one fighter deals to another for a skill hit, applying stages to a running
 * total. A base of attack times the skill percentage plus its extra is scaled by a percent factor
 * from attacker bonuses against defender reductions. Then a flat bonus minus a flat reduction is
 * added, and a kill-force multiplier is applied last. HasPetIn and HasPetOut decide whether each
 * side's two pet attribute sets take part. When tracing is on for the main role, each stage
 * appends to one log string that is written at the end.
 */
using entity;
using System.Runtime.CompilerServices;
public partial class FightUtils
{
	/// <summary>
	/// 伤害公式
	/// _attacker_obj : 自己
	/// _enemy_obj : 敌人
	/// skill_detail : 技能详细数据
	/// act_attack : 伤害力
	/// skill_base : 技能
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static float ModifyHarm(object attacker_obj, object enemy_obj, object skill_detail, float act_attack, object skill_base)
	{
		// The object parameters must hold ObjBehaviour and SkillDetail instances, or the casts
		// throw.
		ObjBehaviour attacker = (ObjBehaviour)attacker_obj;
		ObjBehaviour enemy = (ObjBehaviour)enemy_obj;
		SkillDetail detail = (SkillDetail)skill_detail;
		bool trace = TraceFight && attacker.IsMainRole;
		string log = null;
		FightAttrib att = attacker.Data.fight_attrib;
		FightAttrib defpro = enemy.Data.fight_attrib;
		// Without a skill detail, these defaults leave act_attack unscaled, with no extra and a
		// flat-stage multiplier of 1.
		float res_harm = 0f;
		float harm_percent = 1f;
		float extra_harm = 0f;
		float harm_percent2 = 1f;
		if (skill_detail != null)
		{
			harm_percent = detail.harm_percent;
			extra_harm = detail.extra_harm;
			harm_percent2 = detail.harm_percent2;
			if (trace)
			{
				log = string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(323508), harm_percent, extra_harm);
			}
		}
		// For act_attack 1000, harm_percent 1.5 and extra_harm 200, this gives 1700.
		res_harm += act_attack * harm_percent + extra_harm;
		if (trace)
		{
			log += string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(323608), res_harm);
		}

		// Percent attributes are stored in ten-thousandths, so 2000 becomes 0.2.
		float add_harm_perc = att.addi_harm_perc / 10000f;
		if (att.effect_ex != null && att.effect_ex.ch_shenji != null && ObjUtils.IsPlayerOrRobot(attacker.Data.aoi_type))
		{
			float shenji_add_harm_perc = GetSQ_shenji_good_buf_add_harm_perc(attacker);
			// The shenji bonus replaces the computed value rather than adding to it again, and
			// applies only while the attacker holds a good buffer.
			if (shenji_add_harm_perc > 0f && attacker.BufferAttrib.HasGoodBuffer())
			{
				add_harm_perc = att.addi_harm_perc / 10000f + shenji_add_harm_perc;
			}
		}
		// Counts the attacker's active pets, from zero to two; this later multiplies the
		// defender's reductions.
		int pet_count = 0;
		if (HasPetIn(attacker_obj))
		{
			add_harm_perc += attacker.pet_in_attrib.addi_harm_perc / 10000f;
			pet_count++;
		}
		if (HasPetOut(attacker_obj))
		{
			add_harm_perc += attacker.pet_out_attrib.addi_harm_perc / 10000f;
			pet_count++;
		}

		float reduce_harm_perc = defpro.reduce_harm_perc / 10000f;
		StampFightAttrib skill_stamp = attacker.GetStampAttrib((SkillBase)skill_base, attacker.Data.aoi_type, enemy.Data.aoi_type);
		if (HasPetIn(enemy_obj))
		{
			reduce_harm_perc += enemy.pet_in_attrib.reduce_harm_perc / 10000f;
		}
		if (HasPetOut(enemy_obj))
		{
			reduce_harm_perc += enemy.pet_out_attrib.reduce_harm_perc / 10000f;
		}
		// With one attacker pet, a defender reduction of 0.05 doubles to 0.1.
		reduce_harm_perc *= pet_count + 1;
		if (trace)
		{
			log += string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(323666), reduce_harm_perc);
		}

		// Continuing the example, 1 + 0.2 - 0.1 = 1.1 turns 1700 into 1870. An enemy of aoi_type 5
		// or scene sort 40 forces the factor to 1, and the factor is floored at 0.
		float harm_factor = 1f + add_harm_perc - reduce_harm_perc;
		if (enemy.Data.aoi_type == 5)
		{
			harm_factor = 1f;
		}
		if (PluginMM.scene.model.scene_base.scene_sort_id == 40)
		{
			harm_factor = 1f;
		}
		if (harm_factor < 0f)
		{
			harm_factor = 0f;
		}
		res_harm *= harm_factor;
		if (trace)
		{
			log += string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(323744), harm_factor, res_harm);
		}

		// Yalong skill 7 adds the flat bonus of each pet with no hit points, scaled by cri_plus.
		// The skill stamp then scales and adds to the total, and living pets add their own bonus.
		float addi_harm = att.addi_harm;
		float cri_plus = GetYalongSkill7_param(attacker);
		if (cri_plus > 0f)
		{
			if (attacker.Data.pet_hp_out <= 0L)
			{
				addi_harm += attacker.pet_out_attrib.addi_harm * cri_plus;
			}
			if (attacker.Data.pet_hp_in <= 0L)
			{
				addi_harm += attacker.pet_in_attrib.addi_harm * cri_plus;
			}
		}
		if (skill_stamp.addi_harm_value_perc > 0f)
		{
			addi_harm *= 1f + skill_stamp.addi_harm_value_perc;
		}
		if (skill_stamp.addi_harm > 0f)
		{
			addi_harm += skill_stamp.addi_harm;
		}
		if (HasPetIn(attacker_obj))
		{
			addi_harm += attacker.pet_in_attrib.addi_harm;
		}
		if (HasPetOut(attacker_obj))
		{
			addi_harm += attacker.pet_out_attrib.addi_harm;
		}
		if (trace)
		{
			log += string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(323842), addi_harm);
		}

		int reduce_harm = defpro.reduce_harm;
		float yalong_reduce = GetYalongSkill6_reduce_harm(enemy);
		if (yalong_reduce > 0f)
		{
			// Yalong skill 6 raises the enemy's flat reduction by its fraction, truncated to int.
			reduce_harm = (int)(reduce_harm * (1f + yalong_reduce));
		}
		if (HasPetIn(enemy_obj))
		{
			reduce_harm += enemy.pet_in_attrib.reduce_harm;
		}
		if (HasPetOut(enemy_obj))
		{
			reduce_harm += enemy.pet_out_attrib.reduce_harm;
		}
		int total_reduce = reduce_harm * (pet_count + 1);
		if (trace)
		{
			log += string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(323918), total_reduce);
		}

		// The flat difference can be negative and lower res_harm; harm_percent2 scales it
		// independently of harm_percent.
		res_harm += (addi_harm - total_reduce) * harm_percent2;
		if (trace)
		{
			log += string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(323998), new object[] { res_harm, addi_harm, total_reduce, harm_percent2 });
		}

		float att_kill = 0f;
		float def_kill = 0f;
		// The kill-force multiplier is skipped when either side has aoi_type 5, or in scene sort
		// 40.
		if (attacker.Data.aoi_type != 5 && enemy.Data.aoi_type != 5 && PluginMM.scene.model.scene_base.scene_sort_id != 40)
		{
			att_kill = GetKillForce(att.kill_force);
			def_kill = GetKillForce(defpro.kill_force);
			EffectsEx attacker_ex = ObjUtils.GetFightEffectEx(attacker_obj);
			EffectsEx enemy_ex = ObjUtils.GetFightEffectEx(enemy_obj);
			float cri_harm = 0f;
			// The new formula amplifies only a positive difference: 0.3 against 0.1 with dragon_xi
			// 100 gives 1 + 0.2 × 1.2 = 1.24. The old formula scales each side by its own
			// dragon_xi: 0.36 - 0.1 gives 1.26.
			if (UseNewFCFormul)
			{
				float dragon_perc = 0f;
				if (att_kill > def_kill && attacker_ex != null)
				{
					dragon_perc = attacker_ex.dragon_xi / 500f;
				}
				cri_harm = 1f + (att_kill - def_kill) * (1f + dragon_perc);
			}
			else
			{
				if (attacker_ex != null)
				{
					att_kill *= 1f + attacker_ex.dragon_xi / 500f;
				}
				if (enemy_ex != null)
				{
					def_kill *= 1f + enemy_ex.dragon_xi / 500f;
				}
				cri_harm = 1f + att_kill - def_kill;
			}
			// Floored at 0, so a defender with far more kill force makes the result zero rather
			// than flipping its sign.
			if (cri_harm < 0f)
			{
				cri_harm = 0f;
			}
			res_harm *= cri_harm;
			if (trace)
			{
				log += string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(324178), res_harm, cri_harm);
			}
		}

		if (PluginMM.arena.test_fighting_trace_detail)
		{
			// The flat reduction logged here is the value before the pet_count multiplication.
			PluginMM.arena.LogTestFight(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(324272), new object[] { harm_percent, extra_harm, add_harm_perc, reduce_harm_perc, addi_harm, reduce_harm, att_kill, def_kill });
		}
		// log is non-null whenever trace is set, because every stage appends to it.
		if (trace && log != null)
		{
			log += string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(324444), res_harm);
			Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(324506) + log, new object[0]);
		}
		return res_harm;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private static bool HasPetIn(object obj)
	{
		ObjBehaviour behaviour = (ObjBehaviour)obj;
		// A pet takes part only if its attribute set exists and its hit points are above zero.
		return behaviour.pet_in_attrib != null && behaviour.Data.pet_hp_in > 0L;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private static bool HasPetOut(object obj)
	{
		ObjBehaviour behaviour = (ObjBehaviour)obj;
		return behaviour.pet_out_attrib != null && behaviour.Data.pet_hp_out > 0L;
	}
}
