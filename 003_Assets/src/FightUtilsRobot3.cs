/*
 * Rolls the outcome of one attack and returns 0, 1, 2 or 3 by comparing a single random roll
 * against three stacked rates: the defender's dodge, the defender's parry and the attacker's
 * critical chance. Living pets on either side change which stats are used. Class, pet sort and
 * talent bonuses are added, and level-gap terms come from the GetLevelRepress helpers. A skill
 * effect can return 3 before any rate is built, and every other roll is logged.
 */
using System;
using UnityEngine;
using entity;

public partial class FightUtils {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static int GetActionID(object attack_obj, object enemy_obj, object skill_base, object skill_detail, bool is_lianji) {
		// The arguments arrive as object and are cast here, so a caller passing any other type
		// gets an InvalidCastException before any roll.
		ObjBehaviour attack_obj2 = (ObjBehaviour) attack_obj;
		ObjBehaviour enemy_obj2 = (ObjBehaviour) enemy_obj;
		SkillBase skill_base2 = (SkillBase) skill_base;
		SkillDetail skill_detail2 = (SkillDetail) skill_detail;

		int action_id;
		FightAttrib attacker;
		FightAttrib defender;

		attacker = attack_obj2.Data.fight_attrib;
		defender = enemy_obj2.Data.fight_attrib;
		action_id = 0;

		// If the skill's extra self effect holds the first keyed entry, its value is scaled by 100
		// and compared with an integer roll of 1 to 99. For example, a value of 0.3 returns 3 on
		// rolls 1 to 30.
		if (skill_detail2.extra_self_effect.ContainsKey(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(324536))) {
			float miss_rate = Convert.ToSingle(skill_detail2.extra_self_effect[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(324536)]);
			if (UnityEngine.Random.Range(1, 100) <= miss_rate * 100f) {
				return 3; // miss
			}
		}

		float rand_num;
		// Random.Range with int bounds excludes the upper bound, so this one roll runs from 0.01
		// to 0.99 and decides every outcome below.
		rand_num = UnityEngine.Random.Range(1, 100) / 100f;

		// Counts the attacker's living pets. The count scales the dodge, parry and crit formulas,
		// and each living pet also subtracts its own luck.
		bool attack_pet_in_alive = attack_obj2.pet_in_attrib != null && attack_obj2.Data.pet_hp_in > 0;
		bool attack_pet_out_alive = attack_obj2.pet_out_attrib != null && attack_obj2.Data.pet_hp_out > 0;
		float pet_count = 0f;
		if (attack_pet_in_alive) {
			pet_count++;
		}
		if (attack_pet_out_alive) {
			pet_count++;
		}

		int dodge = defender.dodge;
		int parry = defender.parry;
		int luck = defender.luck;
		// These luck and dodge adjustments change the defender's own stats, so they are discarded
		// if a living defender pet replaces those stats below.
		if (enemy_obj2.BufferAttrib.harm_perc_per_sec_yalong_desc_percent > 0f) {
			luck = (int)(luck * (1.0f - enemy_obj2.BufferAttrib.harm_perc_per_sec_yalong_desc_percent));
		}
		float xu_8_parry_multi = GetYalongSkill2_Dodge(enemy_obj2);
		if (xu_8_parry_multi > 0f) {
			dodge = (int)(dodge * (1.0f + xu_8_parry_multi));
		}

		StampFightAttrib stamp_attrib = attack_obj2.GetStampAttrib(skill_base2, attack_obj2.Data.aoi_type, enemy_obj2.Data.aoi_type);
		float pet_dodge_bonus = 0f;
		float pet_parry_bonus = 0f;
		float attacker_luck = attacker.luck;
		if (stamp_attrib.luck_perc > 0f) {
			attacker_luck *= 1.0f + stamp_attrib.luck_perc;
		}
		if (stamp_attrib.luck > 0f) {
			attacker_luck += stamp_attrib.luck;
		}

