/*
 * Part of ObjBehaviour that queues a few effect-playing coroutines, interrupts a charge, runs
 * periodic automatic healing, and plays attack and hit sounds. JiTuiToPos, HouFan and
 * SuiteBianshen hand an iterator to PushSimulateCommand when _is_client is false and to
 * SetNextCommand otherwise, so the effect runs later as a command rather than at once.
 * UpdateAutoSupplyHp shares _last_supply_time and _auto_supply_skill across calls to throttle
 * healing. Hit sounds go from a skill's attacker_sound_type through the target's art material type
 * to a sound id looked up in DB.
 */
using UnityEngine;
using System.Collections;
using System.Runtime.CompilerServices;
using entity;

public partial class ObjBehaviour : MonoBehaviour
{
	//===========================================================
	// 一些动态的处理中断  
	//===========================================================
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void InterruptLianji()
	{
		// The fight number is recorded even when the aoi_type check below returns early.
		if (_current_fight_result != null)
			_interrupt_fight_num_id = _current_fight_result.fight_number_id;

		// Only objects with aoi_type 5 get the OnXuliEnd notice.
		if (Data.aoi_type != 5)
			return;

		Notice(ObjNotice.OnXuliEnd, null);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void JiTuiToPos(Vector3 e_pos)
	{
		if (IsRestric())
			return;

		if (!_is_client)
		{
			// The iterator is created here, but its body does not run until the command system
			// enumerates it.
			PushSimulateCommand(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(429052), CmdType.Action, _JiTuiToPos(e_pos));
		} else
		{
			SetNextCommand(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(429052), CmdType.Action, _JiTuiToPos(e_pos));
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private IEnumerator _JiTuiToPos(Vector3 e_pos)
	{
		// The child effect is parented to this object, and AutoDestroyTargetWhenDestroy ties its
		// lifetime to the effect.
		var bit = NGUITools.AddChild(gameObject, BaseApp.config.normal_game_path + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(429077));
		var ft = bit.GetComponent<ExtendedFixedBillboard>();
		ft.SetTarget(transform);
		ft.AutoDestroyTargetWhenDestroy(true);
		ft.Play(e_pos);
		yield break;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void HouFan(Vector3 e_pos)
	{
		if (!_is_client)
		{
			PushSimulateCommand(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(429078), CmdType.Action, _HouFan(e_pos));
		} else
		{
			SetNextCommand(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(429078), CmdType.Action, _HouFan(e_pos));
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SuiteBianshen(int buf_id, long expire)
	{
		if (!_is_client)
		{
			PushSimulateCommand(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(429096), CmdType.Action, _SuiteBianshen(buf_id, expire));
		} else
		{
			SetNextCommand(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(429096), CmdType.Action, _SuiteBianshen(buf_id, expire));
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private IEnumerator _SuiteBianshen(int buf_id, long expire)
	{
		var bit = NGUITools.AddChild(gameObject, BaseApp.config.normal_game_path + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(429112));
		var ft = bit.GetComponent<ExtendedFixedBillboard>();
		// The effect is offset 0.2 units above the model's Height.
		ft.SetTarget(transform, new Vector3(0, Height + 0.2f));
		ft.AutoDestroyTargetWhenDestroy(true);
		ft.Play();

		yield break;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private IEnumerator _HouFan(Vector3 e_pos)
	{
		// 修改方向及播放动作
		yield return new WaitForEndOfFrame();

		// The end-of-frame wait comes before this check, so a freeze applied during the same frame
		// still cancels the turn, animation and effect.
		if (_data.buff_group.IsFrozen)
		{
			yield break;
		}

		transform.LookAt(e_pos);

		_od_anim.Play(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(429157));

		var bit = NGUITools.AddChild(gameObject, BaseApp.config.normal_game_path + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(429169));
		var ft = bit.GetComponent<ExtendedFixedBillboard>();
		ft.SetTarget(transform);
		ft.AutoDestroyTargetWhenDestroy(true);
		ft.Play();
	}

	//===========================================================
	// 自动补给  
	//===========================================================


	[MethodImpl(MethodImplOptions.NoInlining)]
	private void InitAutoSupplySkill()
	{
		// Only the first skill whose parent_sort_id is 2 is kept; if none matches,
		// _auto_supply_skill keeps whatever value it already had.
		var sd = Data.GetSkillData();
		if (sd == null)
			return;

		foreach (var ikv in sd.skills)
		{
			var entry = new CharacterSkill();

			entry.skill_base = DB.SkillBaseMap[ikv.Key];
			if (entry.skill_base.parent_sort_id != 2)
				continue;

			entry.skill_detail = DB.SkillDetailDict[ikv.Key][ikv.Value];

			_auto_supply_skill = entry;
			break;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void UpdateAutoSupplyHp()
	{
		// The time difference is scaled to milliseconds, so this returns whenever less than one
		// second has passed since the last supply.
		if ((Time.time - _last_supply_time) * 1000f < 1000)
			return;
		try {
			float hp_ratio = 0;
		const int auto_supply_cool = 20;
		// AutoSupply supplies hp_ratio; for example, total_max_hp 8000 and ratio 0.25 heals 2000,
		// and the timer resets only when a heal is applied.
		if (_is_local_ai && ObjUtils.IsFighter(Data.aoi_type) && _scene_behavior.AutoSupply(this, out hp_ratio))
		{
			if (_data.IsFullHp() || IsDead)
				return;

			OnLocalSupply((int)(Data.total_max_hp * hp_ratio), true);
			_last_supply_time = Time.time;
		}
		else if (ObjUtils.IsPlayerOrRobot(_data.aoi_type) && _is_local_ai && _data.appear != null)
		{
			InitAutoSupplySkill();
			if (_auto_supply_skill == null)
				return;

			// This is a second cooldown on top of the one-second gate; with self_cool_msec 5000,
			// supplies are at least five seconds apart.
			if ((Time.time - _last_supply_time) * 1000f <= _auto_supply_skill.skill_base.self_cool_msec)
				return;

			// The timer resets before the full-HP and death checks, so a full-health character
			// still starts a new cooldown.
			_last_supply_time = Time.time;
			if (_data.IsFullHp() || IsDead)
				return;

			var fight_result = _auto_supply_skill.skill_detail.extra_target_effect;
			if (!fight_result.ContainsKey(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(429128)))
				return;

			var supply_value = ConvertUtils.ToInt(fight_result[JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(429128)].ToString());
			// The base amount is level times the configured value; for example, level 30 and value
			// 50 gives 1500.
			var e = Data.fight_attrib.level * supply_value;

			// 龙技能相关
			if (_scene_behavior.DragonFightEffectEnable())
			{
				var g = ObjUtils.GetFightEffectEx(this);
				int fix_harm = 0;
				if (g != null && g.dragon_xue > 0)
				{
					// 伤害固定为自身血量的百分比 
					fix_harm = (int)(Data.total_max_hp * (g.dragon_xue / 50000f));
					// dragon_xue is taken out of 50000; for example, 5000 against a max HP of
					// 10000 adds 1000.
					e += fix_harm;
				}
			}

			var fa = GetFlagAttrib(Data.aoi_type, Data.aoi_type);
			// Unity's integer Random.Range excludes its upper bound, so the draw is 1 to 99 and
			// the doubling succeeds for 20 of those 99 values.
			if (fa.wenzhang_add_hp_baoji_harm > 0 && Random.Range(1, 100) <= auto_supply_cool)
			{
				e *= 2;
				RecvAddBuffer((int)fa.wenzhang_add_hp_baoji_harm);
			}

			OnFixHarm(e);
		}
		} catch( System.Exception e) {
			// Any exception is logged by message only, and that update's healing is skipped.
			Log.LogError(e.Message);
		}
	}



	[MethodImpl(MethodImplOptions.NoInlining)]
	private void PlayAttackSound(int sound_id, bool loop, bool attch_to_transform = false)
	{
		// In the editor, test_enable_attack_sound also has to be set; in builds only the global
		// sound switch applies.
		if (!BaseApp.config.sound_enable || !(Application.isEditor ? test_enable_attack_sound : true))
			return;

		if (sound_id <= 0)
			return;

		// When attached, the sound follows the transform at 70% of the model height; otherwise it
		// plays at CenterPos as it was at call time.
		if (attch_to_transform)
			SoundManager.PlaySound(Data.aoi_id, transform, new Vector3(0, Height * 0.7f, 0), sound_id, loop);
		else
			SoundManager.PlaySound(Data.aoi_id, CenterPos, sound_id, loop);
	}


	[MethodImpl(MethodImplOptions.NoInlining)]
	private void StopAttackSound(int sound_id)
	{
		if (sound_id > 0)
			SoundManager.StopSound(Data.aoi_id, sound_id);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void PlayMainRoleOnHitSound(int attacker_sound_type)
	{
	}


	[MethodImpl(MethodImplOptions.NoInlining)]
	private void PlayHitSound(entity.SkillBase skill_base, ObjBehaviour attacker, int hit_index = 1)
	{
		if (skill_base == null)
			return;

		// 受击音效播放武器音效 
		var attacker_sound_type = skill_base.attacker_sound_type;
		int index = 0;
		bool enable = attacker_sound_type != null && attacker_sound_type.Length != 0;
		if (enable)
		{
			// hit_index is one-based; a value of 0, or one above the array length, leaves the
			// index out of range, and no sound plays.
			index = hit_index - 1;
		}

		enable = enable && index >= 0 && index <= attacker_sound_type.Length - 1;
		if (enable)
		{
			PlayHitSound(attacker_sound_type[index], attacker);
		}
	}


	[MethodImpl(MethodImplOptions.NoInlining)]
	private int GetHitSoundId(int attack_type, int mat_type)
	{
		var hit_sound_config = DB.GetHitSoundConfig();
		int sound_id;
		// A missing table, attack type or material gives 0, which callers treat as no sound.
		if (hit_sound_config != null && hit_sound_config.ContainsKey(attack_type) && hit_sound_config[attack_type].ContainsKey(mat_type))
			sound_id = hit_sound_config[attack_type][mat_type];
		else
			sound_id = 0;
		return sound_id;
	}



	[MethodImpl(MethodImplOptions.NoInlining)]
	private void PlayHitSound(int attacker_sound_type, ObjBehaviour attacker)
	{
		if (!(Application.isEditor ? test_enable_hit_sound : true))
			return;

		if (!BaseApp.config.sound_enable)
			return;

		if (attacker_sound_type == 0)
			return;

		int res_id;
		if (Data.appear != null)
			res_id = Data.appear.res_id;
		else
			return;

		int mat_type;
		// Models with no ArtConfigMap entry use material type 0.
		if (DB.ArtConfigMap.HasKey(res_id))
			mat_type = DB.ArtConfigMap[res_id].mat_type;
		else
			mat_type = 0;

		int sound_id = GetHitSoundId(attacker_sound_type, mat_type);
		if (sound_id <= 0)
			return;

		var pos = CenterPos;
		SoundManager.PlaySound(Data.aoi_id, pos, sound_id, false);
	}


	// 模型上的动画组件
	private Animation _od_anim
	{
		// The lookup runs on every access and returns the first Animation found on this object or
		// its children.
		[MethodImpl(MethodImplOptions.NoInlining)]
		get { return GetComponentInChildren<Animation>(); }
	}
}
