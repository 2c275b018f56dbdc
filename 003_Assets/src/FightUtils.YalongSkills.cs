/*
 * Turns the pet-skill entries stored on a master's fight attributes into combat effects for that
 * master's active fight pet. Each method walks effect_ex.yl_skills, looks up each entry's
 * configuration through DB.YalongSkillMap, and acts only on entries whose sort_id matches its own
 * category (1, 3, 4, 5 or 6). Some methods return a per-entry param1 or a configured value1 for
 * the caller's damage math. Others roll a chance and push the configured buffer ids onto a target.
 * All but the sort 3 and sort 4 methods check IsLocalPVP first and do nothing outside local PVP.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Runtime.CompilerServices;
using entity;

public partial class FightUtils
{

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static float GetYalongSkill3_Baoji(ObjBehaviour attack, ObjBehaviour enemy)
	{
		// The effect applies only when attack is its master's fight pet, and the skill list is
		// read from the master, not from the pet.
		ObjBehaviour master = attack.Master;
		if (master != null && !(master.FightPet != attack))
		{
			bool flag = master.Data.fight_attrib.effect_ex != null;
			if (flag)
			{
				List<YalongSKillEx> yl_skills = master.Data.fight_attrib.effect_ex.yl_skills;
				foreach (YalongSKillEx yalongSKillEx in yl_skills)
				{
					YalongSkill yalongSkill = DB.YalongSkillMap[yalongSKillEx.skill_id];
					if (yalongSkill.sort_id == 3)
					{
						// Random.Range with int arguments excludes the upper bound, so the roll is
						// 1 to 99. A value1 of 30 passes on rolls 1–30, which is 30 chances in 99;
						// a value1 of 99 or more always passes.
						int num3 = UnityEngine.Random.Range(1, 100);
						bool flag2 = num3 <= yalongSkill.value1;
						if (flag2)
						{
							if (yalongSkill.buffer_ids != null)
							{
								int[] buffer_ids = yalongSkill.buffer_ids;
								int num = 0;
								while (num < buffer_ids.Length)
								{
									int num2 = buffer_ids[num];
									enemy.RecvAddBuffer(num2);
									num++;
								}
							}
							// Returns on the first sort 3 entry whose roll hits. A failed roll
							// moves on to any later sort 3 entry, and a result of 0 means nothing
							// hit.
							return yalongSKillEx.param1;
						}
					}
				}
			}
		}
		return 0f;
	}


	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void GetYalongSkill4_Effect(ObjBehaviour attack, ObjBehaviour enemy)
	{
		ObjBehaviour master = attack.Master;
		// Returns without effect unless attack is its master's fight pet.
		bool flag = master != null && !(master.FightPet != attack);
		if (!flag)
		{
			return;
		}
		bool flag2 = master.Data.fight_attrib.effect_ex != null;
		if (flag2)
		{
			List<YalongSKillEx> yl_skills = master.Data.fight_attrib.effect_ex.yl_skills;
			foreach (YalongSKillEx yalongSKillEx in yl_skills)
			{
				YalongSkill yalongSkill = DB.YalongSkillMap[yalongSKillEx.skill_id];
				bool flag4 = yalongSkill.sort_id != 4;
				if (!flag4)
				{
					int num3 = UnityEngine.Random.Range(1, 100);
					bool flag5 = num3 <= yalongSkill.value1;
					if (flag5)
					{
						bool flag3 = yalongSkill.buffer_ids == null;
						if (!flag3)
						{
							int[] buffer_ids = yalongSkill.buffer_ids;
							int num = 0;
							while (num < buffer_ids.Length)
							{
								int num2 = buffer_ids[num];
								enemy.RecvAddBuffer(num2);
								num++;
							}
						}
						// After the buffers are added, the entry's param1 goes to the enemy's
						// buffer attributes. The return stops any later sort 4 entry from rolling.
						enemy.BufferAttrib.CheckYaLongSkill4Effect(yalongSKillEx.param1);
						return;
					}
				}
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static float GetYalongSkill5_Mianshang(ObjBehaviour obj)
	{
		// Outside local PVP the returned value is always 0.
		bool isLocalPvp = IsLocalPVP();
		if (!isLocalPvp)
		{
			return 0f;
		}
		ObjBehaviour master = obj.Master;
		if (master != null && !(master.FightPet != obj) && master.Data.fight_attrib.effect_ex != null)
		{
			List<YalongSKillEx> yl_skills = master.Data.fight_attrib.effect_ex.yl_skills;
			foreach (YalongSKillEx yalongSKillEx in yl_skills)
			{
				// There is no roll here: the first sort 1 entry's param1 is returned as it is.
				YalongSkill yalongSkill = DB.YalongSkillMap[yalongSKillEx.skill_id];
				bool flag = yalongSkill.sort_id == 1;
				if (flag)
				{
					return yalongSKillEx.param1;
				}
			}
		}
		return 0f;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static float GetYalongSkill5_ZhiChan(ObjBehaviour obj)
	{
		bool isLocalPvp = IsLocalPVP();
		if (!isLocalPvp)
		{
			return 0f;
		}
		// Unlike the other methods, an object with no master reads its own skill list, and no
		// fight-pet check is made.
		ObjBehaviour objBehaviour = obj.Master;
		bool flag = objBehaviour == null;
		if (flag)
		{
			objBehaviour = obj;
		}
		bool flag3 = objBehaviour != null && objBehaviour.Data.fight_attrib.effect_ex != null;
		if (flag3)
		{
			List<YalongSKillEx> yl_skills = objBehaviour.Data.fight_attrib.effect_ex.yl_skills;
			foreach (YalongSKillEx yalongSKillEx in yl_skills)
			{
				YalongSkill yalongSkill = DB.YalongSkillMap[yalongSKillEx.skill_id];
				bool flag4 = yalongSkill.sort_id == 5;
				if (flag4)
				{
					return yalongSKillEx.param1;
				}
			}
		}
		return 0f;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void CalYalongSkill5_ZhiCanBuffer(ObjBehaviour attack, ObjBehaviour enemy)
	{
		bool isLocalPvp = IsLocalPVP();
		if (!isLocalPvp)
		{
			return;
		}
		ObjBehaviour master = attack.Master;
		bool flag = master != null && !(master.FightPet != attack);
		if (flag)
		{
			bool flag2 = master.Data.fight_attrib.effect_ex != null;
			if (flag2)
			{
				List<YalongSKillEx> yl_skills = master.Data.fight_attrib.effect_ex.yl_skills;
				foreach (YalongSKillEx yalongSKillEx in yl_skills)
				{
					YalongSkill yalongSkill = DB.YalongSkillMap[yalongSKillEx.skill_id];
					bool flag5 = yalongSkill.sort_id == 5;
					if (flag5)
					{
						// The chance comes from the entry's param1, not the configured value1. The
						// loop does not stop on a hit, so every sort 5 entry rolls separately and
						// each can add its buffers.
						bool flag4 = UnityEngine.Random.Range(1, 100) <= yalongSKillEx.param1;
						if (flag4)
						{
							bool flag3 = yalongSkill.buffer_ids == null || yalongSkill.buffer_ids.Length <= 0;
							if (!flag3)
							{
								int[] buffer_ids = yalongSkill.buffer_ids;
								for (int i = 0; i < buffer_ids.Length; i++)
								{
									int buffer_id = buffer_ids[i];
									enemy.RecvAddBuffer(buffer_id);
								}
							}
						}
					}
				}
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static float GetYalongSkill6_reduce_harm(ObjBehaviour obj)
	{
		bool isLocalPvp = IsLocalPVP();
		if (!isLocalPvp)
		{
			return 0f;
		}
		ObjBehaviour master = obj.Master;
		if (master != null && !(master.FightPet != obj))
		{
			bool flag = master.Data.fight_attrib.effect_ex != null;
			if (flag)
			{
				List<YalongSKillEx> yl_skills = master.Data.fight_attrib.effect_ex.yl_skills;
				foreach (YalongSKillEx yalongSKillEx in yl_skills)
				{
					YalongSkill yalongSkill = DB.YalongSkillMap[yalongSKillEx.skill_id];
					bool flag2 = yalongSkill.sort_id == 6;
					if (flag2)
					{
						// Returns the configured value1 of the first sort 6 entry, not the
						// per-entry param1.
						return yalongSkill.value1;
					}
				}
			}
			return 0f;
		}
		return 0f;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static void CalYalongSkill6_Buffer(ObjBehaviour obj)
	{
		bool isLocalPvp = IsLocalPVP();
		if (isLocalPvp)
		{
			ObjBehaviour master = obj.Master;
			bool flag = master != null && !(master.FightPet != obj);
			if (flag)
			{
				bool flag2 = master.Data.fight_attrib.effect_ex != null;
				if (flag2)
				{
					List<YalongSKillEx> yl_skills = master.Data.fight_attrib.effect_ex.yl_skills;
					foreach (YalongSKillEx yalongSKillEx in yl_skills)
					{
						YalongSkill yalongSkill = DB.YalongSkillMap[yalongSKillEx.skill_id];
						bool flag5 = yalongSkill.sort_id == 6;
						if (flag5)
						{
							// The roll uses value2 over the same 1–99 range. Buffers go onto obj
							// itself rather than onto an enemy, and every sort 6 entry rolls in
							// turn.
							bool flag4 = UnityEngine.Random.Range(1, 100) <= yalongSkill.value2;
							if (flag4)
							{
								bool flag3 = yalongSkill.buffer_ids == null || yalongSkill.buffer_ids.Length <= 0;
								if (!flag3)
								{
									int[] buffer_ids = yalongSkill.buffer_ids;
									for (int i = 0; i < buffer_ids.Length; i++)
									{
										int buffer_id = buffer_ids[i];
										obj.RecvAddBuffer(buffer_id);
									}
								}
							}
						}
					}
				}
			}
		}
	}
}
