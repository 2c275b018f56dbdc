/*
 * Plays one fight result for an object as a coroutine that runs once per frame. Moba towers and
 * homes go through their own attack routine. For every other object, OnPlaySkillEnd is registered
 * through SetLeave via a FightResultScope. The coroutine then adjusts the appearance, plays the
 * voice line, faces the target and waits for the attack animation to load. After that it loops
 * each frame over interrupts, the end time, sounds, server harm checks, particle frames and the
 * normal-attack exit conditions.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using BuildDefine;

//战斗逻辑插件
public partial class ObjBehaviour : MonoBehaviour
{
	public partial class FightResultScope
	{
		public int lianji_speek_sound;
		/// <summary>
		/// Holding both the result and its owner lets OnLeave end this exact result on the object
		/// that played it.
		/// </summary>
		public ObjFightResult result;
		public ObjBehaviour owner;

		//离开时结束技能播放
		public void OnLeave()
		{
			owner.OnPlaySkillEnd(result);
		}
	}

	public IEnumerator _PlayFightResult(ObjFightResult result)
	{
		var sss = new FightResultScope();
		sss.result = result;

		sss.owner = this;

		// This return happens before _is_playing_fight is set and before SetLeave, so those steps
		// apply only to the main path.
		if (ObjUtils.IsMobaTowerOrHome(this.Data))
		{
			yield return Task.Call(_PlayMobaTowerAttack(sss.result));
			yield break;
		}

		_is_playing_fight = true;
		var frame_idx = 0;
		sss.lianji_speek_sound = 0;
		SetLeave(sss.OnLeave);

		var skill_base_cfg = sss.result.skillbase;
		var target = sss.result.target;
		var target_pos = sss.result.target_pos;

		RoleAppearData role_apprear = null;
		if (this.Data.appear != null)
		{
			role_apprear = this.Data.appear as RoleAppearData;
			if (skill_base_cfg.is_lock == 1
				&& role_apprear != null
				&& role_apprear.yueqi_level > 0)
			{
				BaseApp.simpleEffect.AddEffect((5001).ToString(), this.Data.pos, 0f, 5f);
			}

			// Sort 3 switches to the shenbing look whenever shenbing_id is positive, while sort 4
			// also requires is_lock to equal 1.
			if (skill_base_cfg.sort_id == 3)
			{
				if (role_apprear != null && role_apprear.shenbing_id > 0)
				{
					role_apprear.is_using_shenbing = true;
					this.Notice(ObjNotice.ChangeAppear);
				}
			}
			else if (role_apprear != null
				&& skill_base_cfg.sort_id == 4
				&& skill_base_cfg.is_lock == 1
				&& role_apprear.shenbing_id > 0)
			{
				role_apprear.is_using_shenbing = true;
				this.Notice(ObjNotice.ChangeAppear);
			}
		}

		if (IsMainRole && this.Data.appear != null)
		{
			role_apprear = this.Data.appear as RoleAppearData;
			if (role_apprear != null)
			{
				// Gender 1 uses sound_id and any other gender uses female_sound_id.
				var audio_soundID = role_apprear.gender == 1 ? skill_base_cfg.sound_id : skill_base_cfg.female_sound_id; //占个坑 处理男/女声
				if (audio_soundID > 0)
				{
					SoundManager.PlaySpeak(audio_soundID);
				}
			}
		}

		_last_play_skill = skill_base_cfg;
		_last_play_skill_time = TimeUtils.GetGameTimeMs();

		_current_fight_result = sss.result;

		LogTestFightLog2();

		if (target != null)
		{
			LookAt(target.Data.pos, false);
		}
		else if (skill_base_cfg.area_type != 0)
		{
			LookAt(target_pos, false);
		}

		var skill_config = sss.result.skill_config;
		// These exits come after _last_play_skill and _current_fight_result are already set.
		if (skill_config == null) yield break;

		if (!BaseApp.config.show_fight_effect)
		{
			yield break;
		}

		var skill_phrase = skill_config.skill_phrase;
		// This polls once per frame until the attacker animation is loaded, and it stops waiting
		// if _appear becomes null.
		while (_appear != null && !_appear.IsAnimLoaded(skill_phrase.attacker_anim))
		{
			yield return null;
		}

		this.Notice(ObjNotice.OnMoveEnd);
		if (SkillModel.IsDragonTrainSkill(skill_base_cfg))
		{
			this.Notice(ObjNotice.OnHorseSkillStart, skill_phrase.attacker_anim);
		}
		else
		{
			this.Notice(ObjNotice.OnPlaySkillStart, skill_phrase.attacker_anim);
		}

		//skill_frame
		var skill_partical_frames = skill_phrase.partical_list;
		SkillFrameInfo next_frame = null;
		if (skill_partical_frames != null && skill_partical_frames.Count > 0)
		{
			next_frame = skill_partical_frames[frame_idx];
		}

		sss.result.start_time = TimeUtils.GetGameTimeMs();
		// The end time is the start plus the configured seconds in milliseconds, so a time of 1.2
		// gives start + 1200.
		sss.result.e_time = sss.result.start_time + ((int)(skill_config.time * 1000f));
		if (sss.result.skill_id == 20001)
		{
			sss.result.e_time = sss.result.start_time + 50L;
		}

		var normal_cool_end_time = long.MaxValue;
		var is_normal_skill = false;
		// Only sort 0 counts as a normal attack; every other skill keeps normal_cool_end_time at
		// long.MaxValue, so the cooldown checks in the loop never pass for them.
		if (skill_base_cfg.sort_id == 0)
		{
			is_normal_skill = true;
			normal_cool_end_time = TimeUtils.GetGameTimeMs() + skill_base_cfg.self_cool_msec;
		}

		CheckIsMianyi(sss.result);
		if (DB.SkillDetailDict[sss.result.skillbase.id].ContainsKey(1))
		{
			FightUtils.CheckSceneEffect(DB.SkillDetailDict[sss.result.skillbase.id][1], this);
		}

		Fight_StartAttackerPostion(sss.result);
		Fight_StartPushEffect(sss.result);

		var attack_sound_played = false;
		PlayPreAudio(sss.result.skillbase);

		while (true)
		{
			// A matching non-zero fight_number_id means this particular result was interrupted.
			if (_interrupt_fight_num_id != 0
				&& _interrupt_fight_num_id == sss.result.fight_number_id)
			{
				OnPlaySkillInterrupt(sss.result);
				yield break;
			}

			var now = TimeUtils.GetGameTimeMs();
			if (now >= sss.result.e_time)
			{
				yield break;
			}

			if (sss.result.revert_attack_speed_time > 0
				&& TimeUtils.GetGameTimeMs() > sss.result.revert_attack_speed_time)
			{
				ResumeAttackAnimSpeed();
				sss.result.revert_attack_speed_time = 0;
			}

			if (!attack_sound_played
				&& sss.result.skill_config.sound_id > 0
				&& now - sss.result.start_time >= 0)
			{
				if (sss.result.skill_config != null
					&& (IsMainRole || (IsMainRoleOrOther && Data.aoi_type == 11)))
				{
					PlayAttackSound(sss.result.skill_config.sound_id, false, sss.result.skillbase.is_lock == 1);
				}
				// The flag is set even when no sound plays, so the check runs only once.
				attack_sound_played = true;
			}

			if (sss.result.fight_type == ObjResultType.by_server)
			{
				CheckHarmInfo(sss.result);
			}

			// At most one frame plays per tick. For example, with frames at 0.2 and 0.5 and a
			// first tick at 600 ms, the 0.2 frame plays on that tick and the 0.5 frame plays on
			// the next.
			if (next_frame != null
				&& now - sss.result.start_time >= next_frame.time * 1000f)
			{
				PlaySkillFrame(skill_config, sss.result, next_frame, target, target_pos);
				frame_idx++;
				next_frame = frame_idx >= skill_partical_frames.Count ? null : skill_partical_frames[frame_idx];
			}

			if (normal_cool_end_time != long.MaxValue
				&& now > normal_cool_end_time + 150L)
			{
				// The result becomes interruptible 150 ms after the normal cooldown ends.
				sss.result.can_interrupt = true;
			}

			if (_use_loop_normal_skill
				&& now > normal_cool_end_time
				&& !_need_reset_normal_skill)
			{
				yield break;
			}

			// This ends early when a new normal attack was tried more than 100 ms after the last
			// one and the cooldown has passed.
			if (is_normal_skill
				&& _last_use_normal_skill_time > 0
				&& _try_normal_attack_time - _last_use_normal_skill_time > 100L
				&& now > normal_cool_end_time
				&& !_need_reset_normal_skill)
			{
				yield break;
			}

			yield return null;
		}
	}
}