		// A living enemy pet takes over dodge, parry and luck. The out pet is checked second and
		// resets the bonuses, so when both pets are alive only the out pet's stats and sort bonus
		// count.
		if (enemy_obj2.pet_in_attrib != null && enemy_obj2.Data.pet_hp_in > 0) {
			dodge = enemy_obj2.pet_in_attrib.dodge;
			parry = enemy_obj2.pet_in_attrib.parry;
			luck = enemy_obj2.pet_in_attrib.luck;
			switch (DB.PetBaseMap[enemy_obj2.pet_in_attrib.pet_id].sort_id) {
				case 4: {
					pet_dodge_bonus = 0.1f;
					break;
				}
				case 5: {
					pet_parry_bonus = 0.2f;
					break;
				}
				case 6: {
					pet_dodge_bonus = 0.1f;
					break;
				}
			}
		}
		if (enemy_obj2.pet_out_attrib != null && enemy_obj2.Data.pet_hp_out > 0) {
			dodge = enemy_obj2.pet_out_attrib.dodge;
			parry = enemy_obj2.pet_out_attrib.parry;
			luck = enemy_obj2.pet_out_attrib.luck;
			pet_dodge_bonus = 0f;
			pet_parry_bonus = 0f;
			switch (DB.PetBaseMap[enemy_obj2.pet_out_attrib.pet_id].sort_id) {
				case 4: {
					pet_dodge_bonus = 0.1f;
					break;
				}
				case 5: {
					pet_parry_bonus = 0.2f;
					break;
				}
				case 6: {
					pet_dodge_bonus = 0.1f;
					break;
				}
			}
		}

		// 命中
		float result1 = (pet_count + 1.0f) * dodge * 2f - attacker_luck;
		if (attack_pet_in_alive) {
			result1 -= attack_obj2.pet_in_attrib.luck;
		}
		if (attack_pet_out_alive) {
			result1 -= attack_obj2.pet_out_attrib.luck;
		}
		// Example with no pets: dodge 100, attacker luck 50 and defender level 10 give (200 - 50)
		// / 1300 ≈ 0.115 before bonuses. The final dodge rate is held between 0 and 0.5.
		result1 /= (defender.level * 50 + 150f) * 2f * (pet_count + 1.0f);
		if (defender.prof == 2) {
			result1 += 0.1f;
		}
		result1 += pet_dodge_bonus;
		if (ObjUtils.IsPlayerOrRobot(enemy_obj2.Data.aoi_type)) {
			if (enemy_obj2.PetTianfu.dodge_rate_perc > 0f) {
				result1 += enemy_obj2.PetTianfu.dodge_rate_perc;
			}
		} else if (enemy_obj2.Data.aoi_type == 2) {
			if (enemy_obj2.Master != null && enemy_obj2.Master.PetTianfu.pet_dodge_rate_perc > 0f) {
				result1 += enemy_obj2.Master.PetTianfu.pet_dodge_rate_perc;
			}
		}
		result1 += GetLevelRepressDodgeParam(attack_obj, enemy_obj);
		if (result1 > 0.5f) {
			result1 = 0.5f;
		}
		if (result1 < 0f) {
			result1 = 0f;
		}

		// 格挡
		float result3 = (pet_count + 1.0f) * parry * 2f - attacker_luck;
		if (attack_pet_in_alive) {
			result3 -= attack_obj2.pet_in_attrib.luck;
		}
		if (attack_pet_out_alive) {
			result3 -= attack_obj2.pet_out_attrib.luck;
		}
		// Parry uses half the dodge divisor. Parry 100, attacker luck 50 and level 10 give 150 /
		// 650 ≈ 0.23, and the result is held between 0 and 1.
		result3 /= (defender.level * 25 + 75) * 2 * (pet_count + 1.0f);
		if (defender.prof == 3) {
			result3 += 0.2f;
		}
		result3 += GetLevelRepressParryParam(attack_obj, enemy_obj);
		result3 += pet_parry_bonus;
		float xu_8_active_harm_multi = GetYalongSkill1_ExtraParry(enemy_obj2);
		result3 += xu_8_active_harm_multi;
		if (ObjUtils.IsPlayerOrRobot(enemy_obj2.Data.aoi_type)) {
			if (enemy_obj2.PetTianfu.parry_rate_perc > 0f) {
				result3 += enemy_obj2.PetTianfu.parry_rate_perc;
			}
		} else if (enemy_obj2.Data.aoi_type == 2) {
			if (enemy_obj2.Master != null && enemy_obj2.Master.PetTianfu.pet_parry_rate_perc > 0f) {
				result3 += enemy_obj2.Master.PetTianfu.pet_parry_rate_perc;
			}
		}
		if (result3 > 1.0f) {
			result3 = 1.0f;
		}
		if (result3 < 0f) {
			result3 = 0f;
		}

