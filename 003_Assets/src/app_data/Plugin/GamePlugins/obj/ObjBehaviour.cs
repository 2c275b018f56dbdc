/*
 * Handles part of a scene object's local combat and movement control. It ends the InXuanFengzhan
 * state, swaps in a temporary skill set for the main role, and applies silencing through
 * LocalChengMo with a resistance roll and a per-attacker lockout. It also lazily builds flag and
 * per-slot stamp attributes from the dragon stamp ids in the fight attributes. Movement requests
 * pass through CanMove and are queued with SetNextCommand.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class ObjBehaviour : MonoBehaviour
{
	public void PrepareShensu()
	{
		// Acts only for local AI that InXuanFengzhan reports as being in that state.
		if (!_is_local_ai)
		{
			return;
		}
		if (!InXuanFengzhan())
		{
			return;
		}
		ClearXuanFengZhan();
		StopAttackSound(23002);
	}

	public void SetTmpSkill(List<int> skill_ids)
	{
		if (!IsMainRole)
		{
			Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(429164));
			return;
		}
		// Normal attacks are cleared before the model receives the new skill set, and each id is
		// added with a second argument of 1.
		ClearNormalAttack(true);
		ObjSkillData objSkillData = new ObjSkillData();
		using (List<int>.Enumerator enumerator = skill_ids.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				int current = enumerator.Current;
				objSkillData.AddSkill(current, 1);
			}
		}
		PluginMM.skill.model.SetTmpSkill(objSkillData);
		// Clearing _skills and replacing Data._cache_skill_data keeps local state in step with the
		// set just handed to the model.
		_skills = null;
		Data._cache_skill_data = objSkillData;
	}

	public bool LocalChengMo(int duration, int attacker_aoi_id, bool must_interrupt = false)
	{
		if (_is_local_ai && BufferAttrib.chengmo_dikang > 0f)
		{
			// Range(int, int) excludes its upper bound, so rolls run from 1 to 99. With
			// chengmo_dikang at 0.3, rolls 1 to 30 resist.
			int num = UnityEngine.Random.Range(1, 100);
			if (num <= BufferAttrib.chengmo_dikang * 100f)
			{
				return false;
			}
		}
		// For any aoi_type other than 5, a different attacker is refused while the current one's
		// 10000 ms window is open. For example, A at 0 ms sets expire to 10000, B at 5000 ms gets
		// false, and B at 10001 ms takes over. The same attacker can always refresh the window.
		if (Data.aoi_type != 5)
		{
			if (_chengmo_attacker_aoi_id != 0 && attacker_aoi_id != _chengmo_attacker_aoi_id)
			{
				if (TimeUtils.GetGameTimeMs() <= _chengmo_expire)
				{
					return false;
				}
			}
			_chengmo_attacker_aoi_id = attacker_aoi_id;
			_chengmo_expire = TimeUtils.GetGameTimeMs() + 10000;
		}
		if (must_interrupt || IsLocalPrepareAI)
		{
			StopNow();
		}
		// duration is scaled by 1000, so 3 is passed as 3000.
		Fengyin(duration * 1000, false);
		return true;
	}

	public void ShowFightText(string sprite_id)
	{
		PluginApp.fight_text_panel.ShowBufferSprite(this, sprite_id, 0);
	}

	public FlagFightAttrib GetFlagAttrib(int self_aoi_type, int target_aoi_type)
	{
		if (!ObjUtils.IsPlayerOrRobot(self_aoi_type))
		{
			return EmptyFlagAttrib;
		}
		if (target_aoi_type == 5)
		{
			return EmptyFlagAttrib;
		}
		// InitStampAttrib may fill _flag_attrib through rank-4 stamps. Its nested GetFlagAttrib
		// call finds SlotStampAttrib already set, so it returns at once and creates the object
		// instead of recursing again.
		if (_flag_attrib == null)
		{
			InitStampAttrib();
			if (_flag_attrib == null)
			{
				_flag_attrib = new FlagFightAttrib();
			}
		}
		return _flag_attrib;
	}

	public StampFightAttrib GetStampAttrib(entity.SkillBase skill, int attacker_aoi_type, int enemy_aoi_type)
	{
		if (attacker_aoi_type == 5 || enemy_aoi_type == 5)
		{
			return EmptyStampAttrib;
		}
		// Objects of aoi_type 11 use their Master's stamps, looked up with the master's own type.
		if (Data.aoi_type == 11)
		{
			if (Master == null)
			{
				return EmptyStampAttrib;
			}
			return Master.GetStampAttrib(skill, Master.Data.aoi_type, enemy_aoi_type);
		}
		if (!ObjUtils.IsPlayerOrRobot(Data.aoi_type))
		{
			return EmptyStampAttrib;
		}
		if (SlotStampAttrib == null)
		{
			InitStampAttrib();
		}
		// Slots are created on demand, so an unknown slot_pos gets an empty attribute set.
		if (!SlotStampAttrib.ContainsKey(skill.slot_pos))
		{
			SlotStampAttrib[skill.slot_pos] = new StampFightAttrib();
		}
		return SlotStampAttrib[skill.slot_pos];
	}

	private void InitStampAttrib()
	{
		entity.FightAttrib fight_attrib = Data.fight_attrib;
		if (fight_attrib == null || fight_attrib.effect_ex == null || fight_attrib.effect_ex.dragon_stamp == null || fight_attrib.effect_ex.dragon_stamp.stamp_ids == null)
		{
			SlotStampAttrib = new Dictionary<int, StampFightAttrib>();
			return;
		}
		if (SlotStampAttrib != null)
		{
			return;
		}
		SlotStampAttrib = new Dictionary<int, StampFightAttrib>();
		int[] array = fight_attrib.effect_ex.dragon_stamp.stamp_ids;
		for (int i = 0; i < array.Length; i++)
		{
			// Rank-4 stamps feed the flag attributes. Others are keyed by dragon_type + 1, so
			// dragon_type 0 lands in slot 1, the key GetStampAttrib reads through skill.slot_pos.
			entity.DragonStampLvup dS = DB.DragonStampLvupMap[array[i]];
			entity.DragonStamp dragonStamp = DB.DragonStampMap[dS.stamp_id];
			entity.BufferBase effectBuffer = DragonStampLogic.GetEffectBuffer(dS);
			if (dragonStamp.stamp_rank == 4)
			{
				GetFlagAttrib(Data.aoi_type, Data.aoi_type).AddAttrib(effectBuffer);
				continue;
			}
			int num = dragonStamp.dragon_type + 1;
			if (!SlotStampAttrib.ContainsKey(num))
			{
				SlotStampAttrib[num] = new StampFightAttrib();
			}
			SlotStampAttrib[num].AddAttrib(effectBuffer);
		}
	}

	public bool CanMove()
	{
		if (IsVertigo)
		{
			return false;
		}
		if (IsRestric())
		{
			return false;
		}
		if (IsDead)
		{
			return false;
		}
		if (IsAttacking)
		{
			return false;
		}
		return true;
	}

	public void StartMoveTo(float x, float y, float[] path, uint extra_mask = 0u, bool check_can_move = true)
	{
		if (check_can_move && !CanMove())
		{
			return;
		}
		// Death is checked again because check_can_move false skips CanMove.
		if (IsDead)
		{
			return;
		}
		SetNextCommand(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(429228), CmdType.Move, _MoveToPos(x, y, path, extra_mask, null));
	}

	// 走到平面上的一点 (自己找路)
	public void StartMoveTo(float x, float y)
	{
		StartMoveTo(x, y, null);
	}

	// 走到目标跟前
	public void StartMoveTo(ObjBehaviour target)
	{
		StartMoveTo(target, 0f);
	}

	public void StartMoveTo(ObjBehaviour target, float error, bool check_can_move = true)
	{
		if (check_can_move && !CanMove())
		{
			return;
		}
		SetNextCommand(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(429252), CmdType.Move, _StartMoveTo(target, error));
	}

	private IEnumerator _StartMoveTo(ObjBehaviour target, float error)
	{
		// CanMove is passed as a delegate, so _MoveToTarget can query it when it needs to instead
		// of receiving a value fixed now.
		return _MoveToTarget(target, error, () => CanMove());
	}

	public bool IsForwardMode => _forward_count > 0;

	public void StartMoveForward(float angle)
	{
		// A missing _appear is allowed only while IsGuanzhan holds.
		if (_appear == null && !PluginMM.best_team.IsGuanzhan())
		{
			Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(429280));
			return;
		}
		if (!CanMove())
		{
			return;
		}
		if (IsAttacking)
		{
			return;
		}
		CheckClearNormalSkill();
		_forward_angle = angle;
		_forward_count = 5;
		// If a forward move is already the named command, no new command is queued. Only the angle
		// and count are refreshed, and the main role may try mounting at most once per 2000 ms
		// after the last queued forward move.
		if (IsCommandName(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(429340)))
		{
			if (!IsMainRole || !_scene_behavior.AutoOnHorse())
			{
				return;
			}
			if (TimeUtils.GetGameTimeMs() - _last_move_forward_time <= 2000)
			{
				return;
			}
			if (Data.appear == null)
			{
				return;
			}
			if (InXuanFengzhan())
			{
				return;
			}
			PluginMM.mainRole.CheckOnHorse(false);
			return;
		}
		_last_move_forward_time = TimeUtils.GetGameTimeMs();
		SetNextCommand(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(429340), CmdType.Move, __MoveForward());
	}
}
