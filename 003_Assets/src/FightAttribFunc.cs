/*
 * Builds entity.FightAttrib combat-stat snapshots from characters, robots, monsters, pets, arena
 * packets, special pet data and summoned beasts. Each overload creates a new FightAttrib and fills
 * it either field by field or through ConvertUtils.CopyProbufFields. Where it uses the generic
 * copy, it assigns some fields afterwards, so those explicit values replace whatever the copy
 * wrote. The beast overload scales an already-built master FightAttrib, so the master's attributes
 * must be created first. CopyEffectEx turns packet extra-effect data into an existing
 * entity.EffectsEx and serves the arena-detail overload.
 */
using System.Runtime.CompilerServices;

public static class FightAttribFunc
{
	/// <summary>
	/// Copies the character's stats one to one, with sb_skill_level mapped to
	/// shengbing_skill_level. effects_ex is assigned directly rather than converted.
	/// </summary>
	public static entity.FightAttrib CreateFightAttrib(entity.Character character)
	{

		entity.FightAttrib attrib = new entity.FightAttrib();

		attrib.max_attack = character.max_attack;
		attrib.min_attack = character.min_attack;
		attrib.defence_phy = character.defence_phy;
		attrib.defence_magic = character.defence_magic;
		attrib.reduce_harm = character.reduce_harm;
		attrib.addi_harm = character.addi_harm;
		attrib.parry = character.parry;
		attrib.dodge = character.dodge;
		attrib.critical_hit = character.critical_hit;
		attrib.luck = character.luck;
		attrib.addi_harm_perc = character.addi_harm_perc;
		attrib.reduce_harm_perc = character.reduce_harm_perc;
		attrib.level = character.level;
		attrib.fight_capacity = character.fight_capacity;
		attrib.prof = character.prof;
		attrib.douzhi = character.douzhi;
		attrib.kill_force = character.kill_force;
		attrib.shengbing_skill_level = character.sb_skill_level;
		attrib.effect_ex = character.effects_ex;

		return attrib;
	}

	/// <summary>
	/// Same mapping as the character overload, except that effect_ex is never set and stays at the
	/// default of a new FightAttrib.
	/// </summary>
	public static entity.FightAttrib CreateFightAttrib(RobotBase character)
	{

		entity.FightAttrib attrib = new entity.FightAttrib();

		attrib.max_attack = character.max_attack;
		attrib.min_attack = character.min_attack;
		attrib.defence_phy = character.defence_phy;
		attrib.defence_magic = character.defence_magic;
		attrib.reduce_harm = character.reduce_harm;
		attrib.addi_harm = character.addi_harm;
		attrib.parry = character.parry;
		attrib.dodge = character.dodge;
		attrib.critical_hit = character.critical_hit;
		attrib.luck = character.luck;
		attrib.addi_harm_perc = character.addi_harm_perc;
		attrib.reduce_harm_perc = character.reduce_harm_perc;
		attrib.level = character.level;
		attrib.fight_capacity = character.fight_capacity;
		attrib.prof = character.prof;
		attrib.douzhi = character.douzhi;
		attrib.kill_force = character.kill_force;
		attrib.shengbing_skill_level = character.sb_skill_level;

		return attrib;
	}

	/// <summary>
	/// The generic copy runs first. Rune effects are converted into a fresh PetEffectsEx only when
	/// the packet carries them. kill_force and level come from the caller and are assigned last, so
	/// they replace any copied values.
	/// </summary>
	public static entity.FightAttrib CreateFightAttrib(PackArena.ChPetArena data, int kill_force, int level)
	{
		entity.FightAttrib attrib = new entity.FightAttrib();
		ConvertUtils.CopyProbufFields(data, attrib);
		if (data.rune_special_effects != null)
		{
			attrib.rune_effects = new entity.PetEffectsEx();
			PetModel.SetRunSpecialEffects(data.rune_special_effects, attrib.rune_effects);
		}
		attrib.kill_force = kill_force;
		attrib.level = level;

		return attrib;
	}