		// 必杀
		float result5 = attacker.critical_hit;
		if (stamp_attrib.critical_hit_perc > 0f) {
			result5 *= 1.0f + stamp_attrib.critical_hit_perc;
		}
		if (stamp_attrib.critical_hit > 0f) {
			result5 += stamp_attrib.critical_hit;
		}
		float pet_critical_bonus = 0f;
		if (attack_pet_in_alive) {
			result5 += attack_obj2.pet_in_attrib.critical_hit;
			if (DB.PetBaseMap[attack_obj2.pet_in_attrib.pet_id].sort_id == 3) {
				pet_critical_bonus = 0.2f;
			}
		}
		// Both pets add their critical_hit, but a living out pet replaces the in pet's sort bonus.
		if (attack_pet_out_alive) {
			result5 += attack_obj2.pet_out_attrib.critical_hit;
			pet_critical_bonus = 0f;
			if (DB.PetBaseMap[attack_obj2.pet_out_attrib.pet_id].sort_id == 3) {
				pet_critical_bonus = 0.2f;
			}
		}
		result5 *= 2f;
		result5 -= (pet_count + 1.0f) * luck;
		// Example: critical_hit 100, defender luck 50, attacker level 10 and no pets give (200 -
		// 50) / 650 ≈ 0.23.
		result5 /= (attacker.level * 25 + 75f) * 2f * (pet_count + 1.0f);
		if (attacker.prof == 1) {
			result5 += 0.2f;
		}
		if (attack_obj2.Data.aoi_type == 2) {
			if (DB.PetBaseMap[attack_obj2.Data.base_id].sort_id == 3) {
				result5 += 0.1f;
			}
		}
		result5 += GetLevelRepressCriticalParam(attack_obj, enemy_obj);
		result5 += pet_critical_bonus;
		// This floor at 0 comes before the talent and skill additions; after them, only the cap of
		// 1 applies.
		if (result5 < 0f) {
			result5 = 0f;
		}
		if (ObjUtils.IsPlayerOrRobot(attack_obj2.Data.aoi_type)) {
			if (attack_obj2.PetTianfu.critical_hit_rate_perc > 0f) {
				result5 += attack_obj2.PetTianfu.critical_hit_rate_perc;
			}
		} else if (attack_obj2.Data.aoi_type == 2) {
			if (attack_obj2.Master != null && attack_obj2.Master.PetTianfu.pet_critical_hit_rate_perc > 0f) {
				result5 += attack_obj2.Master.PetTianfu.pet_critical_hit_rate_perc;
			}
		}
		if (skill_detail2.extra_self_effect.ContainsKey(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(324586))) {
			result5 += Convert.ToSingle(skill_detail2.extra_self_effect[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(324586)]);
		}
		if (result5 > 1.0f) {
			result5 = 1.0f;
		}

		// The rates form adjacent bands in the order dodge, parry, crit. With 0.12, 0.23 and 0.23,
		// a roll of 0.40 gives 3 and any roll above 0.58 gives 0. Since parry can reach 1, the
		// later bands may never be hit.
		if (rand_num <= result1) {
			action_id = 1;
		} else if (rand_num <= result1 + result3) {
			action_id = 2;
		} else if (rand_num <= result1 + result3 + result5) {
			action_id = 3;
		}

		// Logs the three rates, the roll, the result, the skill title and the enemy's nickname,
		// using a format string fetched by key.
		PluginMM.arena.LogTestFight(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(324638), new object[] {
			result1, result3, result5, rand_num, action_id, skill_detail2.title, enemy_obj2.Data.appear.nick
		});
		return action_id;
	}
}
