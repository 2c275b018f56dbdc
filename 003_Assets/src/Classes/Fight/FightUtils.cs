/*
 * Computes the physical damage one fighter deals to another with a skill. It takes a base attack
 * between the buffed min and max attacks, applies stamp bonuses and subtracts the target's
 * physical defence. It then adds damage from any living pets and passes the sum through ModifyHarm
 * and a final pet-talent multiplier. When TraceFight is on and the attacker is the main role, each
 * stage appends to a text trace that is logged as an error at the end. A separate arena flag logs
 * the stage values.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

public partial class FightUtils
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static float GetPhysicAttackHarm(object attacker_obj, object enemy_obj, object skill_base, object skill_detail, bool has_douzhi)
	{
		string text = "";
		entity.FightAttrib fightAttrib2 = ((ObjBehaviour)attacker_obj).Data.fight_attrib;
		StampFightAttrib stampAttrib = ((ObjBehaviour)attacker_obj).GetStampAttrib((entity.SkillBase)skill_base, ((ObjBehaviour)attacker_obj).Data.aoi_type, ((ObjBehaviour)enemy_obj).Data.aoi_type);
		float num = 0f;
		// Buff percentages scale the base attacks, e.g. max_attack 100 with max_attack_phy_perc
		// 0.2 gives 120.
		float maxAttack = fightAttrib2.max_attack * (1f + ((ObjBehaviour)attacker_obj).BufferAttrib.max_attack_phy_perc);
		float minAttack = fightAttrib2.min_attack * (1f + ((ObjBehaviour)attacker_obj).BufferAttrib.min_attack_phy_perc);
		float yalongParam = GetYalongSkill7_param((ObjBehaviour)attacker_obj);
		// A pet's attack is folded in here only when its HP is zero or below. The later pet
		// branches need HP above zero, so for each pet at most one of the two paths adds damage.
		if (yalongParam > 0f)
		{
			if (((ObjBehaviour)attacker_obj).Data.pet_hp_out <= 0L)
			{
				maxAttack += ((ObjBehaviour)attacker_obj).pet_out_attrib.max_attack * yalongParam;
				minAttack += ((ObjBehaviour)attacker_obj).pet_out_attrib.min_attack * yalongParam;
			}
			if (((ObjBehaviour)attacker_obj).Data.pet_hp_in <= 0L)
			{
				maxAttack += ((ObjBehaviour)attacker_obj).pet_in_attrib.max_attack * yalongParam;
				minAttack += ((ObjBehaviour)attacker_obj).pet_in_attrib.min_attack * yalongParam;
			}
		}
		if (FightUtils.TraceFight && ((ObjBehaviour)attacker_obj).IsMainRole)
		{
			text = string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(322524), maxAttack, minAttack);
		}
		// When has_douzhi is set the roll is skipped and the maximum attack is used.
		if (has_douzhi)
		{
			num = maxAttack;
		}
		else
		{
			num = UnityEngine.Random.Range(minAttack, maxAttack);
		}
		// The percentage is applied before the flat bonus, so 100 with attack_perc 0.1 and attack
		// 5 gives 115. Non-positive stamp values are skipped.
		if (stampAttrib.attack_perc > 0f)
		{
			num *= 1f + stampAttrib.attack_perc;
		}
		if (stampAttrib.attack > 0f)
		{
			num += stampAttrib.attack;
		}
		if (FightUtils.TraceFight && ((ObjBehaviour)attacker_obj).IsMainRole)
		{
			text += string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(322636), num);
		}
		int defencePhy = GetDefencePhy(enemy_obj);
		// For an attacker whose aoi_type is 5, the higher of the target's physical and magic
		// defence is used.
		if (((ObjBehaviour)attacker_obj).Data.aoi_type == 5)
		{
			int defenceMagic = GetDefenceMagic(enemy_obj);
			if (defenceMagic > defencePhy)
			{
				defencePhy = defenceMagic;
			}
		}
		// The int cast truncates, e.g. 105 with defence_phy_perc 0.15 gives 120.75, which becomes
		// 120.
		defencePhy = (int)(defencePhy * (1f + ((ObjBehaviour)enemy_obj).BufferAttrib.defence_phy_perc));
		if (FightUtils.TraceFight && ((ObjBehaviour)attacker_obj).IsMainRole)
		{
			text += string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(322694), defencePhy);
		}
		// A rate stored in the skill's extra_target_effect further scales defence; a negative rate
		// lowers it.
		if (((entity.SkillDetail)skill_detail).extra_target_effect.ContainsKey(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(322754)))
		{
			float defenceRate = Convert.ToSingle(((entity.SkillDetail)skill_detail).extra_target_effect[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(322754)]);
			defencePhy = (int)(defencePhy * (1f + defenceRate));
		}
		float harm = num - defencePhy;
		if (FightUtils.TraceFight && ((ObjBehaviour)attacker_obj).IsMainRole)
		{
			text += string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(322796), harm);
		}
		// The trace records the value before this clamp, so it can show a negative number. Pet
		// damage is added after the clamp and is not cancelled by a negative main hit.
		harm = harm < 0f ? 0f : harm;
		float petInHarm = 0f;
		float petOutHarm = 0f;
		if (((ObjBehaviour)attacker_obj).pet_in_attrib != null && ((ObjBehaviour)attacker_obj).Data.pet_hp_in > 0L)
		{
			// Pets are measured against the same fully scaled defence as the owner.
			petInHarm = GetPetPhyAttack(attacker_obj, ((ObjBehaviour)attacker_obj).pet_in_attrib, defencePhy, has_douzhi);
			harm += petInHarm;
			if (FightUtils.TraceFight && ((ObjBehaviour)attacker_obj).IsMainRole)
			{
				text += string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(322862), petInHarm);
			}
		}
		if (((ObjBehaviour)attacker_obj).pet_out_attrib != null && ((ObjBehaviour)attacker_obj).Data.pet_hp_out > 0L)
		{
			petOutHarm = GetPetPhyAttack(attacker_obj, ((ObjBehaviour)attacker_obj).pet_out_attrib, defencePhy, has_douzhi);
			harm += petOutHarm;
			if (FightUtils.TraceFight && ((ObjBehaviour)attacker_obj).IsMainRole)
			{
				text += string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(322942), petOutHarm);
			}
		}
		float finalHarm = ModifyHarm(attacker_obj, enemy_obj, skill_detail, harm, skill_base);
		if (FightUtils.TraceFight && ((ObjBehaviour)attacker_obj).IsMainRole)
		{
			text += string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(323024), finalHarm);
		}
		if (PluginMM.arena.test_fighting_trace_detail)
		{
			PluginMM.arena.LogTestFight(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(323090), new object[6]
			{
				num,
				defencePhy,
				petInHarm,
				petOutHarm,
				harm,
				finalHarm
			});
		}
		// Players and robots use their own PetTianfu, other attackers use their Master's, and an
		// attacker with no Master gets no multiplier. This runs after the arena log, so the logged
		// finalHarm excludes it.
		if (ObjUtils.IsPlayerOrRobot(((ObjBehaviour)attacker_obj).Data.aoi_type))
		{
			if (((ObjBehaviour)attacker_obj).PetTianfu.harm_target_inc_buff_multi_physic > 0f)
			{
				finalHarm *= 1f + ((ObjBehaviour)attacker_obj).PetTianfu.harm_target_inc_buff_multi_physic;
			}
		}
		else if (((ObjBehaviour)attacker_obj).Master != null)
		{
			if (((ObjBehaviour)attacker_obj).Master.PetTianfu.harm_target_inc_buff_multi_physic > 0f)
			{
				finalHarm *= 1f + ((ObjBehaviour)attacker_obj).Master.PetTianfu.harm_target_inc_buff_multi_physic;
			}
		}
		if (FightUtils.TraceFight && ((ObjBehaviour)attacker_obj).IsMainRole)
		{
			text += string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(323242), finalHarm);
		}
		if (FightUtils.TraceFight && ((ObjBehaviour)attacker_obj).IsMainRole && text != null)
		{
			Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(323310) + text, new object[0]);
		}
		return finalHarm;
	}
}