	/// <summary>
	/// Relies entirely on the generic field copy, with no explicit overrides.
	/// </summary>
	public static entity.FightAttrib CreateFightAttrib(SpecPetBase data)
	{
		entity.FightAttrib attrib = new entity.FightAttrib();
		ConvertUtils.CopyProbufFields(data, attrib);
		return attrib;
	}

	/// <summary>
	/// fight_capacity and sb_skill_level are set after the generic copy. effect_ex is built through
	/// CopyEffectEx only when the packet has effects_ex. Otherwise it keeps its default.
	/// </summary>
	public static entity.FightAttrib CreateFightAttrib(PackArena.ChArenaDetail data)
	{
		entity.FightAttrib attrib = new entity.FightAttrib();
		ConvertUtils.CopyProbufFields(data, attrib);
		attrib.fight_capacity = data.fight_capacity;
		attrib.shengbing_skill_level = data.sb_skill_level;
		if (data.effects_ex != null)
		{
			attrib.effect_ex = new entity.EffectsEx();
			CopyEffectEx(attrib.effect_ex, data.effects_ex);
		}
		return attrib;
	}

	/// <summary>
	/// prof is forced to 0. fight_capacity, shengbing_skill_level and effect_ex are not filled for
	/// monsters.
	/// </summary>
	public static entity.FightAttrib CreateFightAttrib(entity.MonsterBase monster)
	{
		entity.FightAttrib attrib = new entity.FightAttrib();

		attrib.max_attack = monster.max_attack;
		attrib.min_attack = monster.min_attack;
		attrib.defence_phy = monster.defence_phy;
		attrib.defence_magic = monster.defence_magic;
		attrib.reduce_harm = monster.reduce_harm;
		attrib.addi_harm = monster.addi_harm;
		attrib.parry = monster.parry;
		attrib.dodge = monster.dodge;
		attrib.critical_hit = monster.critical_hit;
		attrib.luck = monster.luck;
		attrib.addi_harm_perc = monster.addi_harm_perc;
		attrib.reduce_harm_perc = monster.reduce_harm_perc;
		attrib.level = monster.level;
		attrib.prof = 0;
		attrib.douzhi = monster.douzhi;
		attrib.kill_force = monster.kill_force;

		return attrib;
	}

	/// <summary>
	/// level and kill_force come from the parameters, not from the pet. Unlike the arena-pet
	/// overload, rune effects are assigned as-is instead of copied into a new object. A null value
	/// leaves the default in place.
	/// </summary>
	public static entity.FightAttrib CreateFightAttrib(entity.ChPet pet, int kill_force, int level)
	{
		entity.FightAttrib attrib = new entity.FightAttrib();

		attrib.max_attack = pet.max_attack;
		attrib.min_attack = pet.min_attack;
		attrib.defence_phy = pet.defence_phy;
		attrib.defence_magic = pet.defence_magic;
		attrib.reduce_harm = pet.reduce_harm;
		attrib.addi_harm = pet.addi_harm;
		attrib.parry = pet.parry;
		attrib.dodge = pet.dodge;
		attrib.critical_hit = pet.critical_hit;
		attrib.luck = pet.luck;
		attrib.addi_harm_perc = pet.addi_harm_perc;
		attrib.reduce_harm_perc = pet.reduce_harm_perc;
		attrib.level = level;
		attrib.prof = 0;
		attrib.douzhi = pet.douzhi;
		attrib.kill_force = kill_force;
		if (pet.rune_special_effects != null)
		{
			attrib.rune_effects = pet.rune_special_effects;
		}

		return attrib;
	}

