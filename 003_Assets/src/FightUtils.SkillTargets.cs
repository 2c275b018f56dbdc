/*
 * Works out which objects a skill hits during a fight and swaps skills for their variant versions.
 * GetSkillEffectors chooses targets by the skill's target_id and passes area skills to
 * AddAreaTargetTargets. That method picks circle, rectangle or cross queries on PluginMM.obj by
 * area_type. Each query helper appends only objects not already in the shared list, and the caller
 * then trims the list to ch_num. Other helpers apply a heal scaled by max hp, hand a dead pet's
 * talent buffers to its master, map profession and gender to speech ids, and map skills to stamp
 * or shenbing versions, caching stamp lookups in DragonStampSkillDict.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using entity;

public partial class FightUtils
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static void AddPetDeadBuffer(object pet, object master)
	{
		// The master is compared through UnityEngine.Object equality, so a destroyed master counts
		// as null and no buffers are given.
		bool flag = pet != null && (Object)master != (Object)null;
		if (!flag)
		{
			return;
		}
		List<int> tianfuBufferIdsForDead = PluginMM.pet.GetTianfuBufferIdsForDead((ChPet)pet);
		if (tianfuBufferIdsForDead == null || tianfuBufferIdsForDead.Count <= 0)
		{
			return;
		}
		using (List<int>.Enumerator enumerator = tianfuBufferIdsForDead.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				int current = enumerator.Current;
				// Each buffer expires at the current game time plus its duration: at 10000 ms with
				// duration 5000 it ends at 15000.
				BufferBase bb = DB.BufferBaseMap[current];
				((ObjBehaviour)master).RecvAddBuffer(current, TimeUtils.GetGameTimeMs() + bb.duration, 0, false);
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private static ObjFightTargetInfo DoSupplyEffect(int fighter_number_id, int attacker_aoi_id, object target, object skill_base, object skill_detail)
	{
		ObjFightTargetInfo result = new ObjFightTargetInfo();
		result.fight_number_id = fighter_number_id;
		result.idTarget = ((ObjBehaviour)target).Data.aoi_id;
		result.usNewX = 0f;
		result.usNewY = 0f;
		result.attack_aoi_id = attacker_aoi_id;
		result.action_id = 0;
		result.obj = (ObjBehaviour)target;
		result.hit_num = 1;
		result.hit_infos = new HitInfo[(int)result.hit_num];
		float num = System.Convert.ToSingle(((SkillDetail)skill_detail).extra_target_effect[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(320732)]);
		// The heal is a fraction of max hp, truncated by the int cast: max_hp 2000 with fraction
		// 0.1 gives 200, and fraction 0.15 on 1001 gives 150.
		int num2 = (int)((float)((ObjBehaviour)target).Data.max_hp * num);
		byte result2 = 1;
		((ObjBehaviour)target).LocalChangeHp(ref num2, out result2, false);
		HitInfo hitInfo = new HitInfo();
		hitInfo.hp_index = result2;
		hitInfo.change_hp = num2;
		result.hit_infos[0] = hitInfo;
		// These values are read after the hp change, so they report the target's state after the
		// heal.
		result.hp_now_hp = ((ObjBehaviour)target).Data.hp;
		result.hp2_now_hp = ((ObjBehaviour)target).Data.pet_hp_in;
		result.hp3_now_hp = ((ObjBehaviour)target).Data.pet_hp_out;
		return result;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static List<ObjBehaviour> GetSkillEffectors(ObjBehaviour attacker, ObjBehaviour target, Vector3 target_pos, SkillBase skill_base)
	{
		List<ObjBehaviour> list = new List<ObjBehaviour>();
		// target_id 1 is the attacker itself, 2 is its master, 3 and 4 are area skills; any other
		// value leaves the list empty.
		switch (skill_base.target_id)
		{
		case 1:
			list.Add(attacker);
			break;
		case 2:
			if (attacker.Data.master_aoi_id != 0)
			{
				ObjBehaviour @object = PluginMM.obj.GetObject(attacker.Data.master_aoi_id, false);
				if ((Object)@object != (Object)null)
				{
					list.Add(@object);
				}
				else
				{
					Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(320764), new object[0]);
				}
			}
			else
			{
				Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(320764), new object[0]);
			}
			break;
		case 3:
		case 4:
			AddAreaTargetTargets(attacker, target, target_pos, skill_base, list);
			break;
		}
		// Targets are removed from the end, so the earliest added survive: with ch_num 3 and five
		// found, the first three stay. A ch_num of 0 or less empties the list.
		while (list.Count > skill_base.ch_num)
		{
			list.RemoveAt(list.Count - 1);
		}
		return list;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private static void AddAreaTargetTargets(object attacker, object target, Vector3 target_pos, object skill_base, List<ObjBehaviour> effectors)
	{
		switch (((SkillBase)skill_base).area_type)
		{
		case 0:
			if ((Object)target != (Object)null)
			{
				effectors.Add((ObjBehaviour)target);
			}
			break;
		case 1:
		case 2:
		{
			// target_id 4 queries friends; 3 queries enemies.
			bool is_enemy = ((SkillBase)skill_base).target_id != 4;
			AddCircleTargets(attacker, target_pos, ((SkillBase)skill_base).area_radius, effectors, is_enemy);
			break;
		}
		case 3:
			// Type 3 joins a bar from the attacker to target_pos with a circle at target_pos. The
			// circle uses the default enemy query whatever the target_id.
			AddRectTargets(attacker, ((ObjBehaviour)attacker).Data.pos, target_pos, ((SkillBase)skill_base).area_width, effectors);
			AddCircleTargets(attacker, target_pos, ((SkillBase)skill_base).area_radius, effectors);
			break;
		case 4:
		case 5:
			AddRectTargets(attacker, ((ObjBehaviour)attacker).Data.pos, target_pos, ((SkillBase)skill_base).area_width, effectors);
			break;
		case 7:
			AddCrossTargets(attacker, ((ObjBehaviour)attacker).Data.pos, target_pos, ((SkillBase)skill_base).area_length, ((SkillBase)skill_base).area_width, effectors);
			break;
		default:
			// Any area_type not listed, such as 6, only logs an error and adds nothing.
			Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(319188), new object[0]);
			break;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private static void AddCircleTargets(object attacker, Vector3 point, float length, List<ObjBehaviour> targets, bool is_enemy = true)
	{
		List<ObjBehaviour> list;
		if (is_enemy)
		{
			list = PluginMM.obj.GetCircleEnemy((ObjBehaviour)attacker, point, length);
		}
		else
		{
			list = PluginMM.obj.GetCircleFriends((ObjBehaviour)attacker, point, length);
		}

		using (List<ObjBehaviour>.Enumerator enumerator = list.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				ObjBehaviour current = enumerator.Current;
				// Skips objects already gathered, so an object caught by two shapes is listed
				// once.
				if (!targets.Contains(current))
				{
					targets.Add(current);
				}
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private static void AddRectTargets(object attacker, Vector3 begin_pos, Vector3 end_pos, float width, List<ObjBehaviour> targets)
	{
		List<ObjBehaviour> rectEnemy = PluginMM.obj.GetRectEnemy((ObjBehaviour)attacker, begin_pos, end_pos, width);
		using (List<ObjBehaviour>.Enumerator enumerator = rectEnemy.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				ObjBehaviour current = enumerator.Current;
				if (!targets.Contains(current))
				{
					targets.Add(current);
				}
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private static void AddCrossTargets(object attacker, Vector3 begin_pos, Vector3 end_pos, float length, float width, List<ObjBehaviour> targets)
	{
		List<ObjBehaviour> rectEnemy = PluginMM.obj.GetRectEnemy((ObjBehaviour)attacker, begin_pos, end_pos, width);
		using (List<ObjBehaviour>.Enumerator enumerator = rectEnemy.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				ObjBehaviour current = enumerator.Current;
				if (!targets.Contains(current))
				{
					targets.Add(current);
				}
			}
		}
		// The direction is flattened onto the XZ plane before normalizing, so height differences
		// do not tilt the cross bar. If begin equals end, Normalize yields zero and the second bar
		// shrinks to a point.
		Vector3 vector = end_pos - begin_pos;
		vector.y = 0f;
		vector.Normalize();
		Vector3 vector2 = begin_pos + vector * length / 2f;
		// Rotating 90 degrees about Y gives the crossing bar, centred length/2 along the first
		// bar. For begin (0,0,0), end (10,0,0) and length 4, the centre is (2,0,0) and the bar
		// runs from (2,0,-2) to (2,0,2).
		vector = Quaternion.Euler(0f, 90f, 0f) * vector;
		begin_pos = vector2 + vector * length / 2f;
		end_pos = vector2 - vector * length / 2f;
		rectEnemy = PluginMM.obj.GetRectEnemy((ObjBehaviour)attacker, begin_pos, end_pos, width);
		using (List<ObjBehaviour>.Enumerator enumerator2 = rectEnemy.GetEnumerator())
		{
			while (enumerator2.MoveNext())
			{
				ObjBehaviour current2 = enumerator2.Current;
				if (!targets.Contains(current2))
				{
					targets.Add(current2);
				}
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private static int GetSelfSkillSupplyHp(object attacker, object skill_base, object skill_detial)
	{
		return 0;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int GetLianjiSpeekID(int prof, int gender)
	{
		// Gender 1 gets the first id of each pair and any other gender the second. prof 2 maps to
		// 42005/42006 and prof 3 to 42003/42004. A prof outside 1 to 3 gives 0.
		int result = 0;
		switch (prof)
		{
		case 1:
			if (gender == 1)
			{
				result = 42001;
			}
			else
			{
				result = 42002;
			}
			break;
		case 2:
			if (gender == 1)
			{
				result = 42005;
			}
			else
			{
				result = 42006;
			}
			break;
		case 3:
			if (gender == 1)
			{
				result = 42003;
			}
			else
			{
				result = 42004;
			}
			break;
		}
		return result;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static int GetTaotuoSpeekID(int prof, int gender)
	{
		// Same profession and gender pattern as GetLianjiSpeekID, in the 70000 range. An unknown
		// prof gives 0.
		int result = 0;
		switch (prof)
		{
		case 1:
			if (gender == 1)
			{
				result = 70001;
			}
			else
			{
				result = 70002;
			}
			break;
		case 2:
			if (gender == 1)
			{
				result = 70005;
			}
			else
			{
				result = 70006;
			}
			break;
		case 3:
			if (gender == 1)
			{
				result = 70003;
			}
			else
			{
				result = 70004;
			}
			break;
		}
		return result;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static SkillBase GetStampSkill(SkillBase ori_skill)
	{
		SkillBase result = ori_skill;
		// In scenes with scene_sort_id 30, or for skills in slot 0 or 1, the original skill is
		// returned unchanged.
		if (PluginMM.scene.model.scene_base.scene_sort_id != 30 && ori_skill.slot_pos > 1)
		{
			// Nine ids have fixed pairs. Any other id takes the first skill in SkillBaseList with
			// the same prof and slot_pos and sort_id 4. When nothing matches, nothing is cached,
			// so the scan repeats on every call and the original skill is returned.
			if (!DragonStampSkillDict.ContainsKey(ori_skill.id))
			{
				switch (ori_skill.id)
				{
				case 10107:
					DragonStampSkillDict[10107] = 10119;
					break;
				case 10108:
					DragonStampSkillDict[10108] = 10120;
					break;
				case 10109:
					DragonStampSkillDict[10109] = 10121;
					break;
				case 10207:
					DragonStampSkillDict[10207] = 10218;
					break;
				case 10208:
					DragonStampSkillDict[10208] = 10219;
					break;
				case 10209:
					DragonStampSkillDict[10209] = 10220;
					break;
				case 10307:
					DragonStampSkillDict[10307] = 10317;
					break;
				case 10308:
					DragonStampSkillDict[10308] = 10318;
					break;
				case 10309:
					DragonStampSkillDict[10309] = 10319;
					break;
				default:
					foreach (SkillBase skillBase in DB.SkillBaseList)
					{
						if (skillBase.prof == ori_skill.prof && skillBase.slot_pos == ori_skill.slot_pos && skillBase.sort_id == 4)
						{
							DragonStampSkillDict[ori_skill.id] = skillBase.id;
							break;
						}
					}
					break;
				}
			}
			if (DragonStampSkillDict.ContainsKey(ori_skill.id))
			{
				result = DB.SkillBaseMap[DragonStampSkillDict[ori_skill.id]];
			}
		}
		else
		{
			result = ori_skill;
		}
		return result;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static SkillBase GetShenbingSkill(SkillBase ori_skill)
	{
		int key = ori_skill.id;
		// Ids with no mapping keep their own id, so the original skill's entry in SkillBaseMap is
		// returned.
		switch (ori_skill.id)
		{
		case 10107:
			key = 10113;
			break;
		case 10108:
			key = 10114;
			break;
		case 10109:
			key = 10115;
			break;
		}
		if (ori_skill.id == 10204)
		{
			key = 10213;
		}
		if (ori_skill.id == 10306)
		{
			key = 10313;
		}
		return DB.SkillBaseMap[key];
	}
}