	/// <summary>
	/// Each combat stat is the master's value times the matching beast radix, cast to int, which
	/// truncates toward zero. For example, master max_attack 999 with attack_radix 0.35 gives
	/// 349.65, which becomes 349. level is inherited unscaled and prof is 0.
	/// </summary>
	public static entity.FightAttrib CreateFightAttrib(entity.BeastBase beast, entity.FightAttrib master_attrib)
	{
		entity.FightAttrib attrib = new entity.FightAttrib();

		attrib.max_attack = (int)(master_attrib.max_attack * beast.attack_radix);
		attrib.min_attack = (int)(master_attrib.min_attack * beast.attack_radix);
		attrib.defence_phy = (int)(master_attrib.defence_phy * beast.defence_phy_radix);
		attrib.defence_magic = (int)(master_attrib.defence_magic * beast.defence_magic_radix);
		attrib.reduce_harm = (int)(master_attrib.reduce_harm * beast.reduce_harm_radix);
		attrib.addi_harm = (int)(master_attrib.addi_harm * beast.addi_harm_radix);
		attrib.parry = (int)(master_attrib.parry * beast.parry_radix);
		attrib.dodge = (int)(master_attrib.dodge * beast.dodge_radix);
		attrib.critical_hit = (int)(master_attrib.critical_hit * beast.critical_hit_radix);
		attrib.luck = (int)(master_attrib.luck * beast.luck_radix);
		attrib.addi_harm_perc = (int)(master_attrib.addi_harm_perc * beast.addi_harm_perc_radix);
		attrib.reduce_harm_perc = (int)(master_attrib.reduce_harm_perc * beast.reduce_harm_perc_radix);
		attrib.level = master_attrib.level;
		attrib.prof = 0;
		attrib.douzhi = (int)(master_attrib.douzhi * beast.douzhi_radix);
		attrib.kill_force = (int)(master_attrib.kill_force * beast.kill_force_radix);

		return attrib;
	}

	/// <summary>
	/// Fills the caller's effects_ex, which is asserted non-null, from pack_data, converting nested
	/// packet objects into entity types one by one. If pack_data is null, the method stops after
	/// the generic copy and nested members are left as they were.
	/// </summary>
	public static void CopyEffectEx(entity.EffectsEx effects_ex, PackCharacter.EffectsEx pack_data)
	{
		Assert.AssertTrue(effects_ex != null);
		effects_ex = ConvertUtils.CopyProbufFields(pack_data, effects_ex);
		if (pack_data == null)
			return;
		// The nested transform skill needs its own copy into a new entity.BianshenSkill.
		if (pack_data.bs_skill != null)
		{
			effects_ex.bs_skill = new entity.BianshenSkill();
			ConvertUtils.CopyProbufFields(pack_data.bs_skill, effects_ex.bs_skill);
		}

		// Both the container and its id list must exist. ToArray yields a separate array, so later
		// changes to the packet list do not reach the entity.
		if (pack_data.dragon_stamp != null && pack_data.dragon_stamp.stamp_ids != null)
		{
			effects_ex.dragon_stamp = new entity.EffectsDragonStamp();
			effects_ex.dragon_stamp.stamp_ids = pack_data.dragon_stamp.stamp_ids.ToArray();
		}

		// Replaces any previous list. Only id and level are carried over. An empty packet list
		// yields an empty list rather than null.
		if (pack_data.goddess_skills != null)
		{
			effects_ex.goddess_skills = new System.Collections.Generic.List<entity.BianshenSkill>();
			for (int i = 0; i < pack_data.goddess_skills.Count; i++)
			{
				var skill = pack_data.goddess_skills[i];
				var skill_data = new entity.BianshenSkill();
				skill_data.id = skill.id;
				skill_data.level = skill.level;
				effects_ex.goddess_skills.Add(skill_data);
			}
		}

		// Packet bs_skills are stored under bs_skill_exs, converted the same way as the goddess
		// skills.
		if (pack_data.bs_skills != null)
		{
			effects_ex.bs_skill_exs = new System.Collections.Generic.List<entity.BianshenSkill>();
			for (int i = 0; i < pack_data.bs_skills.Count; i++)
			{
				var skill = pack_data.bs_skills[i];
				var skill_data = new entity.BianshenSkill();
				skill_data.id = skill.id;
				skill_data.level = skill.level;
				effects_ex.bs_skill_exs.Add(skill_data);
			}
		}

		// When the packet has no block, the else branch still creates one with all three
		// harm-percent bonuses explicitly zero. That way htn_shenji is set whether or not the
		// packet carried it.
		if (pack_data.htn_shenji != null)
		{
			effects_ex.htn_shenji = new entity.EffectsExShenji();
			effects_ex.htn_shenji = ConvertUtils.CopyProbufFields(pack_data.htn_shenji, effects_ex.htn_shenji);
		}
		else
		{
			effects_ex.htn_shenji = new entity.EffectsExShenji();
			effects_ex.htn_shenji.shenji_bt_unit_add_harm_perc = 0;
			effects_ex.htn_shenji.shenji_lianji_add_harm_perc = 0;
			effects_ex.htn_shenji.shenji_good_buf_add_harm_perc = 0;
		}

		// Same present-or-zeroed rule as htn_shenji.
		if (pack_data.htw_shenji != null)
		{
			effects_ex.htw_shenji = new entity.EffectsExShenji();
			effects_ex.htw_shenji = ConvertUtils.CopyProbufFields(pack_data.htw_shenji, effects_ex.htw_shenji);
		}
		else
		{
			effects_ex.htw_shenji = new entity.EffectsExShenji();
			effects_ex.htw_shenji.shenji_bt_unit_add_harm_perc = 0;
			effects_ex.htw_shenji.shenji_lianji_add_harm_perc = 0;
			effects_ex.htw_shenji.shenji_good_buf_add_harm_perc = 0;
		}

		// Unlike the shenji blocks, yueqi is left unchanged when the packet lacks it.
		if (pack_data.yueqi != null)
		{
			effects_ex.yueqi = new entity.Yueqi();
			effects_ex.yueqi = ConvertUtils.CopyProbufFields(pack_data.yueqi, effects_ex.yueqi);
		}

		// Only skill_id and param1 are transferred for each entry.
		if (pack_data.yl_skills != null)
		{
			effects_ex.yl_skills = new System.Collections.Generic.List<entity.YalongSKillEx>();
			foreach (var skill in pack_data.yl_skills)
			{
				var skill_ex = new entity.YalongSKillEx();
				skill_ex.skill_id = skill.skill_id;
				skill_ex.param1 = skill.param1;
				effects_ex.yl_skills.Add(skill_ex);
			}
		}

		// Same present-or-zeroed rule as the other shenji blocks.
		if (pack_data.ch_shenji != null)
		{
			effects_ex.ch_shenji = new entity.EffectsExShenji();
			effects_ex.ch_shenji = ConvertUtils.CopyProbufFields(pack_data.ch_shenji, effects_ex.ch_shenji);
		}
		else
		{
			effects_ex.ch_shenji = new entity.EffectsExShenji();
			effects_ex.ch_shenji.shenji_bt_unit_add_harm_perc = 0;
			effects_ex.ch_shenji.shenji_lianji_add_harm_perc = 0;
			effects_ex.ch_shenji.shenji_good_buf_add_harm_perc = 0;
		}

		// Same present-or-zeroed rule, so fp_shenji is set on every path that reaches this point.
		if (pack_data.fp_shenji != null)
		{
			effects_ex.fp_shenji = new entity.EffectsExShenji();
			effects_ex.fp_shenji = ConvertUtils.CopyProbufFields(pack_data.fp_shenji, effects_ex.fp_shenji);
		}
		else
		{
			effects_ex.fp_shenji = new entity.EffectsExShenji();
			effects_ex.fp_shenji.shenji_bt_unit_add_harm_perc = 0;
			effects_ex.fp_shenji.shenji_lianji_add_harm_perc = 0;
			effects_ex.fp_shenji.shenji_good_buf_add_harm_perc = 0;
		}
	}
}
